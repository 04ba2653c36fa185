namespace TorvaRo.Controls
{
    partial class SelectFilename
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeader = new System.Windows.Forms.Label();
            this.tblFields = new System.Windows.Forms.TableLayoutPanel();
            this.lblProject = new System.Windows.Forms.Label();
            this.cboProject = new System.Windows.Forms.ComboBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.cboUser = new System.Windows.Forms.ComboBox();
            this.lblTube = new System.Windows.Forms.Label();
            this.numTube = new System.Windows.Forms.NumericUpDown();
            this.lblWindow = new System.Windows.Forms.Label();
            this.numWindow = new System.Windows.Forms.NumericUpDown();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.tblFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTube)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWindow)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeader.Font = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Bold);
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(800, 100);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "ICAP File Name";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tblFields
            // 
            this.tblFields.ColumnCount = 2;
            this.tblFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tblFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tblFields.Controls.Add(this.lblProject, 0, 0);
            this.tblFields.Controls.Add(this.cboProject, 1, 0);
            this.tblFields.Controls.Add(this.lblUser, 0, 1);
            this.tblFields.Controls.Add(this.cboUser, 1, 1);
            this.tblFields.Controls.Add(this.lblTube, 0, 2);
            this.tblFields.Controls.Add(this.numTube, 1, 2);
            this.tblFields.Controls.Add(this.lblWindow, 0, 3);
            this.tblFields.Controls.Add(this.numWindow, 1, 3);
            this.tblFields.Controls.Add(this.btnAbort, 0, 4);
            this.tblFields.Controls.Add(this.btnContinue, 1, 4);
            this.tblFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblFields.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.tblFields.Location = new System.Drawing.Point(0, 100);
            this.tblFields.Name = "tblFields";
            this.tblFields.Padding = new System.Windows.Forms.Padding(40, 20, 40, 20);
            this.tblFields.RowCount = 6;
            this.tblFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tblFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblFields.Size = new System.Drawing.Size(800, 500);
            this.tblFields.TabIndex = 1;
            // 
            // lblProject
            // 
            this.lblProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProject.Name = "lblProject";
            this.lblProject.TabIndex = 0;
            this.lblProject.Text = "Project:";
            this.lblProject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboProject
            // 
            this.cboProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboProject.Name = "cboProject";
            this.cboProject.TabIndex = 1;
            // 
            // lblUser
            // 
            this.lblUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUser.Name = "lblUser";
            this.lblUser.TabIndex = 2;
            this.lblUser.Text = "User:";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboUser
            // 
            this.cboUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboUser.Name = "cboUser";
            this.cboUser.TabIndex = 3;
            // 
            // lblTube
            // 
            this.lblTube.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTube.Name = "lblTube";
            this.lblTube.TabIndex = 4;
            this.lblTube.Text = "Tube:";
            this.lblTube.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numTube
            // 
            this.numTube.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numTube.Name = "numTube";
            this.numTube.TabIndex = 5;
            this.numTube.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numTube.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numTube.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblWindow
            // 
            this.lblWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWindow.Name = "lblWindow";
            this.lblWindow.TabIndex = 6;
            this.lblWindow.Text = "Window:";
            this.lblWindow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numWindow
            // 
            this.numWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numWindow.Name = "numWindow";
            this.numWindow.TabIndex = 7;
            this.numWindow.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numWindow.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numWindow.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnAbort
            // 
            this.btnAbort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.TabIndex = 8;
            this.btnAbort.Text = "Abort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.TabIndex = 9;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // SelectFilename
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tblFields);
            this.Controls.Add(this.lblHeader);
            this.Name = "SelectFilename";
            this.Size = new System.Drawing.Size(800, 600);
            this.tblFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numTube)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWindow)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TableLayoutPanel tblFields;
        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.ComboBox cboProject;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.ComboBox cboUser;
        private System.Windows.Forms.Label lblTube;
        private System.Windows.Forms.NumericUpDown numTube;
        private System.Windows.Forms.Label lblWindow;
        private System.Windows.Forms.NumericUpDown numWindow;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnAbort;
    }
}

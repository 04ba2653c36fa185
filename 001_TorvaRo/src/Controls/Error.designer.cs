namespace TorvaRo.Controls
{
    partial class Error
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
            this.lblComment = new System.Windows.Forms.Label();
            this.btnContinue = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeader.Font = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Bold);
            this.lblHeader.ForeColor = System.Drawing.Color.Red;
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Padding = new System.Windows.Forms.Padding(0, 40, 0, 0);
            this.lblHeader.Size = new System.Drawing.Size(800, 160);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Error connecting to device";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblComment
            // 
            this.lblComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComment.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.lblComment.Location = new System.Drawing.Point(0, 160);
            this.lblComment.Name = "lblComment";
            this.lblComment.Padding = new System.Windows.Forms.Padding(40, 20, 40, 0);
            this.lblComment.Size = new System.Drawing.Size(800, 340);
            this.lblComment.TabIndex = 1;
            this.lblComment.Text = "Verify that the device is attached via USB and that the drivers have been installed properly.  If this problem persists contact RENTELIO product support.";
            this.lblComment.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnContinue
            // 
            this.btnContinue.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnContinue.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.btnContinue.Location = new System.Drawing.Point(0, 500);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(800, 100);
            this.btnContinue.TabIndex = 2;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // Error
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.lblHeader);
            this.Name = "Error";
            this.Size = new System.Drawing.Size(800, 600);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Label lblHeader;
        public System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.Button btnContinue;
    }
}

namespace TorvaRo.Controls
{
    partial class AutoRepeat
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
            this.components = new System.ComponentModel.Container();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblComment = new System.Windows.Forms.Label();
            this.timerCountdown = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeader.Font = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Bold);
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Padding = new System.Windows.Forms.Padding(0, 40, 0, 0);
            this.lblHeader.Size = new System.Drawing.Size(800, 160);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Auto Repeat";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime
            // 
            this.lblTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTime.Font = new System.Drawing.Font("Segoe UI", 36F);
            this.lblTime.Location = new System.Drawing.Point(0, 160);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(800, 140);
            this.lblTime.TabIndex = 1;
            this.lblTime.Text = "Next scan in 00:00:00";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblComment
            // 
            this.lblComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComment.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.lblComment.Location = new System.Drawing.Point(0, 300);
            this.lblComment.Name = "lblComment";
            this.lblComment.Padding = new System.Windows.Forms.Padding(40, 20, 40, 0);
            this.lblComment.Size = new System.Drawing.Size(800, 300);
            this.lblComment.TabIndex = 2;
            this.lblComment.Text = "Each scan is saved when it completes. Pause holds the countdown; Stop ends the run.";
            this.lblComment.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timerCountdown
            // 
            this.timerCountdown.Enabled = true;
            this.timerCountdown.Interval = 250;
            this.timerCountdown.Tick += new System.EventHandler(this.timerCountdown_Tick);
            // 
            // AutoRepeat
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblHeader);
            this.Name = "AutoRepeat";
            this.Size = new System.Drawing.Size(800, 600);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.Timer timerCountdown;
    }
}

namespace TorvaRo.Controls
{
    partial class ScanCanvas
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
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.picThumbnail = new System.Windows.Forms.PictureBox();
            this.mnuZoomThumbnailOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuShowGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSnapToGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHideNavWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.changeZoom = new System.Windows.Forms.Timer(this.components);
            this.undoRedoTimer = new System.Windows.Forms.Timer(this.components);
            this.pnlPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picThumbnail)).BeginInit();
            this.mnuZoomThumbnailOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPreview
            // 
            this.pnlPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pnlPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.pnlPreview.Controls.Add(this.picThumbnail);
            this.pnlPreview.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.pnlPreview.Location = new System.Drawing.Point(277, 35);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(403, 366);
            this.pnlPreview.TabIndex = 4;
            this.pnlPreview.Visible = false;
            // 
            // picThumbnail
            // 
            this.picThumbnail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picThumbnail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picThumbnail.ContextMenuStrip = this.mnuZoomThumbnailOptions;
            this.picThumbnail.Location = new System.Drawing.Point(2, 2);
            this.picThumbnail.Name = "picThumbnail";
            this.picThumbnail.Size = new System.Drawing.Size(400, 362);
            this.picThumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picThumbnail.TabIndex = 0;
            this.picThumbnail.TabStop = false;
            this.picThumbnail.Paint += new System.Windows.Forms.PaintEventHandler(this.picThumbnail_Paint);
            this.picThumbnail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picThumbnail_MouseDown);
            // 
            // mnuZoomThumbnailOptions
            // 
            this.mnuZoomThumbnailOptions.Font = new System.Drawing.Font("Segoe UI", 17.5F);
            this.mnuZoomThumbnailOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowGrid,
            this.mnuSnapToGrid,
            this.mnuHideNavWindow});
            this.mnuZoomThumbnailOptions.Name = "mnuZoomThumbnailOptions";
            this.mnuZoomThumbnailOptions.Size = new System.Drawing.Size(740, 238);
            this.mnuZoomThumbnailOptions.Opening += new System.ComponentModel.CancelEventHandler(this.mnuZoomThumbnailOptions_Opening);
            // 
            // mnuShowGrid
            // 
            this.mnuShowGrid.Checked = true;
            this.mnuShowGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuShowGrid.Font = new System.Drawing.Font("Segoe UI", 21F);
            this.mnuShowGrid.Name = "mnuShowGrid";
            this.mnuShowGrid.Size = new System.Drawing.Size(739, 78);
            this.mnuShowGrid.Text = "Show Grid";
            this.mnuShowGrid.Click += new System.EventHandler(this.mnuView_ShowNavigationGrid_Click);
            // 
            // mnuSnapToGrid
            // 
            this.mnuSnapToGrid.Checked = true;
            this.mnuSnapToGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuSnapToGrid.Font = new System.Drawing.Font("Segoe UI", 21F);
            this.mnuSnapToGrid.Name = "mnuSnapToGrid";
            this.mnuSnapToGrid.Size = new System.Drawing.Size(739, 78);
            this.mnuSnapToGrid.Text = "Snap to Grid";
            this.mnuSnapToGrid.Click += new System.EventHandler(this.mnuView_SnapToGrid_Click);
            // 
            // mnuHideNavWindow
            // 
            this.mnuHideNavWindow.Font = new System.Drawing.Font("Segoe UI", 21F);
            this.mnuHideNavWindow.Name = "mnuHideNavWindow";
            this.mnuHideNavWindow.Size = new System.Drawing.Size(739, 78);
            this.mnuHideNavWindow.Text = "Hide Navigation Window";
            this.mnuHideNavWindow.Click += new System.EventHandler(this.hideNavigationWindowToolStripMenuItem_Click);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // ScanCanvas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPreview);
            this.DoubleBuffered = true;
            this.Name = "ScanCanvas";
            this.Size = new System.Drawing.Size(790, 695);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.Resize += new System.EventHandler(this.Control_Resize);
            this.pnlPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picThumbnail)).EndInit();
            this.mnuZoomThumbnailOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetCursorPos(int X, int Y);
        private System.Windows.Forms.PictureBox picThumbnail;
        private System.Windows.Forms.Panel pnlPreview;
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.Timer changeZoom;
        private System.Windows.Forms.Timer undoRedoTimer;
        private System.Windows.Forms.ToolStripMenuItem mnuShowGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuSnapToGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuHideNavWindow;
        public System.Windows.Forms.ContextMenuStrip mnuZoomThumbnailOptions;
    }
}

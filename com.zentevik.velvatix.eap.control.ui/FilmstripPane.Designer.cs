namespace com.zentevik.velvatix.eap.control.ui
{
    partial class FilmstripPane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel filmStripPanel;
        private System.Windows.Forms.PictureBox filmStrpLrgPicBox;
        private ThumbnailFlowPanel thumbFlowPanel;
        private System.Windows.Forms.Panel pnlBackGround;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilmstripPane));
            this.filmStripPanel = new System.Windows.Forms.Panel();
            this.filmStrpLrgPicBox = new System.Windows.Forms.PictureBox();
            this.pnlBackGround = new System.Windows.Forms.Panel();
            this.thumbFlowPanel = new ThumbnailFlowPanel();
            this.filmStripPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filmStrpLrgPicBox)).BeginInit();
            this.pnlBackGround.SuspendLayout();
            this.SuspendLayout();
            // 
            // filmStripPanel
            // 
            this.filmStripPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.filmStripPanel.BackColor = System.Drawing.Color.Black;
            this.filmStripPanel.Controls.Add(this.filmStrpLrgPicBox);
            this.filmStripPanel.Location = new System.Drawing.Point(152, 0);
            this.filmStripPanel.Margin = new System.Windows.Forms.Padding(0);
            this.filmStripPanel.Name = "filmStripPanel";
            this.filmStripPanel.Size = new System.Drawing.Size(329, 170);
            this.filmStripPanel.TabIndex = 0;
            this.filmStripPanel.Visible = false;
            // 
            // filmStrpLrgPicBox
            // 
            this.filmStrpLrgPicBox.BackColor = System.Drawing.Color.Black;
            this.filmStrpLrgPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.filmStrpLrgPicBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filmStrpLrgPicBox.Location = new System.Drawing.Point(0, 0);
            this.filmStrpLrgPicBox.Name = "filmStrpLrgPicBox";
            this.filmStrpLrgPicBox.Size = new System.Drawing.Size(329, 170);
            this.filmStrpLrgPicBox.TabIndex = 0;
            this.filmStrpLrgPicBox.TabStop = false;
            this.filmStrpLrgPicBox.Visible = false;
            this.filmStrpLrgPicBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.filmStrpLrgPicBox_MouseClick);
            // 
            // pnlBackGround
            // 
            this.pnlBackGround.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBackGround.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.pnlBackGround.Controls.Add(this.filmStripPanel);
            this.pnlBackGround.Location = new System.Drawing.Point(189, 7);
            this.pnlBackGround.Name = "pnlBackGround";
            this.pnlBackGround.Size = new System.Drawing.Size(627, 170);
            this.pnlBackGround.TabIndex = 2;
            this.pnlBackGround.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlBackGround_MouseClick);
            // 
            // thumbFlowPanel
            // 
            this.thumbFlowPanel.AutoScroll = true;
            this.thumbFlowPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.thumbFlowPanel.DisplayType = ThumbDisplayType.FILMSTRIP;
            this.thumbFlowPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.thumbFlowPanel.DropEnabled = true;
            this.thumbFlowPanel.ForArea = AreaType.FILMSTRIP;
            this.thumbFlowPanel.Location = new System.Drawing.Point(0, 0);
            this.thumbFlowPanel.MediaList = null;
            this.thumbFlowPanel.Name = "thumbFlowPanel";
            this.thumbFlowPanel.Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.thumbFlowPanel.SelectedPictures = ((System.Collections.ArrayList)(resources.GetObject("thumbFlowPanel.SelectedPictures")));
            this.thumbFlowPanel.Size = new System.Drawing.Size(179, 184);
            this.thumbFlowPanel.TabIndex = 1;
            this.thumbFlowPanel.OnDragDropStart += new System.EventHandler(this.thumbFlowPanel_OnDragDropStart);
            this.thumbFlowPanel.OnDragDropPerformed += new DragDropEventHandler(this.thumbFlowPanel_OnDragDropPerformed);
            this.thumbFlowPanel.OnThumbnailMouseClick += new System.Windows.Forms.MouseEventHandler(this.thumbFlowPanel_OnThumbnailMouseClick);
            this.thumbFlowPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.thumbFlowPanel_MouseClick);
            // 
            // FilmstripPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.Controls.Add(this.pnlBackGround);
            this.Controls.Add(this.thumbFlowPanel);
            this.Name = "FilmstripPane";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.Size = new System.Drawing.Size(827, 185);
            this.Resize += new System.EventHandler(this.FilmstripPane_Resize);
            this.filmStripPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filmStrpLrgPicBox)).EndInit();
            this.pnlBackGround.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

namespace com.zentevik.velvatix.eap.control.ui
{
    partial class ThumbnailPane
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal ThumbnailFlowPanel flpMain;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThumbnailPane));
            this.flpMain = new com.zentevik.velvatix.eap.control.ui.ThumbnailFlowPanel();
            this.SuspendLayout();
            // 
            // flpMain
            // 
            this.flpMain.AllowDrop = true;
            this.flpMain.DisplayType = com.zentevik.velvatix.eap.control.ui.ThumbDisplayType.THUMBNAIL;
            this.flpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpMain.DropEnabled = false;
            this.flpMain.ForArea = com.zentevik.velvatix.eap.control.ui.AreaType.AREA_SCREEN_TAG;
            this.flpMain.Location = new System.Drawing.Point(0, 0);
            this.flpMain.MediaList = null;
            this.flpMain.Name = "flpMain";
            this.flpMain.SelectedPictures = ((System.Collections.ArrayList)(resources.GetObject("flpMain.SelectedPictures")));
            this.flpMain.Size = new System.Drawing.Size(800, 150);
            this.flpMain.TabIndex = 0;
            this.flpMain.OnDragDropStart += new System.EventHandler(this.flpMain_DragDropStart);
            this.flpMain.OnThumbnailMouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.flpMain_OnThumbnailMouseDoubleClick);
            this.flpMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.flpMain_MouseMove);
            this.flpMain.Resize += new System.EventHandler(this.flpMain_Resize);
            // 
            // ThumbnailPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.flpMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ThumbnailPane";
            this.Size = new System.Drawing.Size(800, 150);
            this.ResumeLayout(false);
        }

        #endregion

      

    }
}

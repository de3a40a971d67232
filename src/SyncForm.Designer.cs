namespace Excel2AccessAddIn
{
    partial class SyncForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncForm));
            this.btnClose = new System.Windows.Forms.Button();
            this.PBar = new System.Windows.Forms.ProgressBar();
            this.lstInfo = new System.Windows.Forms.ListBox();
            this.btnMoreLess = new System.Windows.Forms.Button();
            this.picSync = new System.Windows.Forms.PictureBox();
            this.pnlprogress = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picSync)).BeginInit();
            this.pnlprogress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(341, 209);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Start";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // PBar
            // 
            this.PBar.Location = new System.Drawing.Point(5, 141);
            this.PBar.Name = "PBar";
            this.PBar.Size = new System.Drawing.Size(734, 23);
            this.PBar.TabIndex = 2;
            // 
            // lstInfo
            // 
            this.lstInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lstInfo.FormattingEnabled = true;
            this.lstInfo.HorizontalScrollbar = true;
            this.lstInfo.ItemHeight = 14;
            this.lstInfo.Location = new System.Drawing.Point(12, 240);
            this.lstInfo.Name = "lstInfo";
            this.lstInfo.ScrollAlwaysVisible = true;
            this.lstInfo.Size = new System.Drawing.Size(722, 214);
            this.lstInfo.TabIndex = 3;
            // 
            // btnMoreLess
            // 
            this.btnMoreLess.Location = new System.Drawing.Point(13, 209);
            this.btnMoreLess.Name = "btnMoreLess";
            this.btnMoreLess.Size = new System.Drawing.Size(75, 23);
            this.btnMoreLess.TabIndex = 4;
            this.btnMoreLess.Text = "More>>>";
            this.btnMoreLess.UseVisualStyleBackColor = true;
            this.btnMoreLess.Click += new System.EventHandler(this.btnMoreLess_Click);
            // 
            // picSync
            // 
            this.picSync.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picSync.Image = ((System.Drawing.Image)(resources.GetObject("picSync.Image")));
            this.picSync.Location = new System.Drawing.Point(318, 3);
            this.picSync.Name = "picSync";
            this.picSync.Size = new System.Drawing.Size(151, 135);
            this.picSync.TabIndex = 5;
            this.picSync.TabStop = false;
            this.picSync.Visible = false;
            // 
            // pnlprogress
            // 
            this.pnlprogress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlprogress.Controls.Add(this.picSync);
            this.pnlprogress.Controls.Add(this.PBar);
            this.pnlprogress.Location = new System.Drawing.Point(1, 11);
            this.pnlprogress.Name = "pnlprogress";
            this.pnlprogress.Size = new System.Drawing.Size(744, 192);
            this.pnlprogress.TabIndex = 6;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblInfo.Location = new System.Drawing.Point(289, 66);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(279, 25);
            this.lblInfo.TabIndex = 7;
            this.lblInfo.Text = "Found X items to sync!";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.ErrorImage")));
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(214, 64);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // SyncForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(746, 236);
            this.Controls.Add(this.pnlprogress);
            this.Controls.Add(this.btnMoreLess);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lstInfo);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SyncForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Synchronizing Excel -> Access";
            this.Load += new System.EventHandler(this.SyncForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picSync)).EndInit();
            this.pnlprogress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ProgressBar PBar;
        private System.Windows.Forms.ListBox lstInfo;
        private System.Windows.Forms.Button btnMoreLess;
        private System.Windows.Forms.PictureBox picSync;
        private System.Windows.Forms.Panel pnlprogress;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}

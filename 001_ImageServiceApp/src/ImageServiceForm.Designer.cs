namespace ImageServiceApp
{
    partial class ImageServiceForm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageServiceForm));
            this.picImage = new System.Windows.Forms.PictureBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblImageWidth = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.lblImageHeight = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblImageName = new System.Windows.Forms.Label();
            this.stsMain = new System.Windows.Forms.StatusStrip();
            this.tssProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.tssServiceState = new System.Windows.Forms.ToolStripStatusLabel();
            this.ckbReliableMessaging = new System.Windows.Forms.CheckBox();
            this.ckbOrdered = new System.Windows.Forms.CheckBox();
            this.btnRestartService = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.stsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // picImage
            // 
            this.picImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picImage.BackColor = System.Drawing.Color.White;
            this.picImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picImage.Location = new System.Drawing.Point(6, 40);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(398, 477);
            this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picImage.TabIndex = 2;
            this.picImage.TabStop = false;
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(253, 9);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(74, 12);
            this.lblWidth.TabIndex = 4;
            this.lblWidth.Text = "Image Width";
            // 
            // lblImageWidth
            // 
            this.lblImageWidth.AutoSize = true;
            this.lblImageWidth.Font = new System.Drawing.Font("Gulim", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblImageWidth.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.lblImageWidth.Location = new System.Drawing.Point(335, 8);
            this.lblImageWidth.Name = "lblImageWidth";
            this.lblImageWidth.Size = new System.Drawing.Size(31, 12);
            this.lblImageWidth.TabIndex = 5;
            this.lblImageWidth.Text = "N/A";
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(253, 25);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(79, 12);
            this.lblHeight.TabIndex = 4;
            this.lblHeight.Text = "Image Height";
            // 
            // lblImageHeight
            // 
            this.lblImageHeight.AutoSize = true;
            this.lblImageHeight.Font = new System.Drawing.Font("Gulim", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblImageHeight.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.lblImageHeight.Location = new System.Drawing.Point(335, 24);
            this.lblImageHeight.Name = "lblImageHeight";
            this.lblImageHeight.Size = new System.Drawing.Size(31, 12);
            this.lblImageHeight.TabIndex = 5;
            this.lblImageHeight.Text = "N/A";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(4, 8);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(74, 12);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "Image Name";
            // 
            // lblImageName
            // 
            this.lblImageName.AutoSize = true;
            this.lblImageName.Font = new System.Drawing.Font("Gulim", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblImageName.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.lblImageName.Location = new System.Drawing.Point(84, 8);
            this.lblImageName.Name = "lblImageName";
            this.lblImageName.Size = new System.Drawing.Size(31, 12);
            this.lblImageName.TabIndex = 5;
            this.lblImageName.Text = "N/A";
            // 
            // stsMain
            // 
            this.stsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssProgress,
            this.tssServiceState});
            this.stsMain.Location = new System.Drawing.Point(0, 520);
            this.stsMain.Name = "stsMain";
            this.stsMain.Size = new System.Drawing.Size(554, 24);
            this.stsMain.TabIndex = 6;
            this.stsMain.Text = "Service Status";
            // 
            // tssProgress
            // 
            this.tssProgress.Maximum = 1000;
            this.tssProgress.Name = "tssProgress";
            this.tssProgress.Size = new System.Drawing.Size(100, 18);
            // 
            // tssServiceState
            // 
            this.tssServiceState.BackColor = System.Drawing.Color.Transparent;
            this.tssServiceState.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.tssServiceState.Name = "tssServiceState";
            this.tssServiceState.Size = new System.Drawing.Size(437, 19);
            this.tssServiceState.Spring = true;
            this.tssServiceState.Text = "Service State";
            this.tssServiceState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ckbReliableMessaging
            // 
            this.ckbReliableMessaging.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReliableMessaging.AutoSize = true;
            this.ckbReliableMessaging.Location = new System.Drawing.Point(410, 74);
            this.ckbReliableMessaging.Name = "ckbReliableMessaging";
            this.ckbReliableMessaging.Size = new System.Drawing.Size(136, 16);
            this.ckbReliableMessaging.TabIndex = 13;
            this.ckbReliableMessaging.Text = "Reliable Messaging";
            this.ckbReliableMessaging.UseVisualStyleBackColor = true;
            // 
            // ckbOrdered
            // 
            this.ckbOrdered.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbOrdered.AutoSize = true;
            this.ckbOrdered.Location = new System.Drawing.Point(410, 96);
            this.ckbOrdered.Name = "ckbOrdered";
            this.ckbOrdered.Size = new System.Drawing.Size(69, 16);
            this.ckbOrdered.TabIndex = 14;
            this.ckbOrdered.Text = "Ordered";
            this.ckbOrdered.UseVisualStyleBackColor = true;
            this.ckbOrdered.Visible = false;
            // 
            // btnRestartService
            // 
            this.btnRestartService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestartService.Location = new System.Drawing.Point(410, 40);
            this.btnRestartService.Name = "btnRestartService";
            this.btnRestartService.Size = new System.Drawing.Size(138, 28);
            this.btnRestartService.TabIndex = 7;
            this.btnRestartService.Text = "&Restart Service";
            this.btnRestartService.UseVisualStyleBackColor = true;
            this.btnRestartService.Click += new System.EventHandler(this.btnRestartService_Click);
            // 
            // ImageServiceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(554, 544);
            this.Controls.Add(this.ckbOrdered);
            this.Controls.Add(this.ckbReliableMessaging);
            this.Controls.Add(this.btnRestartService);
            this.Controls.Add(this.stsMain);
            this.Controls.Add(this.lblImageHeight);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.lblImageName);
            this.Controls.Add(this.lblImageWidth);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.picImage);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(575, 20);
            this.Name = "ImageServiceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Image Service UI Form - Reliable Messaging TestBed";
            this.Load += new System.EventHandler(this.ImageServiceForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImageServiceForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.stsMain.ResumeLayout(false);
            this.stsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblImageWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.Label lblImageHeight;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblImageName;
        private System.Windows.Forms.StatusStrip stsMain;
        private System.Windows.Forms.ToolStripStatusLabel tssServiceState;
        private System.Windows.Forms.ToolStripProgressBar tssProgress;
        private System.Windows.Forms.CheckBox ckbReliableMessaging;
        private System.Windows.Forms.CheckBox ckbOrdered;
        private System.Windows.Forms.Button btnRestartService;
    }
}

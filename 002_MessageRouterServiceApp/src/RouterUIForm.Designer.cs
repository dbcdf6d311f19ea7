namespace MessageRouterServiceApp
{
    partial class RouterUIForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RouterUIForm));
            this.stsMain = new System.Windows.Forms.StatusStrip();
            this.tssServiceState = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblRoutedMessageCount = new System.Windows.Forms.Label();
            this.txtRoutedMessageCount = new System.Windows.Forms.TextBox();
            this.lblDroppedMessageCount = new System.Windows.Forms.Label();
            this.txtDroppedMessageCount = new System.Windows.Forms.TextBox();
            this.lblTotalMessageCount = new System.Windows.Forms.Label();
            this.txtTotalMessageCount = new System.Windows.Forms.TextBox();
            this.btnClearStatistics = new System.Windows.Forms.Button();
            this.ckbDrop = new System.Windows.Forms.CheckBox();
            this.stsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // stsMain
            // 
            this.stsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssServiceState});
            this.stsMain.Location = new System.Drawing.Point(0, 97);
            this.stsMain.Name = "stsMain";
            this.stsMain.Size = new System.Drawing.Size(479, 24);
            this.stsMain.TabIndex = 0;
            this.stsMain.Text = "Router Status";
            // 
            // tssServiceState
            // 
            this.tssServiceState.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tssServiceState.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.tssServiceState.Name = "tssServiceState";
            this.tssServiceState.Size = new System.Drawing.Size(464, 19);
            this.tssServiceState.Spring = true;
            this.tssServiceState.Text = "Routing Service";
            this.tssServiceState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRoutedMessageCount
            // 
            this.lblRoutedMessageCount.AutoSize = true;
            this.lblRoutedMessageCount.Location = new System.Drawing.Point(12, 42);
            this.lblRoutedMessageCount.Name = "lblRoutedMessageCount";
            this.lblRoutedMessageCount.Size = new System.Drawing.Size(138, 12);
            this.lblRoutedMessageCount.TabIndex = 1;
            this.lblRoutedMessageCount.Text = "Routed Message Count";
            // 
            // txtRoutedMessageCount
            // 
            this.txtRoutedMessageCount.Location = new System.Drawing.Point(164, 39);
            this.txtRoutedMessageCount.Name = "txtRoutedMessageCount";
            this.txtRoutedMessageCount.ReadOnly = true;
            this.txtRoutedMessageCount.Size = new System.Drawing.Size(189, 21);
            this.txtRoutedMessageCount.TabIndex = 2;
            // 
            // lblDroppedMessageCount
            // 
            this.lblDroppedMessageCount.AutoSize = true;
            this.lblDroppedMessageCount.Location = new System.Drawing.Point(12, 69);
            this.lblDroppedMessageCount.Name = "lblDroppedMessageCount";
            this.lblDroppedMessageCount.Size = new System.Drawing.Size(146, 12);
            this.lblDroppedMessageCount.TabIndex = 1;
            this.lblDroppedMessageCount.Text = "Dropped Message Count";
            // 
            // txtDroppedMessageCount
            // 
            this.txtDroppedMessageCount.Location = new System.Drawing.Point(164, 66);
            this.txtDroppedMessageCount.Name = "txtDroppedMessageCount";
            this.txtDroppedMessageCount.ReadOnly = true;
            this.txtDroppedMessageCount.Size = new System.Drawing.Size(189, 21);
            this.txtDroppedMessageCount.TabIndex = 2;
            // 
            // lblTotalMessageCount
            // 
            this.lblTotalMessageCount.AutoSize = true;
            this.lblTotalMessageCount.Location = new System.Drawing.Point(12, 15);
            this.lblTotalMessageCount.Name = "lblTotalMessageCount";
            this.lblTotalMessageCount.Size = new System.Drawing.Size(127, 12);
            this.lblTotalMessageCount.TabIndex = 1;
            this.lblTotalMessageCount.Text = "Total Message Count";
            // 
            // txtTotalMessageCount
            // 
            this.txtTotalMessageCount.Location = new System.Drawing.Point(164, 12);
            this.txtTotalMessageCount.Name = "txtTotalMessageCount";
            this.txtTotalMessageCount.ReadOnly = true;
            this.txtTotalMessageCount.Size = new System.Drawing.Size(189, 21);
            this.txtTotalMessageCount.TabIndex = 2;
            // 
            // btnClearStatistics
            // 
            this.btnClearStatistics.Location = new System.Drawing.Point(366, 9);
            this.btnClearStatistics.Name = "btnClearStatistics";
            this.btnClearStatistics.Size = new System.Drawing.Size(107, 24);
            this.btnClearStatistics.TabIndex = 3;
            this.btnClearStatistics.Text = "Clear Stats";
            this.btnClearStatistics.UseVisualStyleBackColor = true;
            this.btnClearStatistics.Click += new System.EventHandler(this.btnClearStatistics_Click);
            // 
            // ckbDrop
            // 
            this.ckbDrop.AutoSize = true;
            this.ckbDrop.Location = new System.Drawing.Point(366, 42);
            this.ckbDrop.Name = "ckbDrop";
            this.ckbDrop.Size = new System.Drawing.Size(107, 16);
            this.ckbDrop.TabIndex = 4;
            this.ckbDrop.Text = "Drop Message";
            this.ckbDrop.UseVisualStyleBackColor = true;
            this.ckbDrop.CheckedChanged += new System.EventHandler(this.ckbDrop_CheckedChanged);
            // 
            // RouterUIForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(479, 121);
            this.Controls.Add(this.ckbDrop);
            this.Controls.Add(this.btnClearStatistics);
            this.Controls.Add(this.txtTotalMessageCount);
            this.Controls.Add(this.lblTotalMessageCount);
            this.Controls.Add(this.txtDroppedMessageCount);
            this.Controls.Add(this.lblDroppedMessageCount);
            this.Controls.Add(this.txtRoutedMessageCount);
            this.Controls.Add(this.lblRoutedMessageCount);
            this.Controls.Add(this.stsMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(20, 580);
            this.Name = "RouterUIForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Service Router - Reliable Messaging TestBed";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.RouterUIForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RouterUIForm_FormClosing);
            this.stsMain.ResumeLayout(false);
            this.stsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip stsMain;
        private System.Windows.Forms.ToolStripStatusLabel tssServiceState;
        private System.Windows.Forms.Label lblRoutedMessageCount;
        private System.Windows.Forms.TextBox txtRoutedMessageCount;
        private System.Windows.Forms.Label lblDroppedMessageCount;
        private System.Windows.Forms.TextBox txtDroppedMessageCount;
        private System.Windows.Forms.Label lblTotalMessageCount;
        private System.Windows.Forms.TextBox txtTotalMessageCount;
        private System.Windows.Forms.Button btnClearStatistics;
        private System.Windows.Forms.CheckBox ckbDrop;
    }
}

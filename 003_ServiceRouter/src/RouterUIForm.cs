/*
 * Hosts RouterService in a ServiceHost for the life of a small top-most window and shows the
 * host's state in its status bar. The host is built in the constructor, opened when the form
 * loads, and closed or aborted when the form closes. Each of the five subscribed host state events
 * goes to one handler that writes the current state to the status label.
 */
namespace ServiceRouter
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.ServiceModel;

    public class RouterUIForm : Form
    {

        ServiceHost _Host;
        private StatusStrip stsMain;
        private ToolStripStatusLabel tssServiceState;

        public RouterUIForm()
        {
            InitializeComponent();

            _Host = new ServiceHost(typeof(RouterService));
            _Host.Opening += new EventHandler(HostStateChanged);
            _Host.Opened += new EventHandler(HostStateChanged);
            _Host.Faulted += new EventHandler(HostStateChanged);
            _Host.Closing += new EventHandler(HostStateChanged);
            _Host.Closed += new EventHandler(HostStateChanged);
        }

        void SetStatusText(string text)
        {
            tssServiceState.Text = text;
        }

        void HostStateChanged(object sender, EventArgs e)
        {
            // Faulted is raised on the thread that faulted the host.
            if (InvokeRequired)
            {
                // Re-runs this handler synchronously on the UI thread with the same arguments,
                // because the status label may only be changed from that thread.
                Invoke(new EventHandler(HostStateChanged), sender, e);
                return;
            }
            // For example, during opening the label reads "Service is Opening ......".
            string text = string.Format(@"Service is {0} ......", _Host.State.ToString());
            SetStatusText(text);
        }

        private System.ComponentModel.IContainer components = null;

        private void RouterUIForm_Load(object sender, EventArgs e)
        {
            _Host.Open();
        }

        private void RouterUIForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A host that is already closed is left alone.
            if (_Host != null && _Host.State != CommunicationState.Closed)
            {
                // A faulted host can't be closed, only aborted.
                if (_Host.State == CommunicationState.Faulted)
                {
                    _Host.Abort();
                }
                else
                {
                    _Host.Close();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RouterUIForm));
            this.stsMain = new System.Windows.Forms.StatusStrip();
            this.tssServiceState = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // stsMain
            // 
            this.stsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssServiceState});
            this.stsMain.Location = new System.Drawing.Point(0, 81);
            this.stsMain.Name = "stsMain";
            this.stsMain.Size = new System.Drawing.Size(365, 24);
            this.stsMain.TabIndex = 0;
            this.stsMain.Text = "Router Status";
            // 
            // tssServiceState
            // 
            this.tssServiceState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssServiceState.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.tssServiceState.Name = "tssServiceState";
            this.tssServiceState.Size = new System.Drawing.Size(350, 19);
            this.tssServiceState.Spring = true;
            this.tssServiceState.Text = "Routing Service";
            this.tssServiceState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RouterUIForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 105);
            this.Controls.Add(this.stsMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RouterUIForm";
            this.Text = "Service Router - Reliable Messaging TestBed";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.RouterUIForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RouterUIForm_FormClosing);
            this.stsMain.ResumeLayout(false);
            this.stsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

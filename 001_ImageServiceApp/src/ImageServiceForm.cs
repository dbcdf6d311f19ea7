/*
 * Hosts a WCF service inside a Windows form and paints an image that the service receives in
 * blocks. The form registers itself as ImageService.Processor, so service calls arrive at
 * SetImageInfo, SetImageBlock and NotifyEnd. SetImageInfo has to come first, because it creates
 * the bitmap the blocks are drawn onto and resets the block counter. InitHost builds a fresh host
 * on load and on each restart, copying the check boxes into the reliable-session settings of every
 * WSHttp or NetTcp endpoint. The host's state events drive the status bar text, and closing the
 * form closes or aborts the host.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using ImageServiceLib;


namespace ImageServiceApp
{
    public partial class ImageServiceForm : Form, IImageProcess
    {
        /// <summary>
        /// The current host, set to null once CloseHost shuts it down.
        /// </summary>
        ServiceHost _Host;

        ImageInfo _ImageInfo;

        /// <summary>
        /// Counts the blocks drawn since the last SetImageInfo and drives the progress bar.
        /// </summary>
        int _ReceivedCount;

        public ImageServiceForm()
        {
            InitializeComponent();

            // Done in the constructor, before any host is opened, so service calls can reach this
            // form from the first request.
            ImageService.Processor = this;

        }

        void InitHost()
        {
            // The previous host is shut first, so a restart leaves only one host open.
            CloseHost();

            _Host = new ServiceHost(typeof(ImageService));

            // Bindings are changed before Open, so the reliable-session settings apply to this
            // host. Endpoints with other binding types keep their configured settings.
            foreach (System.ServiceModel.Description.ServiceEndpoint endpoint in _Host.Description.Endpoints)
            {
                var httpBinding = endpoint.Binding as WSHttpBinding;
                var tcpBinding = endpoint.Binding as NetTcpBinding;

                if (httpBinding != null)
                {
                    httpBinding.ReliableSession.Enabled = this.ckbReliableMessaging.Checked;
                    httpBinding.ReliableSession.Ordered = this.ckbOrdered.Checked;
                }

                if (tcpBinding != null)
                {
                    tcpBinding.ReliableSession.Enabled = this.ckbReliableMessaging.Checked;
                    tcpBinding.ReliableSession.Ordered = this.ckbOrdered.Checked;
                }
            }

            // Handlers are attached before Open so the Opening and Opened transitions also reach
            // the status bar.
            _Host.Opening += new EventHandler(HostStateChanged);
            _Host.Opened += new EventHandler(HostStateChanged);
            _Host.Faulted += new EventHandler(HostStateChanged);
            _Host.Closing += new EventHandler(HostStateChanged);
            _Host.Closed += new EventHandler(HostStateChanged);

            _Host.Open();
        }

        void CloseHost()
        {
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
                _Host = null;
            }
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
                Invoke(new EventHandler(HostStateChanged), sender, e);
                return;
            }
            string text = string.Format("Service is {0} ......", _Host.State.ToString());
            SetStatusText(text);
        }

        #region IImageProcess Members

        /// <summary>
        /// Mono's service host calls these on its own threads, not through the form's
        /// synchronization context; each call is handed to the UI thread, which alone may draw.
        /// </summary>
        public void SetImageInfo(ImageInfo info)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<ImageInfo>(SetImageInfo), info);
                return;
            }
            _ImageInfo = info;
            // Restarts progress for the new image.
            _ReceivedCount = 0;

            lblImageName.Text = info.Name;
            lblImageWidth.Text = info.Width.ToString();
            lblImageHeight.Text = info.Height.ToString();

            // The old bitmap is disposed before it is replaced, which releases its GDI+ resources.
            if (picImage.Image != null)
            {
                picImage.Image.Dispose();
            }

            // Size and pixel format come from the sent info. The magenta fill marks the areas that
            // no block has covered yet.
            picImage.Image = new Bitmap(info.Width, info.Height, (System.Drawing.Imaging.PixelFormat)info.PixelFormat);

            using (Graphics g = Graphics.FromImage(picImage.Image))
            {
                using (SolidBrush b = new SolidBrush(Color.Magenta))
                {
                    g.FillRectangle(b, 0, 0, info.Width, info.Height);
                }
            }

            SetStatusText("Getting image from client...");
        }

        public void SetImageBlock(ImageBlock block)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<ImageBlock>(SetImageBlock), block);
                return;
            }
            // Each block's Data holds an encoded image, which is decoded and drawn at offset X,Y
            // into the bitmap made by SetImageInfo.
            using (MemoryStream ms = new MemoryStream(block.Data))
            {
                using (Image img = Image.FromStream(ms))
                {
                    using (Graphics g = Graphics.FromImage(picImage.Image))
                    {
                        g.DrawImage(img, block.X, block.Y);
                    }
                }
            }

            _ReceivedCount++;

            if (_ImageInfo != null && _ImageInfo.BlockCount > 0)
            {
                // For example, with Maximum 1000 and BlockCount 40, ten blocks give 10*1000/40 =
                // 250. The long cast keeps the product from overflowing, and the clamp keeps extra
                // blocks from passing Maximum.
                long percent = (long)_ReceivedCount * tssProgress.ProgressBar.Maximum / _ImageInfo.BlockCount;
                percent = Math.Max(tssProgress.ProgressBar.Minimum, Math.Min(percent, tssProgress.ProgressBar.Maximum));
                tssProgress.ProgressBar.Value = (int)percent;
            }

            picImage.Invalidate();

            tssProgress.ProgressBar.Update();

            // Pumps pending messages so the picture and progress bar repaint while blocks keep
            // arriving.
            Application.DoEvents();
        }

        public void NotifyEnd()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(NotifyEnd));
                return;
            }
            SetStatusText("Got the image successfully...");
        }

        #endregion

        private void ImageServiceForm_Load(object sender, EventArgs e)
        {
            InitHost();
        }

        private void ImageServiceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Shuts the host down with the form so it stops taking calls for a form that is going
            // away.
            CloseHost();
        }

        private void btnRestartService_Click(object sender, EventArgs e)
        {
            // The new host picks up the current check box states.
            InitHost();
        }
    }
}

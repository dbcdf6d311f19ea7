/*
 * Runs a Windows Forms window that hosts both routers and shows their message counts. The form
 * builds the HTTP router and the WCF host in its constructor, opens them on Load and shuts them
 * down on FormClosing. Both routers report from background threads through the form's IUIHandler
 * methods. Each method bumps a shared counter atomically and then marshals a display refresh onto
 * the UI thread. The Drop checkbox controls only the HTTP router.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;
using System.Threading;


namespace MessageRouterServiceApp
{
    static class RouterApp
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new RouterUIForm());
        }
    }


    public partial class RouterUIForm : Form, IUIHandler
    {
        /// <summary>
        /// Static and changed with Interlocked, since pool threads and WCF threads increment these
        /// counters concurrently.
        /// </summary>
        private static int _RoutedMessageCount;
        private static int _DroppedMessageCount;

        private string _ListenUri = "http://router-host.example:8080/messagerouter/";
        private string _ForwardUri = "http://router-host.example/wcf/example/reliablemessaging/testbed/http";
        private HttpMessageRouter _Router;
        private ServiceHost _Host;

        public
        RouterUIForm()
        {
            InitializeComponent();

            _Router = new HttpMessageRouter(this, _ListenUri, _ForwardUri);

            // Set before the host is created, because ProcessMessage calls it without a null
            // check.
            MessageRouterService.UIHandler = this;
            _Host = new ServiceHost(typeof(MessageRouterService));
            _RoutedMessageCount = 0;
            _DroppedMessageCount = 0;
        }

        public void NotifyRoutingMessage()
        {
            Interlocked.Increment(ref _RoutedMessageCount);

            // Invoke waits until the UI thread has refreshed the boxes, so the notifying thread
            // blocks for that time.
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateMessageStatisticsDelegate(UpdateMessageStatistics));
            }
            else
            {
                UpdateMessageStatistics();
            }
        }

        public void NotifyDroppingMessage()
        {
            Interlocked.Increment(ref _DroppedMessageCount);

            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateMessageStatisticsDelegate(UpdateMessageStatistics));
            }
            else
            {
                UpdateMessageStatistics();
            }
        }

        private delegate void UpdateMessageStatisticsDelegate();

        private void UpdateMessageStatistics()
        {
            txtRoutedMessageCount.Text = _RoutedMessageCount.ToString();
            txtDroppedMessageCount.Text = _DroppedMessageCount.ToString();
            // The total is the sum of the two counts read at refresh time; for example, 5 routed
            // and 2 dropped show 7.
            txtTotalMessageCount.Text = (_RoutedMessageCount + _DroppedMessageCount).ToString();
        }

        private void SetStatusText(string text)
        {
            tssServiceState.Text = text;
        }

        private void RouterUIForm_Load(object sender, EventArgs e)
        {
            // The HTTP router opens first; if its Open throws, for example because the prefix
            // can't be registered, the host is never opened.
            _Router.Open();
            _Host.Open();
            SetStatusText("Listening: " + _ListenUri);
        }

        private void RouterUIForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _Router.Close();
            // A faulted host can't be closed, only aborted.
            if (_Host.State == CommunicationState.Faulted)
            {
                _Host.Abort();
            }
            else if (_Host.State != CommunicationState.Closed)
            {
                _Host.Close();
            }
        }

        private void btnClearStatistics_Click(object sender, EventArgs e)
        {
            // Resets the counters with plain writes on the UI thread, then refreshes directly,
            // since this handler already runs there.
            _DroppedMessageCount = 0;
            _RoutedMessageCount = 0;
            UpdateMessageStatistics();
        }

        private void ckbDrop_CheckedChanged(object sender, EventArgs e)
        {
                // Takes effect from the next request the HTTP worker accepts, because the worker
                // reads the static flag once per request.
                HttpMessageRouter.Drop = ckbDrop.Checked;
        }
    }
}

/*
 * Drives the three router and image-service windows end to end through real HTTP endpoints.
 * Programs, a fixture shared by the class, builds and shows all three forms on one STA thread with
 * its own message loop. The tests reach those forms only through Form.Invoke, so control text,
 * clicks and replacement windows all happen on that thread. Clients send WCF calls or hand-built
 * SOAP envelopes, and the tests assert on the labels, status strip, picture box and message
 * counters the forms show. Private fields (_Host, _Random, _WorkerThread) are reached by
 * reflection to fault hosts, fix drop decisions and watch the router's thread.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ImageServiceLib;
using MessageRouterServiceApp;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The three programs' windows, shown on one UI thread.
    /// </summary>
    public class Programs : IDisposable
    {
        /// <summary>
        /// Tests replace MessageRouter and ServiceRouter with reopened windows, so Dispose closes
        /// whichever forms are current at the end.
        /// </summary>
        public Form ImageService, MessageRouter, ServiceRouter;

        public Programs()
        {
            // Set once the forms are shown, so the constructor does not return before the windows
            // exist.
            var shown = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                ImageService = new ImageServiceApp.ImageServiceForm();
                MessageRouter = new MessageRouterServiceApp.RouterUIForm();
                ServiceRouter = new ServiceRouter.RouterUIForm();
                foreach (Form form in new[] { ImageService, MessageRouter, ServiceRouter })
                {
                    form.Show();
                }
                shown.Set();
                // Runs a message loop with no main form; the loop ends only when
                // Application.ExitThread is called from Dispose.
                Application.Run();
            });
            // WinForms controls need a single-threaded apartment, so this must be set before
            // Start.
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread cannot keep the test process alive if Dispose never ends the
            // loop.
            thread.IsBackground = true;
            thread.Start();
            // Fails the fixture if the forms are not shown within 30 seconds.
            Assert.True(shown.Wait(30000));
        }

        public void Dispose()
        {
            // Dispose goes through ImageService because it is the only form the tests never
            // replace, so its handle still belongs to the UI thread.
            ImageService.Invoke((Action)(() =>
            {
                foreach (Form form in new[] { ImageService, MessageRouter, ServiceRouter })
                {
                    form.Close();
                }
                Application.ExitThread();
            }));
        }
    }

    public class ProgramTests : IClassFixture<Programs>
    {
        const string ImageServiceAddress = "http://router-host.example/wcf/example/reliablemessaging/testbed/http";
        const string HttpRouterAddress = "http://router-host.example:8080/messagerouter/";
        const string Namespace = "http://www.sample-site.example/wcf/example/reliablemessaging/testbed";

        readonly Programs _Programs;

        public ProgramTests(Programs programs)
        {
            _Programs = programs;
        }

        /// <summary>
        /// Invoke blocks until func has run on the form's thread and returns its result as object,
        /// which is cast back to T.
        /// </summary>
        static T OnUI<T>(Form form, Func<T> func)
        {
            return (T)form.Invoke(func);
        }

        /// <summary>The text of a control or status bar item of the form, read on its UI thread.</summary>
        static string Shown(Form form, string name)
        {
            return OnUI(form, () =>
            {
                // The search recurses into child controls. When nothing matches, the name is
                // looked up among the items of the status strip stsMain.
                Control[] found = form.Controls.Find(name, true);
                return found.Length > 0 ? found[0].Text : ((StatusStrip)form.Controls["stsMain"]).Items[name].Text;
            });
        }

        static void Click(Form form, string button)
        {
            // PerformClick runs the button's handler on the UI thread; the dummy 0 lets the
            // generic OnUI be reused.
            OnUI(form, () => { ((Button)form.Controls[button]).PerformClick(); return 0; });
        }

        /// <summary>Puts the form's service host in the Faulted state, as a failed channel does.</summary>
        static void FaultHost(Form form)
        {
            // Runs on the test thread. It reads the private _Host field and calls the protected
            // CommunicationObject.Fault on it, so no real channel failure is needed.
            object host = form.GetType().GetField("_Host", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            typeof(CommunicationObject).GetMethod("Fault", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host, null);
        }

        /// <summary>Faults the window's service host, closes the window and shows a new one in its place.</summary>
        static Form CloseFaultedAndReopen(Form form, Func<Form> create)
        {
            FaultHost(form);
            // The replacement form is created inside the Invoke so it belongs to the fixture's UI
            // thread and its message loop; callers must store the returned form.
            return OnUI(form, () =>
            {
                form.Close();
                Form reopened = create();
                reopened.Show();
                return reopened;
            });
        }

        static IImageService Client(string address)
        {
            // Plain text encoding over HTTP with no security or reliable session, so the envelope
            // format matches the one Post builds by hand.
            var binding = new CustomBinding(new TextMessageEncodingBindingElement(), new HttpTransportBindingElement());
            return new ChannelFactory<IImageService>(binding, new EndpointAddress(address)).CreateChannel();
        }

        static byte[] Png(Color color)
        {
            // A 16x16 bitmap filled with one color and saved as PNG, giving image blocks whose
            // pixel colors can be checked after upload.
            using (var bitmap = new Bitmap(16, 16))
            using (var stream = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(color);
                }
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Posts an EndUploadImage envelope addressed to the image service, as a client in front of the
        /// HTTP router does; returns the status, content type and body.
        /// </summary>
        static Tuple<int, string, string> Post(string url)
        {
            // Used both in the Action header and in the Content-Type action parameter, so the
            // router sees the same action in both places.
            string action = Namespace + "/IImageService/EndUploadImage";
            string envelope = "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\"><s:Header>"
                + "<a:Action s:mustUnderstand=\"1\">" + action + "</a:Action><a:MessageID>urn:uuid:" + Guid.NewGuid() + "</a:MessageID>"
                + "<a:ReplyTo><a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address></a:ReplyTo>"
                + "<a:To s:mustUnderstand=\"1\">" + ImageServiceAddress + "</a:To></s:Header>"
                + "<s:Body><EndUploadImage xmlns=\"" + Namespace + "\" /></s:Body></s:Envelope>";
            // The 10-second timeout keeps a router that never answers from hanging the test.
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = 10000;
            request.ContentType = "application/soap+xml; charset=utf-8; action=\"" + action + "\"";
            byte[] body = Encoding.UTF8.GetBytes(envelope);
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            HttpWebResponse response;
            try
            {
                // Error statuses such as 500 come back as a WebException. Its response is kept so
                // the status and body can still be read; a failure with no response is rethrown.
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                response = (HttpWebResponse)e.Response;
            }
            // Disposing the response frees its connection for the next request.
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return Tuple.Create((int)response.StatusCode, response.ContentType, reader.ReadToEnd());
            }
        }

        /// <summary>Sets MessageRouterService's random source so that it drops the next message, or not.</summary>
        static void NextMessageDropped(bool drop)
        {
            // Counts up from seed 0 to the first seed whose first Next() value, modulo 37, equals
            // 9 exactly when drop is true. The new Random on that seed is stored in the static
            // _Random field.
            int seed = 0;
            while ((new Random(seed).Next() % 37 == 9) != drop)
            {
                seed++;
            }
            typeof(MessageRouterService).GetField("_Random", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Random(seed));
        }

        void AssertCounts(string routed, string dropped, string total)
        {
            // The counters are compared as the text the form shows, not as numbers.
            Assert.Equal(routed, Shown(_Programs.MessageRouter, "txtRoutedMessageCount"));
            Assert.Equal(dropped, Shown(_Programs.MessageRouter, "txtDroppedMessageCount"));
            Assert.Equal(total, Shown(_Programs.MessageRouter, "txtTotalMessageCount"));
        }

        [Fact]
        public void ImageServiceTakesAnUploadAndTheFormShowsIt()
        {
            Form form = _Programs.ImageService;
            IImageService client = Client(ImageServiceAddress);
            // Three blocks cover three quadrants of the 32x32 image. Each pixel checked below lies
            // 4 pixels inside its quadrant: blue top left, red top right, green bottom left.
            client.BeginUploadImage(new ImageInfo("blocks.png", 32, 32, (int)PixelFormat.Format32bppArgb, 3));
            client.PutNextImageBlock(new ImageBlock(0, 0, 16, 16, Png(Color.Blue)));
            client.PutNextImageBlock(new ImageBlock(16, 0, 16, 16, Png(Color.Red)));
            client.PutNextImageBlock(new ImageBlock(0, 16, 16, 16, Png(Color.Green)));
            client.EndUploadImage();

            Assert.Equal("blocks.png", Shown(form, "lblImageName"));
            Assert.Equal("32", Shown(form, "lblImageWidth"));
            Assert.Equal("32", Shown(form, "lblImageHeight"));
            Assert.Equal("Got the image successfully...", Shown(form, "tssServiceState"));
            Assert.Equal(1000, OnUI(form, () => ((ToolStripProgressBar)((StatusStrip)form.Controls["stsMain"]).Items["tssProgress"]).Value));
            var image = OnUI(form, () => new Bitmap(((PictureBox)form.Controls["picImage"]).Image));
            Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(4, 4).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), image.GetPixel(20, 4).ToArgb());
            Assert.Equal(Color.Green.ToArgb(), image.GetPixel(4, 20).ToArgb());
            // The bottom-right quadrant gets no block, and the test expects it to read as magenta.
            Assert.Equal(Color.Magenta.ToArgb(), image.GetPixel(20, 20).ToArgb());
        }

        [Fact]
        public void BlockThatIsNoImageComesBackAsFault()
        {
            IImageService client = Client(ImageServiceAddress);
            client.BeginUploadImage(new ImageInfo("bad.png", 16, 16, (int)PixelFormat.Format32bppArgb, 1));
            // Three bytes are not a PNG, so the service is expected to turn the decode failure
            // into a SOAP fault.
            Assert.ThrowsAny<FaultException>(() => client.PutNextImageBlock(new ImageBlock(0, 0, 16, 16, new byte[] { 1, 2, 3 })));
        }

        [Fact]
        public void RestartServiceOpensTheHostAgain()
        {
            Form form = _Programs.ImageService;
            Click(form, "btnRestartService");
            Assert.Equal("Service is Opened ......", Shown(form, "tssServiceState"));
            // EndUploadImage without a BeginUploadImage still sets the success status, which shows
            // the reopened host is serving calls.
            Client(ImageServiceAddress).EndUploadImage();
            Assert.Equal("Got the image successfully...", Shown(form, "tssServiceState"));

            // Restart is also tested from the Faulted state, where a host can no longer be opened
            // again.
            FaultHost(form);
            Click(form, "btnRestartService");
            Assert.Equal("Service is Opened ......", Shown(form, "tssServiceState"));
        }

        [Fact]
        public void ServiceRouterOpensItsHostAtStartAndClosesItFaulted()
        {
            Assert.Equal("Service is Opened ......", Shown(_Programs.ServiceRouter, "tssServiceState"));

            // The window closes with its host faulted, and a new one opens the host again.
            _Programs.ServiceRouter = CloseFaultedAndReopen(_Programs.ServiceRouter, () => new ServiceRouter.RouterUIForm());
            Assert.Equal("Service is Opened ......", Shown(_Programs.ServiceRouter, "tssServiceState"));
        }

        [Fact]
        public void ServiceRouterForwardsToTheImageService()
        {
            Client("http://router-host.example:8082/servicerouter/").BeginUploadImage(new ImageInfo("via-service-router", 8, 8, (int)PixelFormat.Format32bppArgb, 1));
            Assert.Equal("via-service-router", Shown(_Programs.ImageService, "lblImageName"));
        }

        [Fact]
        public void MessageRouterServiceForwardsAndCountsRouted()
        {
            // The window closes with its host faulted, and a new one routes again.
            _Programs.MessageRouter = CloseFaultedAndReopen(_Programs.MessageRouter, () => new MessageRouterServiceApp.RouterUIForm());
            Click(_Programs.MessageRouter, "btnClearStatistics");
            // Fixes the next drop decision so the routed count is known.
            NextMessageDropped(false);
            Client("http://router-host.example:8081/messagerouter/").BeginUploadImage(new ImageInfo("via-message-router", 8, 8, (int)PixelFormat.Format32bppArgb, 1));
            Assert.Equal("via-message-router", Shown(_Programs.ImageService, "lblImageName"));
            AssertCounts("1", "0", "1");
        }

        [Fact]
        public void MessageRouterServiceDropAnswersWithFaultAndCountsDropped()
        {
            Click(_Programs.MessageRouter, "btnClearStatistics");
            NextMessageDropped(true);
            // A dropped message is expected to reach the client as a fault, with the dropped count
            // and total each at 1.
            Assert.ThrowsAny<FaultException>(() => Client("http://router-host.example:8081/messagerouter/").EndUploadImage());
            AssertCounts("0", "1", "1");
        }

        [Fact]
        public void HttpRouterForwardsRelaysTheReplyAndCountsRouted()
        {
            Click(_Programs.MessageRouter, "btnClearStatistics");
            Tuple<int, string, string> reply = Post(HttpRouterAddress);
            Assert.Equal(200, reply.Item1);
            // A status of 200 with the service's response element shows the reply was relayed
            // back, not just the request forwarded.
            Assert.Contains("EndUploadImageResponse", reply.Item3);
            AssertCounts("1", "0", "1");
        }

        [Fact]
        public void ClearStatsSetsTheCountsToZero()
        {
            // Makes the counters nonzero first, so the clear is shown to actually reset them.
            Post(HttpRouterAddress);
            Click(_Programs.MessageRouter, "btnClearStatistics");
            AssertCounts("0", "0", "0");
        }

        [Fact]
        public void HttpRouterRelaysMoreRequestsThanTheConnectionLimit()
        {
            // The 40 requests are sent one after another, and each needs its own response disposed
            // in Post so connections get reused.
            for (int i = 0; i < 40; i++)
            {
                Assert.Equal(200, Post(HttpRouterAddress).Item1);
            }
        }

        [Fact]
        public void DroppedAndFailedForwardsGetTheEmptySoap500()
        {
            Form form = _Programs.MessageRouter;
            Click(form, "btnClearStatistics");
            // Dropping is only turned on by the checkbox, so whether a given message drops is not
            // fixed. The loop keeps posting, at most 1000 times, until the dropped counter leaves
            // 0, and reply then holds the answer to the dropped request.
            OnUI(form, () => ((CheckBox)form.Controls["ckbDrop"]).Checked = true);
            try
            {
                Tuple<int, string, string> reply = null;
                for (int i = 0; i < 1000 && Shown(form, "txtDroppedMessageCount") == "0"; i++)
                {
                    reply = Post(HttpRouterAddress);
                }
                // A drop is expected to come back as status 500 with the SOAP content type and an
                // empty body.
                Assert.Equal(Tuple.Create(500, "application/soap+xml; charset=utf-8", ""), reply);
                Assert.Equal("1", Shown(form, "txtDroppedMessageCount"));
            }
            finally
            {
                // Unchecked in finally so later tests sharing the fixture do not see drops.
                OnUI(form, () => ((CheckBox)form.Controls["ckbDrop"]).Checked = false);
            }

            // A second router on its own port, forwarding to an address the test expects to fail,
            // must answer the same empty SOAP 500.
            var failing = new HttpMessageRouter((IUIHandler)form, "http://router-host.example:8083/failing/", "http://router-host.example:8089/none");
            failing.Open();
            Assert.Equal(Tuple.Create(500, "application/soap+xml; charset=utf-8", ""), Post("http://router-host.example:8083/failing/"));
            failing.Close();
        }

        [Fact]
        public void HttpRouterCloseEndsTheWorkerThread()
        {
            var router = new HttpMessageRouter((IUIHandler)_Programs.MessageRouter, "http://router-host.example:8084/closing/", ImageServiceAddress);
            router.Open();
            // The private worker thread is taken before Close so it can still be joined
            // afterwards.
            var worker = (Thread)typeof(HttpMessageRouter).GetField("_WorkerThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(router);
            Exception unhandled = null;
            // Records an exception that goes unhandled on any thread while the router shuts down.
            UnhandledExceptionEventHandler record = (s, e) => unhandled = (Exception)e.ExceptionObject;
            AppDomain.CurrentDomain.UnhandledException += record;
            // Gives the worker time to start waiting for requests, so Close interrupts a thread
            // that is already blocked.
            Thread.Sleep(200);
            router.Close();
            // The worker must end within 5 seconds of Close.
            Assert.True(worker.Join(5000));
            AppDomain.CurrentDomain.UnhandledException -= record;
            Assert.Null(unhandled);
        }
    }
}

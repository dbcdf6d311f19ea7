/*
 * Relays raw HTTP requests from a local listener to a fixed forward address and copies each reply
 * back, or fails some of them with an empty 500. The constructor prepares the listener and a
 * worker thread. Open starts both, and Close stops the listener so that the worker's blocked
 * GetContext throws and its loop returns. The worker only accepts requests and decides their fate:
 * it hands each one to the thread pool, either to ForwardMessage, which streams the body out and
 * the reply back, or to DropMessage. The static Drop flag is shared by every instance and read
 * once per request.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.IO;


namespace MessageRouterServiceApp
{
    class HttpMessageRouter
    {
        /// <summary>
        /// Static, so one setting affects every router instance; the worker thread reads it on each
        /// request it accepts.
        /// </summary>
        static bool _Drop;
        IUIHandler _UIHandler;
        HttpListener _Listener;
        Thread _WorkerThread;
        string _ForwardUri;
        string _ListenUri;

        public
        HttpMessageRouter(IUIHandler handler, String listenUri, String forwardUri)
        {
            _UIHandler = handler;
            _ListenUri = listenUri;
            _ForwardUri = forwardUri;

            // Created but not started; Open starts it only after the listener is running, so the
            // first GetContext has a started listener to wait on.
            _WorkerThread = new Thread(WorkerThreadMain);
            
            _Listener = new HttpListener();
            // HttpListener requires each prefix to end with a slash and rejects it otherwise.
            _Listener.Prefixes.Add(_ListenUri);
            _Listener.AuthenticationSchemes = AuthenticationSchemes.Anonymous;
        }

        public
        void Open()
        {
            _Listener.Start();
            _WorkerThread.Start();
        }

        public
        void Close()
        {
            _Listener.Stop();
            // Stop comes first so no new request is accepted; it ends a wait in GetContext, and the
            // worker thread then returns by itself. A thread still running is aborted.
            if (_WorkerThread.ThreadState == System.Threading.ThreadState.Running)
            {
                _WorkerThread.Abort();
                _WorkerThread.Join();
            }
        }

        public
        static bool Drop
        {
            get
            {
                return _Drop;
            }
            set
            {
                _Drop = value;
            }
        }

        void
        CopyStream(Stream srcStream, Stream destStream)
        {
            // Copies in 4096-byte chunks until Read returns 0, so a body never has to fit in
            // memory at once; a 10000-byte body takes three writes of 4096, 4096 and 1808 bytes.
            byte[] buffer = new byte[4096];

            while (true)
            {
                int len = srcStream.Read(buffer, 0, buffer.Length);
                if (len == 0)
                {
                    break;
                }
                destStream.Write(buffer, 0, len);
            }                    
        }

        public void WorkerThreadMain()
        {
            Random random = new Random();

            while (true)
            {
                // Blocks until the next request arrives, or until Close stops the listener.
                HttpListenerContext cntx;
                try
                {
                    cntx = _Listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    // Stopping the listener makes GetContext throw this exception, which is how
                    // the worker's loop ends.
                    return;
                }

                int n = random.Next();

                // With Drop off, every request is forwarded; with it on, a request is dropped when
                // the nonnegative random value leaves remainder 9 mod 37, about one in 37. For
                // example, n = 46 gives 46 % 37 = 9 and is dropped.
                if (!_Drop || (n % 37 != 9))
                {
                    _UIHandler.NotifyRoutingMessage();
                    // Handing each request to the pool lets the worker return to GetContext at
                    // once, so requests are relayed concurrently.
                    ThreadPool.QueueUserWorkItem(ForwardMessage, cntx);
                }
                else
                {
                    _UIHandler.NotifyDroppingMessage();
                    ThreadPool.QueueUserWorkItem(DropMessage, cntx);
                }
            }
        }

        private
        void ForwardMessage(object arg)
        {
            HttpListenerContext cntx = (HttpListenerContext)arg;

            try
            {
                // Builds a new outgoing request per message; only the method, length and content
                // type are copied from the incoming request.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_ForwardUri);
                request.Method = cntx.Request.HttpMethod;
                request.ContentLength = cntx.Request.ContentLength64;
                request.ContentType = cntx.Request.ContentType;

                Stream src, dest;
                dest = request.GetRequestStream();
                src  = cntx.Request.InputStream;
                CopyStream(src, dest);

                // GetResponse throws WebException on an error status, which lands in the catch and
                // becomes an empty 500 instead of the upstream reply.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                cntx.Response.ContentLength64 = response.ContentLength;
                cntx.Response.ContentType = response.ContentType;
                cntx.Response.StatusCode = (Int32)(response.StatusCode);
                

                dest = cntx.Response.OutputStream;
                src  = response.GetResponseStream();
                CopyStream(src, dest);
                // Gives the connection back, or forwarding stops at the connection limit.
                response.Close();
                cntx.Response.Close();

            }
            catch
            {
                // A failure while forwarding is answered the same way as a deliberate drop.
                DropMessage(arg);
            }
        }
        
        static
        void DropMessage(object arg)
        {
            HttpListenerContext cntx = (HttpListenerContext)arg;
            // Used both for deliberate drops and for forwarding failures; the client sees a 500
            // with a SOAP content type and no body.
            cntx.Response.StatusCode = 500;
            cntx.Response.ContentType = "application/soap+xml; charset=utf-8";
            cntx.Response.ContentLength64 = 0;
            cntx.Response.Close();
        }
    }
}

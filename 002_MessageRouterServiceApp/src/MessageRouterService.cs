/*
 * Routes SOAP messages through a WCF service that accepts any action and any address, passing each
 * message on through a client channel built from the configured endpoint "HttpOriginalService". On
 * each call it draws a random number. Most messages have their reliable-messaging sequence headers
 * stripped, are readdressed and forwarded, and their reply is stripped the same way; about one in
 * 37 fail with a fault instead. The static UIHandler is told of each outcome and must be set
 * before the host receives messages.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;


namespace MessageRouterServiceApp
{
    /// <summary>
    /// Implemented by the form; both methods are called from listener, pool or WCF threads rather
    /// than the UI thread.
    /// </summary>
    interface IUIHandler
    {
        void NotifyRoutingMessage();
        void NotifyDroppingMessage();
    }


    [ServiceContract(Namespace = "http://samples.example/wcf/example/reliablemessaging/testbed/route")]
    interface IMessageRouter
    {
        /// <summary>
        /// Action and ReplyAction "*" make this single operation receive every incoming message
        /// whatever its action and pass its reply back as a raw Message.
        /// </summary>
        [OperationContract(Action = "*", ReplyAction = "*")]
        Message ProcessMessage(Message message);
    }


    /// <summary>
    /// AddressFilterMode.Any lets the service accept messages whose To header names an address
    /// other than its own.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults  = true, AddressFilterMode = AddressFilterMode.Any)]
    class MessageRouterService : IMessageRouter, IDisposable
    {
        static IUIHandler _UIHandler;

        IMessageRouter _ServiceProxy;
        ChannelFactory<IMessageRouter> _ClientChannelFactory;
        Uri _ServiceAddress;

        static Random _Random;

        static MessageRouterService()
        {
            _Random = new Random();
        }

        public
        MessageRouterService()
        {
            // Each service instance builds its own factory and channel; Dispose closes them when
            // WCF releases the instance.
            _ClientChannelFactory = new ChannelFactory<IMessageRouter>("HttpOriginalService");
            _ServiceProxy = _ClientChannelFactory.CreateChannel();
            // Kept so that each forwarded message can be readdressed to this endpoint.
            _ServiceAddress = _ClientChannelFactory.Endpoint.Address.Uri;
        }

        public
        static IUIHandler UIHandler
        {
            get
            {
                return _UIHandler;
            }
            set
            {
                _UIHandler = value;
            }
        }

        public void Dispose()
        {
            if (_ServiceProxy != null)
            {
                ((IDisposable)_ServiceProxy).Dispose();
                _ClientChannelFactory.Close();
            }
        }

        void
        RemoveSequenceHeader(Message message)
        {
            // Walks backward so that RemoveAt only shifts headers already checked; with headers 0
            // to 3, removing 1 moves only 2 and 3, which were already visited.
            for (int i = message.Headers.Count - 1; i >= 0; i--)
            {
                MessageHeaderInfo headerInfo = message.Headers[i];
                // Only Sequence and SequenceAcknowledgement in the WS-ReliableMessaging namespace
                // are removed; other headers in that namespace stay.
                if (headerInfo.Namespace == "http://schemas.xmlsoap.org/ws/2005/02/rm")
                {
                    if ((headerInfo.Name == "Sequence") || (headerInfo.Name == "SequenceAcknowledgement"))
                    {
                        message.Headers.RemoveAt(i);
                    }
                }
            }
        }

        public Message ProcessMessage(Message message)
        {
            // Random is not thread-safe, and WCF calls this on several threads at once.
            int value;
            lock (_Random)
            {
                value = _Random.Next();
            }
            // Drops about one call in 37, for example 83 % 37 = 9. This path ignores the Drop
            // checkbox, which only drives the HTTP router.
            if (value % 37 != 9)
            {
                RemoveSequenceHeader(message);
                // Mono's HTTP channel sends to the message's To header and copies the received HTTP
                // request headers onto the outgoing request.
                message.Headers.To = _ServiceAddress;
                message.Properties.Remove(HttpRequestMessageProperty.Name);
                Message response = _ServiceProxy.ProcessMessage(message);
                UIHandler.NotifyRoutingMessage();
                RemoveSequenceHeader(response);
                // Buffered, since Mono reads the reply again after writing it.
                return response.CreateBufferedCopy(int.MaxValue).CreateMessage();
            }
            else
            {
                UIHandler.NotifyDroppingMessage();
                // The fault is returned to the sender as a SOAP fault, with exception details
                // because of IncludeExceptionDetailInFaults.
                throw new FaultException<InvalidOperationException>(new InvalidOperationException("Dropped Message"));
            }
        }
    }
}

using System;
using System.ServiceModel;

namespace ServiceRouter
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, AddressFilterMode = AddressFilterMode.Exact)]
    class RouterService : IMessageRoute, IDisposable
    {
        IMessageRoute _ServiceProxy;
        ChannelFactory<IMessageRoute> _ClientChannelFactory;
        Uri _ServiceAddress;

        /// <summary>
        /// A fresh channel to the endpoint configured as "HttpOriginalService" is built for each
        /// service instance.
        /// </summary>
        public RouterService()
        {
            _ClientChannelFactory = new ChannelFactory<IMessageRoute>(@"HttpOriginalService");
            _ServiceProxy = _ClientChannelFactory.CreateChannel();
            _ServiceAddress = _ClientChannelFactory.Endpoint.Address.Uri;
        }

        public void Dispose()
        {
            if (_ServiceProxy != null)
            {
                (_ServiceProxy as IDisposable).Dispose();
                _ClientChannelFactory.Close();
            }
        }

        /// <summary>
        /// Forwards the incoming message, addressed to the endpoint, and returns the endpoint's reply
        /// as this call's reply.
        /// </summary>
        public System.ServiceModel.Channels.Message ProcessMessage(System.ServiceModel.Channels.Message message)
        {
            // Mono's HTTP channel sends to the message's To header and copies the received HTTP
            // request headers onto the outgoing request.
            message.Headers.To = _ServiceAddress;
            message.Properties.Remove(System.ServiceModel.Channels.HttpRequestMessageProperty.Name);
            System.ServiceModel.Channels.Message result = _ServiceProxy.ProcessMessage(message);
            // Buffered, since Mono reads the reply again after writing it.
            return result.CreateBufferedCopy(int.MaxValue).CreateMessage();
        }
    }
}

using System;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace ServiceRouter
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, AddressFilterMode = AddressFilterMode.Exact)]
    class RouterService : IMessageRoute, IDisposable
    {
        IMessageRoute _ServiceProxy;

        /// <summary>
        /// A fresh channel to the endpoint configured as "HttpOriginalService" is built for each
        /// service instance.
        /// </summary>
        public RouterService()
        {
            ServiceEndpoint _ServiceEP = new ServiceEndpoint(ContractDescription.GetContract(typeof(IMessageRoute)));
            ChannelFactory<IMessageRoute> _ClientChannelFactory = new ChannelFactory<IMessageRoute>(@"HttpOriginalService");
            _ServiceProxy = _ClientChannelFactory.CreateChannel();
        }

        public void Dispose()
        {
            if (_ServiceProxy != null)
            {
                (_ServiceProxy as IDisposable).Dispose();
            }
        }

        /// <summary>
        /// Forwards the incoming message unchanged and returns the endpoint's reply as this call's
        /// reply.
        /// </summary>
        public System.ServiceModel.Channels.Message ProcessMessage(System.ServiceModel.Channels.Message message)
        {
            System.ServiceModel.Channels.Message result = _ServiceProxy.ProcessMessage(message);
            return result;
        }
    }
}

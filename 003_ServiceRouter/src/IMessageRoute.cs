/*
 * Declares one catch-all operation whose wildcard Action and ReplyAction accept any incoming
 * message and return any reply untyped.
 */
using System;
using System.ServiceModel;

namespace ServiceRouter
{
    [ServiceContract(Namespace = @"http://www.testbed-host.example/wcf/example/reliablemessaging/testbed/route")]
    interface IMessageRoute
    {
        [OperationContract(Action=@"*", ReplyAction=@"*")]
        System.ServiceModel.Channels.Message ProcessMessage(System.ServiceModel.Channels.Message message);
    }
}

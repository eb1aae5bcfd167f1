// Written for this build: [Passport] and [NormalValidator] stand on DiscountBindService and nowhere else in the tree;
// they belong beside MessageInspector/InspectorBehavior in tordenia.os.Util (011), whose checks they apply.
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace tordenia.os.Util
{
    /// <summary>
    /// Puts the app key/secret check (MessageInspector) on every endpoint of the contract it marks,
    /// unless the host already carries InspectorBehavior, which adds the same check.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public class PassportAttribute : Attribute, IContractBehavior
    {
        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
        {
            ServiceHostBase host = dispatchRuntime.ChannelDispatcher != null ? dispatchRuntime.ChannelDispatcher.Host : null;
            if (host != null && host.Description.Behaviors.Find<InspectorBehavior>() != null)
                return;
            if (!dispatchRuntime.MessageInspectors.OfType<MessageInspector>().Any())
                dispatchRuntime.MessageInspectors.Add(new MessageInspector());
        }

        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {
        }
    }

    /// <summary>
    /// Refuses a call to the operation it marks when an argument is missing (null).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class NormalValidatorAttribute : Attribute, IOperationBehavior, IParameterInspector
    {
        public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        {
        }

        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            dispatchOperation.ParameterInspectors.Add(this);
        }

        public void Validate(OperationDescription operationDescription)
        {
        }

        public object BeforeCall(string operationName, object[] inputs)
        {
            if (inputs != null && inputs.Any(i => i == null))
                throw new FaultException(operationName + ": 参数不能为空");
            return null;
        }

        public void AfterCall(string operationName, object[] outputs, object returnValue, object correlationState)
        {
        }
    }
}

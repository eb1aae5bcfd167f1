// Written for the runtime: Mono's WCF leaves a contract's [ServiceKnownType] types out of the serializer of its replies,
// so a model inside ResResult fails with "Type ... is not expected"; the host hands them to each operation's serializer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml;

namespace tordenia.os.Util
{
    public class KnownTypesSerializerBehavior : DataContractSerializerOperationBehavior
    {
        private readonly Type[] _knownTypes;

        public KnownTypesSerializerBehavior(OperationDescription operation, Type[] knownTypes) : base(operation)
        {
            _knownTypes = knownTypes;
        }

        public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
        {
            return base.CreateSerializer(type, name, ns, knownTypes.Concat(_knownTypes).Distinct().ToList());
        }

        public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes)
        {
            return base.CreateSerializer(type, name, ns, knownTypes.Concat(_knownTypes).Distinct().ToList());
        }

        /// <summary>Puts the behaviour on every operation of the host's endpoints whose method or contract names known types.</summary>
        public static void Apply(ServiceHost host)
        {
            foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
            {
                foreach (OperationDescription operation in endpoint.Contract.Operations)
                {
                    IEnumerable<object> attributes = endpoint.Contract.ContractType.GetCustomAttributes(typeof(ServiceKnownTypeAttribute), true);
                    if (operation.SyncMethod != null)
                    {
                        attributes = attributes.Concat(operation.SyncMethod.GetCustomAttributes(typeof(ServiceKnownTypeAttribute), true));
                    }
                    Type[] types = attributes.Cast<ServiceKnownTypeAttribute>().Where(a => a.Type != null).Select(a => a.Type).ToArray();
                    DataContractSerializerOperationBehavior current = operation.Behaviors.Find<DataContractSerializerOperationBehavior>();
                    if (types.Length == 0 || current is KnownTypesSerializerBehavior)
                    {
                        continue;
                    }
                    // Mono puts a serializer behaviour only on operations marked [DataContractFormat]; the others get this one
                    KnownTypesSerializerBehavior behavior = new KnownTypesSerializerBehavior(operation, types);
                    if (current != null)
                    {
                        operation.Behaviors.Remove(current);
                        behavior.MaxItemsInObjectGraph = current.MaxItemsInObjectGraph;
                    }
                    operation.Behaviors.Add(behavior);
                }
            }
        }
    }
}

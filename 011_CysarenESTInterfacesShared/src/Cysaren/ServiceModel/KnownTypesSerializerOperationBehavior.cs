using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel.Description;

namespace Cysaren.ServiceModel
{
    /// <summary>
    /// Serializes an operation's parameters with the operation's known types (the
    /// ServiceKnownType attributes of the contract). Mono's WCF hands the serializer no known types,
    /// so a parameter declared as an interface could not carry its message class.
    /// </summary>
    public class KnownTypesSerializerOperationBehavior : DataContractSerializerOperationBehavior
    {
        private readonly List<Type> m_KnownTypes;

        public KnownTypesSerializerOperationBehavior(OperationDescription pOperation) : base(pOperation)
        {
            m_KnownTypes = new List<Type>(pOperation.KnownTypes);
        }

        public override XmlObjectSerializer CreateSerializer(Type pType, string pName, string pNamespace, IList<Type> pKnownTypes)
        {
            return base.CreateSerializer(pType, pName, pNamespace, m_KnownTypes);
        }

        /// <summary>Puts the behaviour on every operation of the endpoint's contract.</summary>
        public static void ApplyTo(ServiceEndpoint pEndpoint)
        {
            foreach (OperationDescription lOperation in pEndpoint.Contract.Operations)
            {
                lOperation.Behaviors.Remove<DataContractSerializerOperationBehavior>();
                lOperation.Behaviors.Add(new KnownTypesSerializerOperationBehavior(lOperation));
            }
        }
    }
}

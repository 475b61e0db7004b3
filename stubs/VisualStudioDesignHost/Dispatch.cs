// Stand-in for Visual Studio's automation objects: a transparent proxy that answers the EnvDTE interface members it is given and no others.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace VisualStudioDesignHost
{
    internal class Dispatch : RealProxy, IRemotingTypeInfo
    {
        private readonly Type[] interfaces;
        private readonly Dictionary<string, Func<object[], object>> members = new Dictionary<string, Func<object[], object>>();

        private Dispatch(Type[] interfaces) : base(interfaces[0])
        {
            this.interfaces = interfaces;
        }

        /// <summary>
        /// An object of the given EnvDTE interfaces; members maps "get_Name", "GetEnumerator", ... to their bodies.
        /// </summary>
        public static T Create<T>(Type[] also, params KeyValuePair<string, Func<object[], object>>[] members)
        {
            List<Type> types = new List<Type> { typeof(T) };
            types.AddRange(also);
            Dispatch d = new Dispatch(types.ToArray());
            foreach (KeyValuePair<string, Func<object[], object>> m in members)
            {
                d.members[m.Key] = m.Value;
            }
            return (T)d.GetTransparentProxy();
        }

        public static KeyValuePair<string, Func<object[], object>> M(string name, Func<object[], object> body)
        {
            return new KeyValuePair<string, Func<object[], object>>(name, body);
        }

        public string TypeName
        {
            get { return interfaces[0].FullName; }
            set { }
        }

        public bool CanCastTo(Type fromType, object o)
        {
            return Array.Exists(interfaces, t => fromType.IsAssignableFrom(t));
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            Func<object[], object> body;
            object result;
            if (members.TryGetValue(call.MethodName, out body))
            {
                result = body(call.Args);
            }
            else if (call.MethodName == "GetHashCode")
            {
                result = RuntimeHelpers.GetHashCode(this);
            }
            else if (call.MethodName == "Equals")
            {
                result = call.Args[0] != null && RemotingServices.IsTransparentProxy(call.Args[0]) && RemotingServices.GetRealProxy(call.Args[0]) == this;
            }
            else if (call.MethodName == "ToString")
            {
                result = interfaces[0].Name;
            }
            else
            {
                return new ReturnMessage(new NotSupportedException(interfaces[0].Name + "." + call.MethodName + " is not part of the stand-in."), call);
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}

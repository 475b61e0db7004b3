using System;
using System.Runtime.Serialization;

namespace Cysaren
{
    /// <summary>
    /// Base of the exceptions whose message is meant to be shown to the user.
    /// </summary>
    [Serializable]
    public class PrintableException : Exception
    {
        public PrintableException()
        {
        }

        public PrintableException(string pMessage)
            : base(pMessage)
        {
        }

        public PrintableException(string pMessage, Exception pInnerException)
            : base(pMessage, pInnerException)
        {
        }

        protected PrintableException(SerializationInfo pInfo, StreamingContext pContext)
            : base(pInfo, pContext)
        {
        }
    }
}

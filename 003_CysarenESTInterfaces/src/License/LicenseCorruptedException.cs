/*
 * Declares a serializable exception type with the usual four constructors, each handing its
 * arguments unchanged to the Exception base.
 */
using System;
using System.Runtime.Serialization;

namespace Cysaren.EST.Interfaces.License
{
    /// <summary>
    /// Thrown by CysarenLicenseAdapter.InitializeCysarenLicense when the license information is in the
    /// Corrupted state.
    /// </summary>
    [Serializable]
    public class LicenseCorruptedException : Exception
    {
        public LicenseCorruptedException()
        {
        }

        public LicenseCorruptedException(string pMessage) : base(pMessage)
        {
        }

        /// <summary>
        /// The null-forgiving operator only silences the nullable warning; a null inner exception
        /// is still passed on.
        /// </summary>
        public LicenseCorruptedException(string pMessage, Exception? pInnerException) : base(pMessage, pInnerException!)
        {
        }

        /// <summary>
        /// Used on deserialization, restoring message and inner exception through the base class.
        /// </summary>
        protected LicenseCorruptedException(SerializationInfo pSerializationInfo, StreamingContext pStreamingContext) 
            : base(pSerializationInfo, pStreamingContext)
        {
        }
    }
}

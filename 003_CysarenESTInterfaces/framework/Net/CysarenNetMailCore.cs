using System.Net;

namespace Cysaren.Net.Mail
{
    public static class CysarenNetMailCore
    {
        /// <summary>
        /// Lets the mail connections use TLS 1.2.
        /// </summary>
        public static void Initialize()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }
    }
}

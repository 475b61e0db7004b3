/*
 * Holds the settings of a WebDAV LOCK request and renders them as a lockinfo XML body in one of
 * two forms. The parameterless constructor sets the defaults, which the other constructor and the
 * properties then overwrite. GenerateRequestBody writes the chosen scope, type and owner.
 * GenerateTransactionRequestBody writes a fixed local-transaction scope and type and takes only
 * the owner from the settings. Timeout, Depth and LockToken are held and exposed, but neither body
 * includes them.
 */
using System;
using System.Net;
using Independentsoft.Webdav.Exchange;

namespace Independentsoft.Webdav.Exchange.Methods
{
    public class LockMethod : WebdavMethod
    {
        public static readonly string MethodName = "LOCK";
        /// <summary>
        /// Default value of the timeout, kept as text rather than a number.
        /// </summary>
        public static readonly string InfiniteTimeout = "Infinite";

        private LockScope scope;
        private LockType type;
        private Depth depth;
        private string timeout;
        private string owner;
        private string lockToken;      
        
        /// <summary>
        /// The defaults give an exclusive write lock of infinite depth and timeout, with an empty
        /// owner and an empty lock token.
        /// </summary>
        public LockMethod()
        {
            scope = LockScope.Exclusive;
            type = LockType.Write;
            depth = Depth.Infinity;
            timeout = InfiniteTimeout;
            owner = "";
            lockToken = "";
        } 

        /// <summary>
        /// Chaining to this() keeps the default empty lock token, which this constructor does not
        /// accept. A null owner is allowed and changes how the owner element is written.
        /// </summary>
        public LockMethod(LockScope scope, Depth depth, string timeout, string owner, LockType type) : this()
        {
            this.scope = scope;
            this.depth = depth;
            this.timeout = timeout;
            this.owner = owner;
            this.type = type;
        }

        public string GenerateRequestBody()
        {
            return GetXml();
        }

        private string GetXml()
        {
            string outerXml = "<?xml version=\"1.0\"?>";

            outerXml += "<D:lockinfo xmlns:D='DAV:'>";
            outerXml += "<D:lockscope>";

            // Any scope other than Exclusive is written as shared.
            if (Scope == LockScope.Exclusive)
            {
                outerXml += "<D:exclusive/>";
            }
            else
            {
                outerXml += "<D:shared/>";
            }

            outerXml += "</D:lockscope>";
            outerXml += "<D:locktype>";
            // The element name is whatever EnumParser.ToLockType returns for the type. No prefix
            // is added here.
            outerXml = outerXml + "<" + EnumParser.ToLockType(type) + "/>";
            outerXml += "</D:locktype>";

            // A null owner writes <D:owner/>, while an empty string writes <D:owner></D:owner>.
            // Owner text is HTML-encoded, so A&B becomes A&amp;B.
            if (owner != null)
            {
                outerXml = outerXml + "<D:owner>" + WebUtility.HtmlEncode(owner) + "</D:owner>";
            }
            else
            {
                outerXml += "<D:owner/>";
            }

            outerXml += "</D:lockinfo>";

            return outerXml;
        }

        public string GenerateTransactionRequestBody()
        {
            return GetTransactionXml();
        }

        /// <summary>
        /// Scope and Type are ignored here, because the lock scope and lock type are fixed text.
        /// </summary>
        private string GetTransactionXml()
        {
            string outerXml = "<?xml version=\"1.0\"?>";

            outerXml += "<D:lockinfo xmlns:D='DAV:'>";
            outerXml += "<D:lockscope>";
            outerXml += "<D:local-transaction/>";
            outerXml += "</D:lockscope>";

            outerXml += "<D:locktype>";
            outerXml += "<D:transaction-type>";
            outerXml += "exclusive";
            outerXml += "</D:transaction-type>";
            outerXml += "</D:locktype>";

            // Unlike GetXml, a null owner drops the owner element entirely instead of writing an
            // empty one.
            if (owner != null)
            {
                outerXml = outerXml + "<D:owner>" + WebUtility.HtmlEncode(owner) + "</D:owner>";
            }

            outerXml += "</D:lockinfo>";

            return outerXml;
        }

        public LockScope Scope
        {
            get
            {
                return scope;
            }
            set
            {
                scope = value;
            }
        }

        public LockType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public string Timeout
        {
            get
            {
                return timeout;
            }
            set
            {
                timeout = value;
            }

        }

        public string Owner
        {
            get
            {
                return owner;
            }
            set
            {
                owner = value;
            }
        }

        public string LockToken
        {
            get
            {
                return lockToken;
            }
            set
            {
                lockToken = value;
            }
        }

        public Depth Depth
        {
            get
            {
                return depth;
            }
            set
            {
                depth = value;
            }
        }

    }
}

/*
 * Models one WebDAV active lock as plain fields behind read/write properties: scope, type, depth,
 * timeout text, owner and lock tokens. The constructors fill these fields. Where scope or type is
 * not given, they default it to Exclusive or Write, and they turn an integer timeout into the
 * "Second-N" text form. GetTimeoutAsSeconds reads that text back as a number. ToString writes the
 * fields out as an XML-like fragment, leaving out owner, timeout and tokens that are null.
 */
using System;

namespace Independentsoft.Webdav.Exchange
{
    public class ActiveLock
    {
        private LockScope scope;
        private LockType type;
        private string timeout;
        private Depth depth;
        private string owner;
        /// <summary>
        /// Lock tokens; null unless a constructor or the Token setter supplies them, in which case
        /// ToString writes none.
        /// </summary>
        private string[] token;

        /// <summary>
        /// Leaves every field at its default: scope, type and depth at their zero enum values, and
        /// the strings and token array null.
        /// </summary>
        public ActiveLock()
        {
           
        }

        public ActiveLock(Depth depth) : this()
        {
            this.scope   = LockScope.Exclusive;
            // Without an explicit timeout the lock takes LockMethod.InfiniteTimeout as its timeout
            // text.
            this.timeout = Independentsoft.Webdav.Exchange.Methods.LockMethod.InfiniteTimeout;
            this.type    = LockType.Write;
            this.depth   = depth;
        }

        public ActiveLock(Depth depth, string timeout) : this()
        {
            this.scope   = LockScope.Exclusive;
            this.timeout = timeout;
            this.type    = LockType.Write;
            this.depth   = depth;
        }

        public ActiveLock(Depth depth, int timeout) : this()
        {
            this.scope   = LockScope.Exclusive;
            // An integer timeout is stored as text, e.g. 600 becomes "Second-600", the form whose
            // prefix GetTimeoutAsSeconds strips again.
            this.timeout = "Second-" + timeout;
            this.type    = LockType.Write;
            this.depth   = depth;
        }

        /// <summary>
        /// Chains to the depth-and-int constructor with Depth.Zero, so ActiveLock(300) is an
        /// exclusive write lock at depth zero with timeout "Second-300".
        /// </summary>
        public ActiveLock(int timeout) : this(Independentsoft.Webdav.Exchange.Depth.Zero, timeout)
        {
            
        }

        public ActiveLock(LockScope scope, Depth depth, int timeout) : this()
        {
            this.scope   = scope;
            this.timeout = "Second-" + timeout;
            this.type    = LockType.Write;
            this.depth   = depth;
        }

        public ActiveLock(LockScope scope, Depth depth, string timeout) : this()
        {
            this.scope   = scope;
            this.timeout = timeout;
            this.type    = LockType.Write;
            this.depth   = depth;
        }

        public ActiveLock(LockScope scope, Depth depth, string timeout, string owner) : this()
        {
            this.scope   = scope;
            this.owner   = owner;
            this.timeout = timeout;
            this.type    = LockType.Write;
            this.depth   = depth;
        }

        /// <summary>
        /// Builds the "Second-N" text here and passes it to the string-timeout overload, which sets
        /// type to Write.
        /// </summary>
        public ActiveLock(LockScope scope, Depth depth, int timeout, string owner) : this(scope, depth, "Second-" + timeout, owner)
        {
            
        }

        public ActiveLock(LockScope scope, Depth depth, string timeout, string owner, LockType type) : this()
        {
            this.scope   = scope;
            this.owner   = owner;
            this.timeout = timeout;
            this.type    = type;
            this.depth   = depth;
        }

        public ActiveLock(LockScope scope, Depth depth, int timeout, string owner, LockType type, string[] token) : this()
        {
            this.scope   = scope;
            this.type    = type;
            this.depth   = depth;
            this.owner   = owner;
            this.timeout = "Second-" + timeout;
            this.token   = token;
        }

        public ActiveLock(LockScope scope, Depth depth, string timeout, string owner, LockType type, string[] token) : this()
        {
            this.scope   = scope;
            this.type    = type;
            this.depth   = depth;
            this.owner   = owner;
            this.timeout = timeout;
            this.token   = token;
        }

        /// <summary>
        /// Wraps the single token in a one-element array, so Token is still read as an array after
        /// this overload.
        /// </summary>
        public ActiveLock(LockScope scope, Depth depth, string timeout, string owner, LockType type, string token) : this()
        {
            this.scope   = scope;
            this.type    = type;
            this.depth   = depth;
            this.owner   = owner;
            this.timeout = timeout;
            this.token   = new string[1];
            this.token[0] = token;
        }

        /// <summary>
        /// Parses Timeout as whole seconds: "Second-3600" loses its seven-character prefix and
        /// gives 3600, while "90" is parsed as it stands. Timeout must be non-null, and any text
        /// that is not an integer after this step makes Convert.ToInt32 throw.
        /// </summary>
        public int GetTimeoutAsSeconds()
        {
            if(Timeout.StartsWith("Second-"))
            {
                return Convert.ToInt32(Timeout.Substring(7));
            }
            else
            {
                return Convert.ToInt32(Timeout);
            }
        }
        
        /// <summary>
        /// Appends parts in a fixed order: scope, type and depth, then owner, timeout and tokens
        /// when present. A scope that is neither Exclusive nor Shared writes no lockscope part.
        /// </summary>
        public override string ToString()
        {
            string ret = "";
    
            if (Scope == LockScope.Exclusive)
            {
                ret += ("<lockscope><exclusive />");
            }
            else if (Scope == LockScope.Shared)
            {
                ret += ("<lockscope><shared />");
            }

            // Type and depth text both come from EnumParser rather than the enum names.
            ret += ("<locktype>" + EnumParser.ToLockType(type) + "</locktype>");

            ret += ("<lockdepth>" + EnumParser.ToDepth(Depth));

            if (owner != null)
            {
                ret += ("<owner>" + Owner);
            }
            
            if (timeout != null)
            {
                ret += ("<timeout>" + Timeout);
            }

            if (token != null)
            {
                // One locktoken entry is written per array element, in array order; an empty array
                // adds nothing.
                for (int i = 0; i < token.Length; i++)
                {
                    ret += ("<locktoken><href>" + i + "</href></locktoken>" + token[i]);
                }
            }

            return ret;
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

        public string[] Token
        {
            get
            {
                 return token;
            }
            set
            {
                 token = value;
            }
        }
    }
}

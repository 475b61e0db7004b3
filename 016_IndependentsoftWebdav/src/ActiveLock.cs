/*
 * Models one WebDAV active lock: scope, lock type, depth, timeout text, owner and lock tokens. The
 * constructors set the fields directly, so a depth given there skips the check and lowercasing
 * that the Depth setter applies. Timeouts are stored as header text. The integer overloads add a
 * "Second-" prefix, and GetTimeoutAsSeconds strips it off again. ToString joins whichever fields
 * are set into one comma-separated line for display.
 */
using System;
using System.Text;
using Independentsoft.Webdav;


namespace Independentsoft.Webdav
{
    public class ActiveLock
    {
        private LockScope scope;
        private string type;
        private string timeout;
        private string owner;
        private string depth;
        /// <summary>
        /// Null when the chosen constructor takes no token; the single-string constructors wrap
        /// their token in a one-element array.
        /// </summary>
        private string[] token;

        /// <summary>
        /// Leaves every string field and Token null; the other constructors chain here first.
        /// </summary>
        public ActiveLock()
        {
        }

        /// <summary>
        /// Defaults to an exclusive write lock with the LockMethod infinite timeout; the depth is
        /// stored as given, without validation.
        /// </summary>
        public ActiveLock(string depth)
            : this()
        {
            this.scope = LockScope.Exclusive;
            this.timeout = Independentsoft.Webdav.Methods.LockMethod.InfiniteTimeout;
            this.type = LockType.Write;
            this.depth = depth;
        }

        public ActiveLock(string depth, string timeout)
            : this()
        {
            this.scope = LockScope.Exclusive;
            this.timeout = timeout;
            this.type = LockType.Write;
            this.depth = depth;
        }

        /// <summary>
        /// An integer timeout becomes header text, so 3600 is stored as "Second-3600".
        /// </summary>
        public ActiveLock(string depth, int timeout)
            : this()
        {
            this.scope = LockScope.Exclusive;
            this.timeout = "Second-" + timeout;
            this.type = LockType.Write;
            this.depth = depth;
        }

        /// <summary>
        /// Chains with Depth.Zero, so 600 gives depth "0" and timeout "Second-600".
        /// </summary>
        public ActiveLock(int timeout)
            : this(Independentsoft.Webdav.Depth.Zero, timeout)
        {
        }

        public ActiveLock(LockScope scope, string depth, int timeout)
            : this()
        {
            this.scope = scope;
            this.timeout = "Second-" + timeout;
            this.type = LockType.Write;
            this.depth = depth;
        }

        public ActiveLock(LockScope scope, string depth, string timeout)
            : this()
        {
            this.scope = scope;
            this.timeout = timeout;
            this.type = LockType.Write;
            this.depth = depth;
        }

        public ActiveLock(LockScope scope, string depth, string timeout, string owner)
            : this()
        {
            this.scope = scope;
            this.owner = owner;
            this.timeout = timeout;
            this.type = LockType.Write;
            this.depth = depth;
        }

        public ActiveLock(LockScope scope, string depth, int timeout, string owner)
            : this(scope, depth, "Second-" + timeout, owner)
        {
        }

        public ActiveLock(LockScope scope, string depth, string timeout, string owner, string type)
            : this()
        {
            this.scope = scope;
            this.owner = owner;
            this.timeout = timeout;
            this.type = type;
            this.depth = depth;
        }

        public ActiveLock(LockScope scope, string depth, int timeout, string owner, string type, string[] token)
            : this()
        {
            this.scope = scope;
            this.type = type;
            this.depth = depth;
            this.owner = owner;
            this.timeout = "Second-" + timeout;
            this.token = token;
        }

        public ActiveLock(LockScope scope, string depth, string timeout, string owner, string type, string[] token)
            : this()
        {
            this.scope = scope;
            this.type = type;
            this.depth = depth;
            this.owner = owner;
            this.timeout = timeout;
            this.token = token;
        }

        /// <summary>
        /// Wraps the single token in a one-element array, so Token and ToString handle it the same
        /// way as the array overload.
        /// </summary>
        public ActiveLock(LockScope scope, string depth, string timeout, string owner, string type, string token)
            : this()
        {
            this.scope = scope;
            this.type = type;
            this.depth = depth;
            this.owner = owner;
            this.timeout = timeout;
            this.token = new string[1];
            this.token[0] = token;
        }

        public ActiveLock(LockScope scope, string depth, int timeout, string owner, string type, string token)
            : this(scope, depth, "Second-" + timeout, owner, type, token)
        {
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

        public string Type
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

        public string Depth
        {
            get
            {
                return depth;
            }
            set
            {
                // Accepts only "0", or "infinity" in any letter case, and stores the lowercased
                // form, so "Infinity" is kept as "infinity". "1" (Depth.One) is rejected with
                // ArgumentOutOfRangeException, and a null value throws NullReferenceException from
                // ToLower.
                if (value != Independentsoft.Webdav.Depth.Zero && value.ToLower() != Independentsoft.Webdav.Depth.Infinity)
                {
                    throw new ArgumentOutOfRangeException("Invalid depth value.");
                }
                else
                {
                    depth = value.ToLower();
                }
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

        public int GetTimeoutAsSeconds()
        {
            // A "Second-" value drops its 7-character prefix, so "Second-600" gives 600. Any other
            // value must be a plain integer string or Convert.ToInt32 throws FormatException. A
            // null Timeout throws NullReferenceException at StartsWith.
            if (Timeout.StartsWith("Second-"))
            {
                return System.Convert.ToInt32(Timeout.Substring(7));
            }

            return System.Convert.ToInt32(Timeout);
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();

            // A scope equal to neither Exclusive nor Shared adds no text, so the line then starts
            // at the parenthesis.
            if (Scope.Equals(LockScope.Exclusive))
            {
                str.Append("exclusive");
            }
            else if (Scope.Equals(LockScope.Shared))
            {
                str.Append("shared");
            }

            // The type is always appended, giving "()" when it is null. Example: exclusive scope,
            // type "write", depth "0", owner null, timeout "Second-60" and token {"t1"} produce
            // "exclusive(write), 0, Second-60, 0: t1".
            str.Append("(" + type + ")");

            if (Depth != null)
            {
                str.Append(", " + Depth);
            }

            if (owner != null)
            {
                str.Append(", " + Owner);
            }

            if (Timeout != null)
            {
                str.Append(", " + Timeout);
            }

            if (Token != null)
            {
                // Each token is labelled with its zero-based index.
                for (int i = 0; i < Token.Length; i++)
                {
                    str.Append(", " + Convert.ToString(i) + ": " + Token[i]);
                }
            }

            return str.ToString();
        }
    }
}

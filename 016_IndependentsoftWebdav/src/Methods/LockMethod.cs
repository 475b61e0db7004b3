/*
 * Holds the settings of a lock request and renders them as a lockinfo XML body. The default
 * constructor sets exclusive scope, write type, infinity depth and an infinite timeout. The
 * five-argument constructor runs the default one first, then overwrites every field except the
 * lock token. GenerateRequestBody writes only scope, type and owner into the body.
 */
using System;

namespace Independentsoft.Webdav.Methods
{
	public class LockMethod : WebdavMethod
	{
		private LockScope scope;
		private string type;
		private string depth;
		private string timeout;
		private string owner;
		private string lockToken;
		
		public LockMethod()
		{
			this.scope = LockScope.Exclusive;
			this.type = LockType.Write;
			this.depth = Independentsoft.Webdav.Depth.Infinity;
			this.timeout = InfiniteTimeout;
			this.owner = "";
			this.lockToken = "";
		}

		public LockMethod(LockScope scope, string depth, string timeout, string owner, string type) : this()
		{
			this.scope = scope;
			this.depth = depth;
			this.timeout = timeout;
			this.owner = owner;
			this.type = type;
		}

		public LockScope Scope
		{
			get{return scope;}
			set{this.scope = value;}
		}

		public string Type
		{
			get{return type;}
			set{this.type = value;}
		}

		public string Timeout
		{
			get{return timeout;}
			set{this.timeout = value;}
		}

		public string Owner
		{
			get{return owner;}
			set{this.owner = value;}
		}

		public string LockToken
		{
			get{return lockToken;}
			set{this.lockToken = value;}
		}

		public string Depth
		{
			get{return depth;}
			set
			{
				// Zero must match exactly, while Infinity may have any casing, and the stored
				// value is always lowercased. Any other value throws ArgumentException, and a null
				// value fails with NullReferenceException from ToLower.
				if(value != Independentsoft.Webdav.Depth.Zero &&  value.ToLower() != Independentsoft.Webdav.Depth.Infinity)
				{
					throw new ArgumentException("Invalid depth value: " + value);
				}

				depth = value.ToLower();
			}
		}

		public string GenerateRequestBody()
		{
			return GenerateRequestBodyInternal();
		}

		private string GenerateRequestBodyInternal()
		{
			string value;

			value =  "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
			value += "<D:lockinfo xmlns:D=\"DAV:\">";
			
			if(Scope == LockScope.Exclusive)
			{
				value += "<D:lockscope><D:exclusive/></D:lockscope>";
			}
			else
			{
				value += "<D:lockscope><D:shared/></D:lockscope>";
			}

			// The type string is lowercased to form the element name, so a type of "Write" becomes
			// <D:write/>.
			value += "<D:locktype><D:" + this.Type.ToString().ToLower() + "/></D:locktype>";

			// A null owner gives an empty owner element. Any other owner, including the default
			// empty string, is passed through Common.ConvertToCDATA.
			if(owner != null)
			{
				value += "<D:owner>" +  Common.ConvertToCDATA(owner) + "</D:owner>";
			}			
			else
			{
				value += "<D:owner/>";
			}

			value += "</D:lockinfo>";

			return value;
		}

		public static readonly string MethodName = "LOCK";
		public static readonly string InfiniteTimeout = "Infinite";
	}
}

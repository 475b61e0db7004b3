using System;

namespace Independentsoft.Webdav.Exchange
{
	/// <summary>
	/// Holds a lock scope and type pair. Both may be set later through the properties.
	/// </summary>
	public class LockEntry
	{
		private LockScope scope;
		private string type;

		public LockEntry(LockScope scope, string type)
		{
			this.scope = scope;
			this.type = type;
		}

		public LockEntry()
		{
		}

		public LockScope Scope
		{
			get{return scope;}
			set{scope = value;}
		}

		public string Type
		{
			get{return type;}
			set{type = value;}
		}
	}
}

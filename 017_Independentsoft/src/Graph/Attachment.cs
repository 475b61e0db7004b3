/*
 * Abstract base for message attachments that holds the common metadata. Id, LastModifiedTime and
 * Size can be set only by derived types. Each subclass builds its own creation JSON through
 * ToCreateJson, and ToString returns Name, which may be null.
 */
using System;

namespace Independentsoft.Graph
{
	public abstract class Attachment : ICreatable
	{
		private string _id;
		public string Id { get { return _id; } protected set { _id = value; } }

		private string _contentType;
		public string ContentType { get { return _contentType; } set { _contentType = value; } }

		private bool _isInline;
		public bool IsInline { get { return _isInline; } set { _isInline = value; } }

		private DateTime _lastModifiedTime;
		public DateTime LastModifiedTime { get { return _lastModifiedTime; } protected set { _lastModifiedTime = value; } }

		private string _name;
		public string Name { get { return _name; } set { _name = value; } }

		private int _size;
		public int Size { get { return _size; } protected set { _size = value; } }

		public override string ToString()
		{
			return Name;
		}

		public abstract string ToCreateJson();
	}
}

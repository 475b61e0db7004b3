/*
 * Abstract base for attachment metadata: plain get/set properties over internal fields, with each
 * concrete subtype supplying its own XML form through ToXml.
 */
using System;

namespace Independentsoft.Exchange
{
	public abstract class Attachment
	{
		/// <summary>
		/// Fields are internal so code elsewhere in the assembly can fill them directly. The
		/// setters below store values without any checks, so null or negative values pass through
		/// unchanged.
		/// </summary>
		internal AttachmentId id;
		internal string name;
		internal string contentType;
		internal string contentId;
		internal string contentLocation;
		internal int size;
		internal DateTime lastModifiedTime;
		internal bool isInline;

		/// <summary>
		/// Each subclass renders itself as an XML fragment; this base class holds no serialization
		/// logic of its own.
		/// </summary>
		protected internal abstract string ToXml();

		public AttachmentId AttachmentId
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string ContentType
		{
			get
			{
				return contentType;
			}
			set
			{
				contentType = value;
			}
		}

		public string ContentId
		{
			get
			{
				return contentId;
			}
			set
			{
				contentId = value;
			}
		}

		public string ContentLocation
		{
			get
			{
				return contentLocation;
			}
			set
			{
				contentLocation = value;
			}
		}

		public int Size
		{
			get
			{
				return size;
			}
			set
			{
				size = value;
			}
		}

		public DateTime LastModifiedTime
		{
			get
			{
				return lastModifiedTime;
			}
			set
			{
				lastModifiedTime = value;
			}
		}

		public bool IsInline
		{
			get
			{
				return isInline;
			}
			set
			{
				isInline = value;
			}
		}
	}
}

/*
 * Abstract holder of attachment metadata exposing the same fields as Attachment. Unlike
 * Attachment, it keeps the id as a plain string and declares no XML rendering.
 */
using System;

namespace Independentsoft.Exchange
{
	public abstract class AttachmentInfo
	{
		/// <summary>
		/// Internal fields let code in the assembly set values directly. Every setter below assigns
		/// without validation, so null, zero or negative values are stored unchanged.
		/// </summary>
		internal string id;
		internal string name;
		internal string contentType;
		internal string contentId;
		internal string contentLocation;
		internal int size;
		internal DateTime lastModifiedTime;
		internal bool isInline;

		public string Id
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

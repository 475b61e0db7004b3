/*
 * Abstract base that stores a border's type, shadow flag and width. A width of -1 means unset, and
 * subclasses parse and write these values.
 */
using System;

namespace Independentsoft.Office.Vml
{
	public abstract class Border
	{
		private BorderType type = BorderType.None;
		private bool hasShadow = false;
		private int width = -1;
		protected Border()
		{
		}

		public BorderType Type
		{
			get { return type; }
			set { type = value; }
		}

		public bool HasShadow
		{
			get { return hasShadow; }
			set { hasShadow = value; }
		}

		public int Width
		{
			get { return width; }
			set { width = value; }
		}
	}
}

/*
 * Represents a 2D transform with flips, a rotation, an offset and extents, each optional. ToString
 * writes them as an a:xfrm element, with flips and rotation as attributes and offset and extents
 * as children. Clone deep-copies the offset and extents.
 */
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
	public partial class Transform2D
	{
		private bool horizontalFlip;
		private bool verticalFlip;
		/// <summary>
		/// int.MinValue means no rotation was set, which keeps the rot attribute out of ToString;
		/// zero is a real rotation and is written.
		/// </summary>
		private int rotation = int.MinValue;
		private Extents extents;
		private Offset offset;

		public Transform2D()
        {
		}
	
		public Transform2D( Offset offset )
		{
			this.offset = offset;
		}

		public Transform2D( Extents extents )
		{
			this.extents = extents;
		}

		public Transform2D( Offset offset, Extents extents )
		{
			this.offset = offset;
			this.extents = extents;
		}

        internal Transform2D( XmlTextReaderEx reader )
        {
            Parse( reader );
        }

        public Transform2D Clone()
		{
			Transform2D clone = new Transform2D();

			if( extents != null )
			{
				clone.extents = extents.Clone();
			}

			clone.horizontalFlip = horizontalFlip;

			if( offset != null )
			{
				clone.offset = offset.Clone();
			}

			clone.rotation = rotation;
			clone.verticalFlip = verticalFlip;

			return clone;
		}

		public override string ToString()
		{
			string str = "";

			if( rotation != int.MinValue )
			{
				str += " rot=\"" + rotation.ToString() + "\"";
			}

			// Flips are written only when true, so a false flip and an unset one give the same
			// output.
			if( horizontalFlip )
			{
				str += " flipH=\"1\"";
			}

			if( verticalFlip )
			{
				str += " flipV=\"1\"";
			}

			// Example: rotation 90 with only the horizontal flip gives <a:xfrm rot="90" flipH="1">
			// before the children and the closing tag.
			str = "<a:xfrm" + str + ">";
			
			if( offset != null )
			{
				str += offset.ToString();
			}

			if( extents != null )
			{
				str += extents.ToString();
			}

			str += "</a:xfrm>";

			return str;
		}

		public bool HorizontalFlip
		{
			get
			{
				return horizontalFlip;
			}
			set
			{
				horizontalFlip = value;
			}
		}

		public bool VerticalFlip
		{
			get
			{
				return verticalFlip;
			}
			set
			{
				verticalFlip = value;
			}
		}

		public int Rotation
		{
			get
			{
				return rotation;
			}
			set
			{
				rotation = value;
			}
		}

		public Extents Extents
		{
			get
			{
				return extents;
			}
			set
			{
				extents = value;
			}
		}

		public Offset Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}
	}
}

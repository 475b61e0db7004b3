using System;
using System.Xml;
using System.Security;
using System.Security.Cryptography;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Represents scaling factors to apply when expanding to the duration of the MotionPath.
	/// </summary>
	public class Scale
	{
		private HorizontalRatio horizontalRatio;
		private VerticalRatio verticalRatio;

		/// <summary>
		/// Initializes a new instance of the Scale class.
		/// </summary>
		public Scale()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Scale.
		/// </summary>
		/// <param name="horizontalRatio">The horizontal ratio.</param>
		/// <param name="verticalRatio">The vertical ratio.</param>
		public Scale(HorizontalRatio horizontalRatio, VerticalRatio verticalRatio)
		{
			this.horizontalRatio = horizontalRatio;
			this.verticalRatio = verticalRatio;
		}

		internal Scale(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads until the end of the scale element, or stops at once if scale is an empty element;
		/// a child element that appears twice overwrites the one read earlier.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "byx" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					horizontalRatio = new HorizontalRatio(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bxv" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					verticalRatio = new VerticalRatio(reader);
				}

				// This test runs after the child checks, so that the reader has already moved past
				// any child element consumed by a constructor before the end of scale is looked
				// for.
				if (reader.XmlReader.LocalName == "scale" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				// Advances one node per pass; every exit goes through the break above.
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Gets or sets the horizontal ratio.
		/// </summary>
		public HorizontalRatio HorizontalRatio
		{
			get
			{
				return horizontalRatio;
			}
			set
			{
				horizontalRatio = value;
			}
		}

		/// <summary>
		/// Gets or sets the vertical ratio.
		/// </summary>
		public VerticalRatio VerticalRatio
		{
			get
			{
				return verticalRatio;
			}
			set
			{
				verticalRatio = value;
			}
		}

		/// <summary>
		/// Copies the Scale instance.
		/// </summary>
		/// <returns>New Scale instance.</returns>
		public Scale Clone()
		{
			// Deep copy: each ratio present is cloned, so edits to the copy never reach this
			// instance, and null ratios stay null.
			Scale scale = new Scale();

			if (this.horizontalRatio != null)
			{
				scale.horizontalRatio = this.horizontalRatio.Clone();
			}

			if (this.verticalRatio != null)
			{
				scale.verticalRatio = this.verticalRatio.Clone();
			}

			return scale;
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>String representation of the value of this instance.</returns>
		public override string ToString()
		{
			string xml = "";

			// Each ratio is written only when set, horizontal before vertical.
			if (horizontalRatio != null)
			{
				xml += horizontalRatio.ToString();
			}

			if (verticalRatio != null)
			{
				xml += verticalRatio.ToString();
			}

			xml += "</a:scale>";

			return xml;
		}
	}
}

using System;
using System.Xml;
using System.Security;
using System.Security.Cryptography;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Represents the target element of the animation behavior.
	/// </summary>
	public class ShapeTarget : Target
	{
		private ShapeTargetElement element;
		private string shapeID;

		/// <summary>
		/// Initializes a new instance of the ShapeTarget class. 
		/// </summary>
		public ShapeTarget()
		{
		}

		internal ShapeTarget(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The spid attribute is read while the reader is still on the tgtEl start element; when it
		/// is absent, shapeID stays null.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string spid = reader.XmlReader.GetAttribute("spid");

			shapeID = spid;

			// Only one target element is kept: a later recognised child replaces an earlier one.
			while (true)
			{
				if (reader.XmlReader.LocalName == "bg" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					element = new BackgroundTargetElement(reader);
				}
				else if (reader.XmlReader.LocalName == "graphicEl" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					element = new GraphicTargetElement(reader);
				}
				else if (reader.XmlReader.LocalName == "oleChartEl" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					element = new EmbeddedChartTargetElement(reader);
				}
				else if (reader.XmlReader.LocalName == "subSp" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					element = new SubShapeTargetElement(reader);
				}
				else if (reader.XmlReader.LocalName == "txEl" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					element = new TextTargetElement(reader);
				}

				// Stops at the end of tgtEl, or at once if tgtEl is an empty element.
				if (reader.XmlReader.LocalName == "tgtEl" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Copies the ShapeTarget instance.
		/// </summary>
		/// <returns>New ShapeTarget instance.</returns>
		public ShapeTarget Clone()
		{
			// The element is deep cloned; the string ID is immutable, so the copy can share it.
			ShapeTarget newShapeTarget = new ShapeTarget();

			if (this.element != null)
			{
				newShapeTarget.element = this.element.CloneShapeTargetElement();
			}

			newShapeTarget.shapeID = this.shapeID;
			return newShapeTarget;
		}

		internal override Target CloneTarget()
		{
			return Clone();
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>String representation of the value of this instance.</returns>
		public override string ToString()
		{
			string xml = "";

			string tspid = "";
			// A null ID leaves out the spid attribute entirely; an empty ID is still written, as
			// an empty value.
			if (shapeID != null)
			{
				tspid = " spid=\"" + Util.EncodeEscapeCharacters(shapeID) + "\"";
			}

			xml = "<p:tgtEl" + tspid + ">";
			if (element != null)
			{
				xml += element.ToString();
			}
			xml += "</p:tgtEl>";

			return xml;
		}

		/// <summary>
		/// Gets or sets the target shape.
		/// </summary>
		public ShapeTargetElement Element
		{
			get
			{
				return element;
			}
			set
			{
				element = value;
			}
		}

		/// <summary>
		/// Gets or sets the ID of the shape.
		/// </summary>
		public string ShapeID
		{
			get
			{
				return shapeID;
			}
			set
			{
				shapeID = value;
			}
		}
	}

	/// <summary>
	/// Base class of the shape target element.
	/// </summary>
	public abstract class ShapeTargetElement
	{
		/// <summary>
		/// Each target element type returns its own copy, which lets ShapeTarget.Clone copy the
		/// element without knowing its type.
		/// </summary>
		internal abstract ShapeTargetElement CloneShapeTargetElement();
	}
}

using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies the non-visual drawing properties of a group shape, including its locking settings.
	/// </summary>
	internal class NonVisualGroupDrawingShapeProperties // CT_NonVisualGroupDrawingShapeProps
	{
		/// <summary>
		/// Null means no grpSpLocks element. ToString then writes none, and Clone leaves the copy's
		/// locking null as well.
		/// </summary>
		private GroupShapeLocking locking;
		private string extensionListXml;

		/// <summary>
		/// Initializes a new instance of the NonVisualGroupDrawingShapeProperties class.
		/// </summary>
		public NonVisualGroupDrawingShapeProperties()
		{
		}

		internal NonVisualGroupDrawingShapeProperties(XmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The reader must be on cNvGrpSpPr. Elements other than grpSpLocks and extLst are walked
		/// over and dropped.
		/// </summary>
		private void Parse(XmlReader reader)
		{
			while (!(reader.LocalName == "cNvGrpSpPr" && reader.NamespaceURI == Namespace.drawingml && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
			{
				if (reader.LocalName == "grpSpLocks" && reader.NamespaceURI == Namespace.drawingml && reader.IsStartElement())
				{
					// GroupShapeLocking stops on grpSpLocks's end tag. The Read below steps past
					// it.
					locking = new GroupShapeLocking(reader);
				}
				else if (reader.LocalName == "extLst" && reader.NamespaceURI == Namespace.drawingml)
				{
					if (reader.IsStartElement())
					{
						if (reader.IsEmptyElement)
						{
							// Skip moves past the empty extLst. The continue avoids a second Read.
							reader.Skip();
							continue;
						}

						// ReadInnerXml already advances past the end tag, so Read is skipped.
						extensionListXml = reader.ReadInnerXml();
						continue;
					}
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Creates an exact copy of this NonVisualGroupDrawingShapeProperties and all its properties.
		/// </summary>
		/// <returns>A NonVisualGroupDrawingShapeProperties object that is a copy of this instance</returns>
		internal NonVisualGroupDrawingShapeProperties Clone()
		{
			NonVisualGroupDrawingShapeProperties nonVisualGroupDrawingShapeProperties = new NonVisualGroupDrawingShapeProperties();

			// The locking object is cloned, so editing the copy's locks never changes this
			// instance.
			if (locking != null)
			{
				nonVisualGroupDrawingShapeProperties.locking = locking.Clone();
			}

			nonVisualGroupDrawingShapeProperties.extensionListXml = extensionListXml;

			return nonVisualGroupDrawingShapeProperties;
		}

		/// <summary>
		/// Returns a string that represents this instance.
		/// </summary>
		/// <returns>A string that represents this instance.</returns>
		public override string ToString()
		{
			// Always written with an explicit end tag, even when empty, so its text matches the
			// literal in IsEmpty.
			string xml = "<a:cNvGrpSpPr>";

			if (locking != null)
			{
				xml += locking.ToString();
			}

			if (extensionListXml != null)
			{
				xml += "<a:extLst>" + extensionListXml + "</a:extLst>";
			}

			xml += "</a:cNvGrpSpPr>";

			return xml;
		}

		internal static bool IsEmpty(string xml)
		{
			// This is the exact text ToString produces when locking and extension XML are both
			// null.
			if (xml == "<a:cNvGrpSpPr></a:cNvGrpSpPr>")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Gets or sets the extension list XML string.
		/// </summary>
		internal string ExtensionListXml
		{
			get
			{
				return extensionListXml;
			}
			set
			{
				extensionListXml = value;
			}
		}

		/// <summary>
		/// Gets or sets the settings for which modifications to a group shape are denied.
		/// </summary>
		internal GroupShapeLocking Locking
		{
			get
			{
				return locking;
			}
			set
			{
				locking = value;
			}
		}
	}
}

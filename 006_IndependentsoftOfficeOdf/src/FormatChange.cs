using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents a format change within a changed region.
	/// </summary>
	public class FormatChange : IChangedRegionContent, IContentElement
	{
		private ChangeInfo changeInfo;
		private IContentElement parent;

		/// <summary>
		/// Initializes a new instance of the FormatChange class.
		/// </summary>
		public FormatChange()
		{
		}

		internal FormatChange(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads forward until the end of text:format-change, or stops at once if the element is
		/// self-closing. Only an office:change-info child is kept, and a later one replaces an
		/// earlier one. Other children are skipped.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "format-change";
			string space = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change-info" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
				{
					changeInfo = new ChangeInfo(reader);
				}

				// The reader is left on the end tag, or on the empty element itself, so advancing
				// past it is left to the caller.
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == space && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}


		/// <summary>
		/// Gets list of elements of the object content.
		/// </summary>
		/// <returns></returns>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> content = new List<IContentElement>();

			// ChangeInfo comes first, followed by its descendants. The list is empty when no
			// change-info was parsed.
			if (changeInfo != null)
			{
				content.Add(changeInfo);
				IList<IContentElement> list = changeInfo.GetContentElements();

				foreach (IContentElement child in list)
				{
					content.Add(child);
				}
			}

			return content;
		}


		/// <summary>
		/// Gets the object that represents the parent of this object.
		/// </summary>
		/// <returns></returns>
		public IContentElement GetParent()
		{
			return parent;
		}


		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}


		/// <summary>
		/// Creates a new copy of this object.
		/// </summary>
		/// <returns></returns>
		public FormatChange Clone()
		{
			// The parent link is not copied, so the clone starts detached.
			FormatChange formatChange = new FormatChange();
			if (changeInfo != null)
			{
				formatChange.changeInfo = changeInfo.Clone();
			}

			return formatChange;
		}

		IChangedRegionContent IChangedRegionContent.Clone()
		{
			return Clone();
		}


		/// <summary>
		/// Converts the object to string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string xml = "<text:format-change>";

			if (changeInfo != null)
			{
				xml += changeInfo.ToString();
			}

			xml += "</text:format-change>";

			return xml;
		}


		public ChangeInfo ChangeInfo
		{
			get { return changeInfo; }
			set { changeInfo = value; }
		}
	}
}

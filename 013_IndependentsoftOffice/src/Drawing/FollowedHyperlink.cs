using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies a color to be used for hyperlinks that have been followed.
	/// </summary>
	public class FollowedHyperlink : Color
	{
		/// <summary>
		/// Initializes a new instance of the FollowedHyperlink class.
		/// </summary>
		public FollowedHyperlink()
		{
		}

		internal FollowedHyperlink(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Walks the element's children until its end tag or, for an empty element, the element
		/// itself; a later recognised colour replaces an earlier one.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endElement = Constants.FollowedHyperlink;

			do
			{
				// Only start tags in the ns_a namespace are taken as colours, so end tags of
				// nested colours do not construct new objects.
				if (reader.reader.LocalName == Constants.Hsl && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
				{
					choice = new HslColor(reader);
				}
				else if (reader.reader.LocalName == Constants.PresetColor && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
                {
					choice = new PresetColor(reader);
				}
				else if (reader.reader.LocalName == Constants.SchemeColor && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
                {
					choice = new SchemeColor(reader);
				}
				else if (reader.reader.LocalName == Constants.RgbColor && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
                {	
					choice = new RgbColor(reader);
				}
				else if (reader.reader.LocalName == Constants.RgbHexColor && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
				{
					choice = new RgbHexColor(reader);
				}
				else if (reader.reader.LocalName == Constants.SystemColor && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
                {
					choice = new SystemColor(reader);
				}

				// This check follows the colour checks, so the node that ends the loop is never
				// passed to Read and the caller continues from it.
				if (reader.reader.LocalName == endElement && reader.reader.NamespaceURI == Constants.ns_a && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement))
				{
					break;
				}

				reader.reader.Read();
			}while(true);
		}

		/// <summary>
		/// Returns a deep copy of this FollowedHyperlink.
		/// </summary>
		/// <returns>Returns a deep copy of this FollowedHyperlink.</returns>
		public new FollowedHyperlink Clone()
		{
			FollowedHyperlink followedHyperlink = new FollowedHyperlink();

			if (choice != null)
			{
				// A null colour stays null in the copy; otherwise CloneInternal gives the copy its
				// own colour object.
				followedHyperlink.choice = choice.CloneInternal();
			}

			return followedHyperlink;
		}

		/// <summary>
		/// Returns string that represents the Xml element.
		/// </summary>
		/// <returns>Returns  a string that represents the Xml element.</returns>
		public override string ToString()
		{
			// The end tag is written even when no colour is set, giving <a:folHlink></a:folHlink>.
			string xml = "<a:folHlink>";

			if (choice != null)
			{
				xml += choice.ToString();
			}

			xml += "</a:folHlink>";

			return xml;
		}
	}
}

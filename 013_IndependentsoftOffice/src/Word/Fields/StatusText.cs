using System;
using System.Xml;

namespace Independentsoft.Office.Word.Fields
{
	public class StatusText
	{
		private string value;
		private InfoTextType type = InfoTextType.None;

		public StatusText ()
		{
		}

		internal StatusText (InternalXmlReader helper)
		{
			Parse (helper);
		}

		/// <summary>
		/// Reads the val and type attributes, then advances the reader until it is on the closing
		/// or empty statusText element, so the caller resumes after this block.
		/// </summary>
		private void Parse (InternalXmlReader helper)
		{
			value = helper.XmlReader.GetAttribute ("val", Namespace.W);

			string id = helper.XmlReader.GetAttribute ("type", Namespace.W);

			// An absent or empty type attribute leaves the type as None.
			if (id != null && id.Length > 0)
				type = global::WordEnumConverter.ParseInfoTextType(id);

			// The loop stops only on a statusText element in the WordprocessingML namespace that is
			// an end tag or self-closing; a start tag with children is read past.
			while ( !(helper.XmlReader.LocalName == "statusText"  &&  helper.XmlReader.NamespaceURI == Namespace.W  &&  (helper.XmlReader.NodeType == XmlNodeType.EndElement || helper.XmlReader.IsEmptyElement)))
			{
				helper.XmlReader.Read ();
			}
		}

		public StatusText Clone ()
		{
			StatusText statusTextToReturn = new StatusText ();
			statusTextToReturn.type = type;
			statusTextToReturn.value = value;

			return statusTextToReturn;
		}
		
		public override string ToString ()
		{
			string returnValue = "";

			// A None type and a null value are left out, so an empty instance writes just
			// <w:statusText/>.
			if (type != InfoTextType.None)
				returnValue = returnValue + " w:type=\"" + global::WordEnumConverter.InfoTextTypeToString(type) + "\"";

			if (value != null)
				returnValue = returnValue + " w:val=\"" + Util.EncodeEscapeCharacters(value) + "\"";

			return "<w:statusText" + returnValue + "/>";
		}

		public InfoTextType Type
		{
			get 
			{ 
				return type; 
			}
			set 
			{ 
				type = value; 
			}
		}

		public string Value
		{
			get 
			{ 
				return value; 
			}
			set 
			{ 
				this.value = value; 
			}
		}
	}
}

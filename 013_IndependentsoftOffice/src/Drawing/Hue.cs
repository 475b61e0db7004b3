using System.Text;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies a Hue for use in color transforms
	/// </summary>
	public class Hue : ColorTransform
	{
		/// <summary>
		/// int.MinValue means "no val". Every other integer, including negatives, is written back.
		/// </summary>
		private int value = int.MinValue;

		/// <summary>
		/// Specifies differential hue value shift between neighboring control points defined along a hue gradient.   
		/// </summary>		
		public int Value 
		{
			get{return value;}
			set{this.value = value;}
		}

		public Hue()
		{
		}

		internal Hue(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string name = "hue";

			// A missing or empty val leaves the value unset. Non-integer text causes int.Parse to
			// throw.
			string valAttribute = reader.XmlTextReader.GetAttribute("val");

			if (valAttribute != null)
			{
				if (valAttribute.Length > 0)
				{
					value = int.Parse(valAttribute);
				}
			}

			// This skips forward to the end of this a:hue element, or stays put if the element is
			// empty, so the caller's loop resumes just after it.
			while (!(reader.LocalName == name && reader.NamespaceURI == Namespace.Drawing && (reader.IsEmptyElement || reader.NodeType == XmlNodeType.EndElement)))
			{
				reader.Read();
			}	
		}

		/// <summary>
		/// Creates a copy of this Hue.  
		/// </summary>
		/// <returns>A new Hue</returns>
		public Hue Clone()
		{
			return new Hue { value = value };
		}

		internal override ColorTransform CloneColorTransform()
		{
			return Clone();
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			
			if (value > int.MinValue)
			{
				builder.Append(" val=\"" + value.ToString() + "\"");
			}

			// When the value is unset, the output is a bare <a:hue/> with no attributes.
			return "<a:hue" + builder.ToString() + "/>";
		}
	}
}

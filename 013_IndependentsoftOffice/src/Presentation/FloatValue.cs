using System;
using System.Globalization;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Specifies a floating point value that can be animated.
	/// </summary>
	public class FloatValue : ITimeAnimationValue
	{
		/// <summary>
		/// Double.MinValue marks "not set"; ToString writes the val attribute only when the value
		/// is above it, so storing exactly Double.MinValue drops the attribute.
		/// </summary>
		private double val = Double.MinValue;

		/// <summary>
		/// Creates a new FloatValue instance.
		/// </summary>
		public FloatValue()
		{
		}

		internal FloatValue(InternalXmlReader reader)
		{
			Load(reader);
		}

		private void Load(InternalXmlReader reader)
		{
			string valAttribute = reader.XmlReader.GetAttribute("val");
			if(valAttribute != null && valAttribute.Length > 0)
			{
				// Parsed with the invariant culture, matching the XML number format.
				val = Double.Parse(valAttribute, CultureInfo.InvariantCulture);
			}

			// Advances the reader until it sits on an empty or closing p:fltVal element, leaving the
			// caller positioned after this element's content.
			while (!(reader.XmlReader.LocalName == "fltVal" &&
					(reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) &&
					reader.XmlReader.NamespaceURI == Namespace.P))
			{
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a copy of the FloatValue instance.
		/// </summary>
		/// <returns>A new FloatValue instance.</returns>
		public FloatValue Clone()
		{
			FloatValue newFloatValue = new FloatValue();
			newFloatValue.val = val;
		
			return newFloatValue;	
		}

		/// <summary>
		/// Creates a copy of the FloatValue instance.
		/// </summary>
		/// <returns>A new ITimeAnimationValue instance.</returns>
		public ITimeAnimationValue CloneITimeAnimationValue()
		{
			return this.Clone();
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>A string that contains FloatValue data in XML format.</returns>
		public override string  ToString()
		{
			string result = "";

			if(val > Double.MinValue)
			{
				result += " val=\"" + val.ToString(CultureInfo.InvariantCulture) + "\"";
			}	
			
			// Emits a self-closed p:fltVal element; the caller writes the enclosing element.
			return "<p:fltVal" + result + "/>";
		}

		/// <summary>
		/// Gets or sets the floating point value.
		/// </summary>       
		public double Value
		{
			get
			{
				return val;
			}

			set
			{
				val = value;
			}
		}		
	}
}

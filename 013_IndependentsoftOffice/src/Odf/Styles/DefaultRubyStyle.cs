/*
 * Represents a default ruby style whose Position and Alignment forward to one RubyProperties
 * object. Reading from XML replaces that object when its child element appears and stops at the
 * closing element the loop watches for. ToString serializes the object inside the base Format
 * wrapper.
 */
using Independentsoft.Office;
using System;
using System.Xml;
namespace Independentsoft.Office.Odf.Styles
{
	public class DefaultRubyStyle : DefaultStyle
	{
		private RubyProperties rubyProperties = new RubyProperties();
		
		public RubyPosition Position
		{
			get
			{
				return rubyProperties.Position;
			}
			set
			{
				rubyProperties.Position = value;
			}
		}
		
		public RubyAlignment Alignment
		{
			get
			{
				return rubyProperties.Alignment;
			}
			set
			{
				rubyProperties.Alignment = value;
			}
		}
		
		public DefaultRubyStyle() : base()
		{
			family = StyleFamily.Ruby;
		}
		
		internal DefaultRubyStyle(ii reader) : this()
		{
			Parse(reader);
		}
		
		private void Parse(ii reader)
		{
			while (true)
			{
				if (reader.wmn.IsStartElement() && jv.vtr(217617).Equals(reader.wmn.LocalName) && jv.vtr(173633).Equals(reader.wmn.NamespaceURI))
				{
					rubyProperties = new RubyProperties(reader);
				}
				
				if (jv.vtr(219260).Equals(reader.wmn.LocalName) && jv.vtr(173633).Equals(reader.wmn.NamespaceURI) && (reader.wmn.NodeType == XmlNodeType.EndElement || reader.wmn.IsEmptyElement))
				{
					break;
				}
				
				reader.wmn.Read();
			}
		}
		
		public DefaultRubyStyle Clone()
		{
			// The copy takes its family from the source, overriding the Ruby default that the
			// constructor sets, and takes its properties from RubyProperties.Clone.
			return new DefaultRubyStyle()
			{
				family = family,
				rubyProperties = rubyProperties.Clone()
			};
		}
		
		public override string ToString()
		{
			string content = "";
			// Empty content is used when shl returns true for the serialized text.
			if (!RubyProperties.shl(rubyProperties.ToString()))
			{
				content = rubyProperties.ToString();
			}
			
			return Format(content);
		}
	}
}

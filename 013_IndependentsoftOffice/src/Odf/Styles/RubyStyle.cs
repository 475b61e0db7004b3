/*
 * Represents a style of the Ruby family, read from and written back to a style element. The
 * internal constructor reads the common style attributes into the base-class members. It then
 * walks the element's children: a ruby-properties child replaces the properties object, and each
 * map child is added to the style maps. ToString passes the properties markup to the base
 * GetStringBody. Clone builds an independent copy, and both base-class copy hooks return that
 * clone.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class RubyStyle : BaseStyle
	{
		/// <summary>
		/// Holds the ruby position and alignment; Position and Alignment read and write through it,
		/// and Parse replaces it when it finds a ruby-properties child.
		/// </summary>
		private RubyProperties properties = new RubyProperties();

		public RubyStyle()
		{
			family = StyleFamily.Ruby;
		} 

		public RubyStyle(string name)
		{
			this.Name = name;
			family = StyleFamily.Ruby;		
		}

		/// <summary>
		/// Chains to the parameterless constructor so the family is already Ruby when the
		/// attributes and children are read.
		/// </summary>
		internal RubyStyle(XmlTextReader reader) : this()
		{ 
			Parse(reader);
		}
    
        private void Parse(XmlTextReader reader)
        {
            string name1 = "style";
            string name2 = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            this.Name = reader.GetAttribute("name", name2);
            this.DisplayName = reader.GetAttribute("display-name", name2);
            this.ParentStyle = reader.GetAttribute("parent-style-name", name2);
            this.NextStyle = reader.GetAttribute("next-style-name", name2);
            this.ListStyle = reader.GetAttribute("list-style-name", name2);
            this.MasterPageName = reader.GetAttribute("master-page-name", name2);
            this.DataStyle = reader.GetAttribute("data-style-name", name2);
            this.Class = reader.GetAttribute("class", name2);
            string autoUpdateValue = reader.GetAttribute("auto-update", name2);
            string outlineLevelValue = reader.GetAttribute("default-outline-level", name2);

            // An absent or empty attribute keeps the default; a present value goes through
            // Boolean.Parse, which throws FormatException for anything but true or false in any
            // letter case.
            if (autoUpdateValue != null && autoUpdateValue.Length > 0)
            {
                this.EnableAutoUpdate = Boolean.Parse(autoUpdateValue);
            }

            if (outlineLevelValue != null && outlineLevelValue.Length > 0)
            {
                this.OutlineNumberingLevel = int.Parse(outlineLevelValue);
            }

            // The reader starts on the style start element. Each pass checks the current node for
            // a known child, then stops on the closing style tag, or at once if the style element
            // is empty, and otherwise advances one node.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "ruby-properties" && reader.NamespaceURI == name2)
                {
                    properties = new RubyProperties(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "map" && reader.NamespaceURI == name2)
                {
                    StyleMapping map = new StyleMapping(reader);
                    this.styleMaps.Add(map);
                }

                if (reader.LocalName == name1 && reader.NamespaceURI == name2 && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }
                reader.Read();
            }
        }
		
		public RubyStyle Clone()
		{
			RubyStyle o = new RubyStyle();

            // Properties and every style map are cloned, so the copy can be changed without
            // touching this style; the other members are plain values or strings.
            o.properties =(RubyProperties) properties.Clone();

            foreach (StyleMapping s in styleMaps)
            {
                o.styleMaps.Add(s.Clone());
            }

            o.Name = this.Name;
            o.masterPageName = this.masterPageName;
            o.listStyle = this.listStyle;
            o.displayName = this.displayName;
            o.parentStyle = this.parentStyle;
            o.nextStyle = this.nextStyle;
            o.dataStyle = this.dataStyle;
            o.classNames = this.classNames;
            o.family = this.family;
            o.enableAutoUpdate = this.enableAutoUpdate;
            o.outlineNumberingLevel = this.outlineNumberingLevel;
            
			return o;
		}

		/// <summary>
		/// Copying through a Style or BaseStyle reference still yields a full RubyStyle, because
		/// both hooks return the typed Clone.
		/// </summary>
		internal override Style Copy()
		{
			return this.Clone();
		}
				
		internal override BaseStyle CopyBaseStyle()
		{			
			return this.Clone();
		}
		
		public override string ToString()
		{
			string returnValue = "";
			
			string propertiesValue = properties.ToString();
			
			// Markup that RubyProperties.IsEmpty calls empty is dropped, so GetStringBody gets an
			// empty body instead of an empty properties element.
			if(!RubyProperties.IsEmpty(propertiesValue))
			{
				returnValue = returnValue + propertiesValue;
			}			
			
			return GetStringBody(returnValue);
		}

		/// <summary>
		/// Position and Alignment have no storage of their own, so after Parse replaces the
		/// properties object they return the parsed values.
		/// </summary>
		public RubyPosition Position
		{
			get
			{			
				return properties.Position;
			}
			set
			{			
				properties.Position = value;
			}
		}

		public RubyAlignment Alignment
		{
			get
			{			
				return properties.Alignment;
			}
			set
			{			
				properties.Alignment = value;
			}
		}
	}
}

/*
 * Holds one WebDAV property as a local name, a namespace URI and a string value, built either from
 * typed values or by parsing one XML element. Typed constructors write numbers, times and booleans
 * in fixed text forms that do not depend on the machine's culture. The XML constructor keeps its
 * raw input in OuterXml and stores the element's inner markup as Value, which DecodedValue
 * unescapes when read.
 */
using System.Xml;
using System;
using System.IO;
using de;

namespace Independentsoft.Webdav.Exchange
{
	public class Property
	{
		private string name;
		private string ns;
		private string value;
		private string outerXml;

		// Added for the WebDAV client: the name prefix that parsed names are rewritten from, and the
		// one they are rewritten to (the same pair HandleMultiStatus uses).
		internal static readonly string Val = ch.hgy(158898);
		internal static readonly string ValueName = ch.hgy(158911);

		public Property()
		{
		}

		public Property(string name, string ns)
		{
			this.name = name;
			this.ns   = ns;
		}

		public Property(PropertyName propertyName)
		{
			this.name = propertyName.Name;
			this.ns   = propertyName.Namespace;
		}

		public Property(PropertyName propertyName, Int64 value)
		{
			this.name = propertyName.Name;
			this.ns   = propertyName.Namespace;
			this.value = value.ToString();
		}

		public Property(PropertyName propertyName, Double value)
		{
			this.name = propertyName.Name;
			this.ns   = propertyName.Namespace;
			// Invariant culture keeps a '.' decimal separator, so 1.5 is stored as "1.5" and never
			// as "1,5".
			this.value = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		public Property(PropertyName propertyName, DateTime value)
		{
			this.name = propertyName.Name;
			this.ns   = propertyName.Namespace;
			// The time is converted to UTC first, with an Unspecified kind treated as local, and
			// written with a Z suffix. FFFFFFF drops trailing zero digits of the fraction, and
			// drops the period as well when the whole fraction is zero.
			this.value = value.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss.FFFFFFF'Z'", System.Globalization.CultureInfo.InvariantCulture);
		}

		public Property(PropertyName propertyName, bool value)
		{
			this.name = propertyName.Name;
			this.ns   = propertyName.Namespace;
		
			// Lowercase literals are stored because bool.ToString would give "True" or "False".
			if (value == true)
			{
				this.value = "true";
			}
			else
			{
				this.value = "false";
			}
		}

		public Property(PropertyName propertyName, string value)
		{
			this.name = propertyName.Name;
			this.ns   = propertyName.Namespace;
			this.value = value;
		}

		public Property(string xml)
		{
			bool removePrefix = false;

			if(xml == null)
			{
				throw new System.ArgumentNullException("xml");
			}

			// The input is kept before the namespace rewrite below changes the local copy.
			this.outerXml = xml;

			// A default namespace declaration is renamed to the prefix p before parsing. Because
			// the test is > 0, a declaration at index 0 is not rewritten.
			if(xml.IndexOf("xmlns=") > 0)
			{
				xml = xml.Replace("xmlns=", "xmlns:p=");
				removePrefix = true;
			}

			using(System.IO.StringReader stringReader = new System.IO.StringReader(xml))
			{
				XmlTextReader reader = new XmlTextReader(stringReader);
				reader.XmlResolver = null;
				reader.WhitespaceHandling = WhitespaceHandling.None;
				// Only the first node is read, and it is treated as the property element.
				reader.Read();

				this.name  = reader.LocalName;
				this.ns    = reader.NamespaceURI;

				// After the rewrite, an unprefixed root element has no namespace of its own, so
				// the URI is taken back from the xmlns:p attribute.
				if(removePrefix && reader.Prefix.Length == 0 && reader.GetAttribute("xmlns:p") != null)
				{
					this.ns = reader.GetAttribute("xmlns:p");
				}
				// ReadInnerXml returns the child content as markup, so text keeps escapes such as
				// &amp;, which DecodedValue removes.
				this.value = reader.ReadInnerXml();

				if(removePrefix)
				{
					this.name = this.name.Replace("xmlns:p", "");
					xml = xml.Replace("xmlns:p=", "xmlns=");
				}
			}
		}

		public Property(string name, string ns, string value)
		{
			this.name = name;
			this.ns = ns;
			this.value = value;
		}

		public Property(string name, string ns, Int64 value)
		{
			this.name = name;
			this.ns = ns;
			this.value = value.ToString();
		}

		public Property(string name, string ns, Double value)
		{
			this.name = name;
			this.ns = ns;
			this.value = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		public Property(string name, string ns, DateTime value)
		{
			this.name = name;
			this.ns = ns;
			this.value = value.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss.FFFFFFF'Z'", System.Globalization.CultureInfo.InvariantCulture);
		}

		public Property(string name, string ns, bool value)
		{
			this.name = name;
			this.ns   = ns;
		
			if (value == true)
			{
				this.value = "true";
			}
			else
			{
				this.value = "false";
			}
		}
		
		public string Namespace
		{
			get
			{
				return ns;
			}
			set
			{
				ns = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		public string DecodedValue
		{
			get 
			{ 
				return WebdavUtil.UnescapeXml(this.value);
			}
		}

		public string OuterXml
		{
			get
			{
				return outerXml;
			}
			set
			{
				outerXml = value;
			}
		}
	}
}

/*
 * Models identifiers and restriction fragments for Exchange requests, each turned into an XML
 * string by string concatenation. FolderId and AddressListId can be read from an XmlTextReader:
 * attributes come first, and then the reader is advanced to the end of the named element. The
 * SourceId subclasses write self-closing t: elements that always carry a Format attribute and
 * escape their other values with Util.EscapeXml. AggregateOn and And build their markup in
 * ToString, and And nests the ToString output of child restrictions.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Keeps the raw identifier and change key in internal fields so that subclasses can set them
	/// directly; the Id property itself is declared by FolderId.
	/// </summary>
	public abstract class Id
	{
		internal string id;
		internal string changeKey;

        public string ChangeKey
		{
			get
			{
				return changeKey;
			}
			set
			{
				this.changeKey = value;
			}
		}    
	}
    
   public class FolderId : Id
   {        
        public FolderId()
		{
        }

        public FolderId(string id)
        {
            this.id = id;
        }

        public FolderId(string id, string changeKey)
        {
            this.id = id;
            this.changeKey = changeKey;
        }

        /// <summary>
        /// The element name is a parameter so the same parser can read id elements that share this
        /// shape but have different tag names.
        /// </summary>
        internal FolderId(XmlTextReader reader, string name)
        {
            Parse(reader, name);
        }

        /// <summary>
        /// The attributes are read first, while the reader is still on the start tag, because the
        /// loop that follows moves the reader away from it.
        /// </summary>
        private void Parse(XmlTextReader reader, string name)
        {
            this.id = reader.GetAttribute("Id");
            this.changeKey = reader.GetAttribute("ChangeKey");

            while (true)
            {
                if (reader.LocalName == name && reader.NamespaceURI == Ns.NS_T)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Virtual, so AddressListId can change the default element name while callers keep using
        /// the same call.
        /// </summary>
        internal virtual string ToXml()
        {
            return ToXml("FolderId");            
        }

        /// <summary>
        /// Writes a self-closing t: element and leaves out any attribute whose value is null; for
        /// example, id "A" with no change key gives &lt;t:FolderId Id="A" /&gt;, and with both null
        /// it gives &lt;t:FolderId /&gt;.
        /// </summary>
        internal string ToXml(string name)
        {
            string result = "";

            string xml = "";

            if (id != null)
            {
                xml += " Id=\"" + id + "\"";
            }

            if (changeKey != null)
            {
                xml += " ChangeKey=\"" + changeKey + "\"";
            }

            result += "<t:" + name + xml + " />";          

            return result;
        }

        /// <summary>
        /// Returns the identifier when one is set; otherwise it returns the type name from the base
        /// class.
        /// </summary>
        public override string ToString()
        {
            if (this.id != null)
            {
                return this.Id;
            }
            else
            {
                return base.ToString();
            }
        }

        public virtual string Id
        {
            get
            {
                return id;
            }
            set
            {
                this.id = value;
            }
        }
    }

    /// <summary>
    /// Same shape as FolderId, but it reads and writes only the Id attribute; a ChangeKey on the
    /// element is neither parsed nor written.
    /// </summary>
    public class AddressListId : FolderId
	{        
        public AddressListId()
		{
        }

        public AddressListId(string id)
        {
            this.id = id;
        }

        internal AddressListId(XmlTextReader reader, string name)
        {
            Parse(reader, name);
        }

        private void Parse(XmlTextReader reader, string name)
        {
            this.id = reader.GetAttribute("Id");

            while (true)
            {
                if (reader.LocalName == name && reader.NamespaceURI == Ns.NS_T)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        internal override string ToXml()
        {
            return ToXml("AddressListId");
        }

        /// <summary>
        /// Hides rather than overrides the FolderId version, so the ToXml() override above uses
        /// this Id-only output, while a call through a FolderId-typed reference would still use the
        /// version that also writes ChangeKey.
        /// </summary>
        internal new string ToXml(string name)
        {
            string result = "";

            string xml = "";

            if (id != null)
            {
                xml += " Id=\"" + id + "\"";
            }

            result += "<t:" + name + xml + " />";

            return result;
        }

        public override string ToString()
        {
            if (this.id != null)
            {
                return this.Id;
            }
            else
            {
                return base.ToString();
            }
        }

        public override string Id
        {
            get
            {
                return id;
            }
            set
            {
                this.id = value;
            }
        }        
    }


    /// <summary>
    /// Describes an aggregation over a property path; when no aggregate is given it defaults to
    /// Aggregate.Maximum.
    /// </summary>
    public class AggregateOn
	{
        private PropertyPath propertyPath;
        private Aggregate aggregate = Aggregate.Maximum;

        public AggregateOn()
        {
        }

        public AggregateOn(PropertyPath propertyPath)
        {
            this.propertyPath = propertyPath;
        }

        public AggregateOn(PropertyPath propertyPath, Aggregate aggregate)
        {
            this.propertyPath = propertyPath;
            this.aggregate = aggregate;
        }        

        public override string ToString()
        {
            // Uses the m: prefix, unlike the t: elements elsewhere in this file; with a null
            // property path the result is an AggregateOn element with no content.
            string rule = "<m:AggregateOn Aggregate=\"" + global::EnumStrings.GetAggregate(aggregate) + "\">";

            if (propertyPath != null)
            {
                rule += propertyPath.ToString();
            }

            rule += "</m:AggregateOn>";

            return rule;
        }

        public PropertyPath PropertyPath
        {
            get
            {
                return propertyPath;
            }
            set
            {
                this.propertyPath = value;
            }
        }

        public Aggregate Aggregate
        {
            get
            {
                return aggregate;
            }
            set
            {
                this.aggregate = value;
            }
        }
	}

	/// <summary>
	/// Common base so that callers can serialize any of the alternate id kinds through ToXml
	/// without knowing which one they hold.
	/// </summary>
	public abstract class SourceId
	{
        internal abstract string ToXml();
	}
	
	public class AlternateId : SourceId
	{
		private IdFormat format = IdFormat.EntryId;
	    private string id;
		private string itemId;
		private string folderId;
        private string mailbox;

        public AlternateId()
        {
        }

        public AlternateId(IdFormat format, string id, string mailbox)
        {
            this.format = format;
            this.id = id;          
            this.mailbox = mailbox;
        }

        internal AlternateId(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// ItemId and FolderId can only be filled here, since they have no setters; the format is
        /// replaced only when the Format attribute is present and non-empty, so otherwise it keeps
        /// EntryId.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            id = reader.GetAttribute("Id");
            itemId = reader.GetAttribute("ItemId");
            folderId = reader.GetAttribute("FolderId");
            string format = reader.GetAttribute("Format");
            
            if(format != null && format.Length > 0)
            {
                this.format = EnumConverter.ParseIdFormat(format); 
            }            

            while (true)
            {
                if (reader.LocalName == "AlternateId" && reader.NamespaceURI == Ns.NS_T)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }
        
        /// <summary>
        /// Format is always written first, followed by the escaped Id and Mailbox when they are not
        /// null; ItemId and FolderId picked up by Parse are never written back out.
        /// </summary>
        internal override string ToXml()
        {
            string result = "";
            
            string xml = "Format=\"" + EnumConverter.IdFormatToString(format) + "\"";           
            
            if (id != null)
            {
                xml += " Id=\"" + Util.EscapeXml(id) + "\"";
            }
            
            if (mailbox != null)
            {
                xml += " Mailbox=\"" + Util.EscapeXml(mailbox) + "\"";
            }

            result += "<t:AlternateId " + xml + " />";

            return result;
        }

        public IdFormat Format
		{
			get
			{
				return format;
			}
			set
			{
				this.format = value;
			}
		}

		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				this.id = value;
			}
		}
		
		public string ItemId
		{
			get
			{
				return itemId;
			}
		}
		
		public string FolderId
		{
			get
			{
				return folderId;
			}
		}

        public string Mailbox
        {
            get
            {
                return mailbox;
            }
            set
            {
                mailbox = value;
            }
        }
	}
	
	public class AlternatePublicFolderId : SourceId
	{
		private IdFormat format = IdFormat.EntryId;
	    private string folderId;

        public AlternatePublicFolderId()
        {
        }

        public AlternatePublicFolderId(IdFormat format, string folderId)
        {
            this.format = format;
            this.folderId = folderId;
        }
        
        /// <summary>
        /// Produces &lt;t:AlternatePublicFolderId Format="…" /&gt; and adds FolderId only when it
        /// is set.
        /// </summary>
        internal override string ToXml()
        {
            string result = "";
            
            string xml = "Format=\"" + EnumConverter.IdFormatToString(format) + "\"";           
            
            if (folderId != null)
            {
                xml += " FolderId=\"" + Util.EscapeXml(folderId) + "\"";
            }
            
            result += "<t:AlternatePublicFolderId " + xml + " />";

            return result;
        }

        public IdFormat Format
		{
			get
			{
				return format;
			}
			set
			{
				this.format = value;
			}
		}

		public string FolderId
		{
			get
			{
				return folderId;
			}
			set
			{
				this.folderId = value;
			}
		}
	}

	public class AlternatePublicFolderItemId : SourceId
	{
		private IdFormat format = IdFormat.EntryId;
	    private string folderId;
        private string itemId;

        public AlternatePublicFolderItemId()
        {
        }

        public AlternatePublicFolderItemId(IdFormat format, string folderId, string itemId)
        {
            this.format = format;
            this.folderId = folderId;
            this.itemId = itemId;
        }
        
        /// <summary>
        /// Attribute order is Format, then FolderId, then ItemId, and a null id is left out rather
        /// than written as empty.
        /// </summary>
        internal override string ToXml()
        {
            string result = "";
            
            string xml = "Format=\"" + EnumConverter.IdFormatToString(format) + "\"";           
            
            if (folderId != null)
            {
                xml += " FolderId=\"" + Util.EscapeXml(folderId) + "\"";
            }

            if (itemId != null)
            {
                xml += " ItemId=\"" + Util.EscapeXml(itemId) + "\"";
            }

            result += "<t:AlternatePublicFolderItemId " + xml + " />";

            return result;
        }

        public IdFormat Format
        {
            get
            {
                return format;
            }
            set
            {
                this.format = value;
            }
        }

		public string FolderId
		{
			get
			{
				return folderId;
			}
			set
			{
				this.folderId = value;
			}
		}
		
		public string ItemId
		{
			get
			{
				return itemId;
			}
			set
			{
				this.itemId = value;
			}
		}
	}
    

	/// <summary>
	/// Has no members; each subclass supplies its XML through a ToString override, which And relies
	/// on when nesting children.
	/// </summary>
	public abstract class Restriction
	{
    }

	public class And : Restriction
	{
        private string path1;
        private string path2;

        /// <summary>
        /// Child restrictions; when this list is non-empty it takes priority over path1 and path2
        /// in ToString.
        /// </summary>
        private IList<Restriction> restrictions = new List<Restriction>();

        /// <summary>
        /// Uses the current culture's formatting of the long, unlike the double overload below,
        /// which uses the invariant culture so that 1.5 is always written as "1.5".
        /// </summary>
        public And(PropertyPath propertyPath, long value)
            : this(propertyPath, value.ToString())
        {
        }

        public And(PropertyPath propertyPath, double value) 
            : this(propertyPath, value.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat))
        {
        }      

		/// <summary>
		/// Lower-cased so that true becomes "true" rather than "True".
		/// </summary>
		public And(PropertyPath propertyPath, bool value) 
            : this(propertyPath, value.ToString().ToLower())
		{
        }

        /// <summary>
        /// Converted to UTC first and then formatted with a literal Z suffix, in year-month-day T
        /// hour:minute:second order.
        /// </summary>
        public And(PropertyPath propertyPath, DateTime value)
            : this(propertyPath, value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture))
        {
        }

        /// <summary>
        /// Both fields are set only when both arguments are non-null; if either is null, no paths
        /// are stored, and unless children are added ToString returns an empty string.
        /// </summary>
        public And(PropertyPath propertyPath, string value)
		{
            if (propertyPath != null)
            {
                if (value != null)
                {
                    path1 = propertyPath.ToString();
                    // The value is escaped and wrapped as a constant so that it fills the same
                    // slot a second property path would.
                    path2 = "<t:FieldURIOrConstant><t:Constant Value=\"" + Util.EscapeXml(value) + "\" /></t:FieldURIOrConstant>";
                }
            }
        }
        
        public And(PropertyPath propertyPath1, PropertyPath propertyPath2)
        {
            if (propertyPath1 != null)
            {
                if (propertyPath2 != null)
                {
                    path1 = propertyPath1.ToString();
                    path2 = propertyPath2.ToString();                    
                }
            }
        }

        /// <summary>
        /// Null arguments are dropped, so passing one non-null restriction gives an And with a
        /// single child.
        /// </summary>
        public And(Restriction restriction1, Restriction restriction2)
        {
            if (restriction1 != null)
            {
                restrictions.Add(restriction1);
            }

            if (restriction2 != null)
            {
                restrictions.Add(restriction2);
            }
        }

        public And(Restriction restriction1, Restriction restriction2, Restriction restriction3)
        {
            if (restriction1 != null)
            {
                restrictions.Add(restriction1);
            }

            if (restriction2 != null)
            {
                restrictions.Add(restriction2);
            }

            if (restriction3 != null)
            {
                restrictions.Add(restriction3);
            }
        }

        public And(Restriction restriction1, Restriction restriction2, Restriction restriction3, Restriction restriction4)
        {
            if (restriction1 != null)
            {
                restrictions.Add(restriction1);
            }

            if (restriction2 != null)
            {
                restrictions.Add(restriction2);
            }

            if (restriction3 != null)
            {
                restrictions.Add(restriction3);
            }

            if (restriction4 != null)
            {
                restrictions.Add(restriction4);
            }
        }

        /// <summary>
        /// Stores the caller's list itself, so later changes to that list show up in the output,
        /// and a null list makes ToString throw when it reads Count.
        /// </summary>
        public And(IList<Restriction> restrictions)
        {
            this.restrictions = restrictions;
        }

		public override string ToString()
		{
			string result = "";

            // Children win over the path pair: null entries in the list are skipped, and the path
            // form is used only when the list is empty and both paths are set.
            if (restrictions.Count > 0)
            {
                result += "<t:And>";

                for (int i = 0; i < restrictions.Count; i++)
                {
                    if (restrictions[i] != null)
                    {
                        result += restrictions[i].ToString();
                    }
                }

                result += "</t:And>";
            }
            else if (path1 != null && path2 != null)
            {
                result += "<t:And>";
                result += path1;
                result += "<t:ExcludesValue />";
                result += path2;
                result += "<t:ExcludesValue />";
                result += "</t:And>";
            }
			
			return result;
        }
    }
}

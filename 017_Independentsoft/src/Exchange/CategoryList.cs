using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents the category list.
    /// </summary>
    public class CategoryList
    {
		private string defaultValue;
		private int lastSavedSession;
		private DateTime lastSavedTime;
		private IList<Category> categories = new List<Category>();

		/// <summary>
		/// Initializes a new instance of the CategoryList class.
		/// </summary>
		public CategoryList()
		{
		}

		/// <summary>
		/// Parse consumes the reader to the end of the document, so the reader cannot be used for
		/// anything after this constructor returns.
		/// </summary>
		internal CategoryList(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{			
			// Attributes are read from the current element before the reader advances; a missing
			// default stays null and is omitted on output.
			string defaultValue=reader.GetAttribute("default");
			string lastSavedSession=reader.GetAttribute("lastsavedsession");
			string lastSavedTime=reader.GetAttribute("lastsavedtime");
      
			this.defaultValue = defaultValue;

			if(lastSavedSession != null && lastSavedSession.Length > 0)
			{
				this.lastSavedSession = int.Parse(lastSavedSession);
			}

			if(lastSavedTime != null)
			{
				if (lastSavedTime.Length > 0)
				{
					this.lastSavedTime = Util.ParseDateTime(lastSavedTime);
				}  
			}
			
			// Collects every rowset-namespace category element anywhere after the list element,
			// regardless of depth, until the input ends.
			while (reader.Read()) 
			{
				if(reader.IsStartElement() && reader.LocalName=="category" && reader.NamespaceURI=="urn:schemas-microsoft-com:rowset")
				{
					Category category=new Category(reader);
					categories.Add(category);
				}
			}
        }

		internal string ToXml()
		{
			string xmlns="<Xml xmlns=\"urn:schemas-microsoft-com:rowset\" xmlns:z=\"#RowsetSchema\">";
			string xml="";

			if(defaultValue != null)
			{
				xml+=" default=\""+Util.EscapeXml(defaultValue)+"\"";  
			}
			
			xml+=" lastsavedsession=\""+lastSavedSession+"\"";
			
			// The same 1601-01-02 cut-off as Category treats an unset time as absent; the session
			// number is always written.
			if(lastSavedTime.CompareTo(new DateTime(1601, 1, 2))>0)
			{
				xml+=" lastsavedtime=\""+lastSavedTime.ToUniversalTime().ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture)+"\"";
			}

			string result=xmlns;
			result+="<categorylist"+xml+">";
			
			foreach(Category category in categories)
			{
				result+=category.ToXml();
			}
			
			result+="</categorylist></Xml>";
			return result;
		}

		/// <summary>
		/// Gets or sets the category that is currently the default category.
		/// </summary>
		public string Default
		{
			get
			{
				return defaultValue;
			}
            set
			{
				defaultValue = value;
			}
		}

		/// <summary>
		/// Gets or sets the last session in which this category list was saved.
		/// </summary>
		public int LastSavedSession
		{
			get
			{
				return lastSavedSession;
			}
            set
			{
				lastSavedSession = value;
			}
		}

		/// <summary>
		/// Gets or sets the culture independent UTC or GMT time in which this category list was last saved.
		/// </summary>
		public DateTime LastSavedTime
		{
			get
			{
				return lastSavedTime;
			}
            set
			{
				lastSavedTime = value;
			}
		}

		/// <summary>
		/// Gets category list.
		/// </summary>
		public IList<Category> Categories
		{
			get
			{
				return categories;
			}
		}
	}
}

using System.Xml.Schema;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a view used to retrieve items.
	/// </summary>
    public abstract class View
    {
	      /// <summary>
	      /// Zero or less means no limit is written into the request XML.
	      /// </summary>
	      internal int maxEntriesReturned;

	      /// <summary>
	      /// Gets or sets the maximum number of entries to retrieve.
	      /// </summary>
	      public int MaxEntriesReturned
	      {
		      get{return maxEntriesReturned;}
		      set{maxEntriesReturned = value;}
	      }

	      /// <summary>
	      /// Builds the view element with the given element name; the caller supplies the name.
	      /// </summary>
	      internal abstract string ToXml(string name);
    }
}

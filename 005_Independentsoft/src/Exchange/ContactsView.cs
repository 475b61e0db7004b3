/*
 * Describes a contacts query window bounded by an initial and a final name. It renders the window
 * as m-prefixed request elements that follow the traversal value the caller passes in.
 */
namespace Independentsoft.Exchange
{	
	public class ContactsView : View
	{
        private string initialName;
        private string finalName;

		public ContactsView()
		{
		}

		public ContactsView(string initialName,string finalName)
		{
			this.initialName = initialName;
			this.finalName = finalName;
		}

		public ContactsView(string initialName,string finalName,int maxEntriesReturned)
		{
			this.initialName = initialName;
			this.finalName = finalName;
			this.maxEntriesReturned = maxEntriesReturned;
		}		
		
		/// <summary>
		/// MaxEntriesReturned is written only when it is positive, so 0 or a negative count emits
		/// no limit element. Both names pass through XmlHelper.GetValidXml, while the traversal
		/// text is inserted as given.
		/// </summary>
		internal override string ToXml(string traversal)
		{
			string tmp = "<m:Traversal>" + traversal + "</m:Traversal>";

			if(maxEntriesReturned > 0)
			{
				tmp += "<m:MaxEntriesReturned>" + maxEntriesReturned + "</m:MaxEntriesReturned>";
			}

			if(initialName != null)
			{
				tmp += "<m:InitialName>" + XmlHelper.GetValidXml(initialName) + "</m:InitialName>";
			}

			if(finalName != null)
			{
				tmp += "<m:FinalName>" + XmlHelper.GetValidXml(finalName) + "</m:FinalName>";
			}

			return tmp;
		}

		public string InitialName
		{
			get
			{
                return initialName;
			}
			set
			{
                initialName = value;
			}
		}

		public string FinalName
		{
			get
			{
                return finalName;
			}
			set
			{
                finalName = value;
			}
		}
	}
}

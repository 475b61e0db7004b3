/*
 * Holds the userInfo entries of a users XML part. The byte-array constructor collects every
 * userInfo start element in the matching namespace into a SharedUser list, Clone copies each
 * entry, and ToString writes them inside a users root whose count attribute is the list size.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
	internal class Users 
	{
		private IList<SharedUser> sharedUsers = new List<SharedUser>();		

		internal Users()
		{
		}

		internal Users(byte[] buffer)
		{
			Parse(buffer);
		}

		private void Parse(byte[] buffer)
		{
			using(MemoryStream stream = new MemoryStream(buffer))
			{
				InternalXmlReader reader = new InternalXmlReader(stream);
			
				while(reader.XmlReader.Read())
				{	
					if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "userInfo" && reader.XmlReader.NamespaceURI == Util.S)
					{						
						// The local variable has the same name as the field, which is why the
						// field is reached through this.
						SharedUser sharedUsers = new SharedUser(reader);
						this.sharedUsers.Add(sharedUsers);
					}
				}
			}
		}

		internal Users Clone()
		{
			Users users = new Users();
		
			foreach(SharedUser sharedUser in sharedUsers)
			{
				users.sharedUsers.Add(sharedUser.Clone());
			}

			return users;
		}

		public override string ToString()
		{
			string value = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>";
		
			// count is read from the list at the moment of writing, so an empty list yields
			// count="0" and an empty users element.
			value += "<users xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" count=\"" + sharedUsers.Count.ToString() + "\">";

			for(int i = 0; i < sharedUsers.Count; i++)
			{
				value += sharedUsers[i].ToString();
			}
	
			value += "</users>";
			
			return value;	
		}
		
		internal IList<SharedUser> SharedUsers
		{
			get{ return sharedUsers;}
		}
	}
}

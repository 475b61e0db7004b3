/*
 * Collects properties to set and to remove, then renders them as one propertyupdate XML body.
 * Callers add properties in any order before calling GenerateRequestBody. The builder first
 * assigns a prefix to every namespace across both lists and declares those prefixes on the root
 * element. It then writes a set section followed by a remove section, leaving out each section
 * whose list is empty.
 */
using System;
using System.Collections;

namespace Independentsoft.Webdav.Methods
{
	public class PropPatchMethod : WebdavMethod
	{
		/// <summary>
		/// Both lists hold Property objects in insertion order. The Add methods reject null, so
		/// every entry can be cast and read later without a null check.
		/// </summary>
		private ArrayList propertiesToSet = new ArrayList();
		private ArrayList propertiesToRemove = new ArrayList();

		public PropPatchMethod()
		{

		}

		public void AddPropertyToSet(Property property)
		{
			if(property == null)
			{
				throw new ArgumentNullException("property");
			}

			this.propertiesToSet.Add(property);
		}

		public void AddPropertyToRemove(Property property)
		{
			if(property == null)
			{
				throw new ArgumentNullException("property");
			}

			this.propertiesToRemove.Add(property);
		}

		public string GenerateRequestBody()
		{
			return GenerateRequestBodyInternal();
		}

		private string GenerateRequestBodyInternal()
		{
			string value = "";

			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			// Properties in the DAV namespace use the declared prefix "D". Each new namespace gets the next
			// a-number.
			hashtable.Add(Independentsoft.Webdav.Properties.WebdavProperty.Namespace, "D");        

			int prefixIndex = 0;

			// Set properties are scanned before removed ones, so their namespaces take the lower
			// a-numbers. A namespace shared by both lists is declared only once.
			for (int i = 0; i < this.propertiesToSet.Count; i++)
			{
				Property currentProperty = (Property)this.propertiesToSet[i];			

				if (!hashtable.ContainsKey(currentProperty.Namespace)) 
				{
					hashtable.Add(currentProperty.Namespace, "a" + prefixIndex);        
					value += "xmlns:a" + prefixIndex + "=\"" + currentProperty.Namespace + "\" ";
					prefixIndex++;
				}
			}

			for (int i = 0; i < this.propertiesToRemove.Count; i++)
			{
				Property property = (Property)this.propertiesToRemove[i];
				string ns = property.Namespace;

				if (!hashtable.ContainsKey(ns)) 
				{
					hashtable.Add(ns, "a" + prefixIndex);        
					value += "xmlns:a" + prefixIndex + "=\"" + ns + "\" ";
					prefixIndex++;
				}
			}

			// If nothing was added, the result is only the empty propertyupdate root.
			value =  "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "<D:propertyupdate xmlns:D=\"DAV:\" " + value  +  ">";

			if(this.propertiesToSet != null && this.propertiesToSet.Count > 0)
			{
				value += "<D:set>";
				value += "<D:prop>";

				for (int i = 0; i < this.propertiesToSet.Count; i++)
				{
					Property property = (Property)this.propertiesToSet[i];

					// Without raw XML, the value is wrapped by Common.ConvertToCDATA inside an
					// element named with the mapped prefix. With raw XML, XmlValue is appended as
					// is, so any prefix it uses must be declared inside it or among the root
					// declarations.
					if (property.XmlValue == null)
					{
						string name = property.Name;    

						value +=  "<" + (string)hashtable[property.Namespace] + ":"+ name + ">" + Common.ConvertToCDATA(property.Value) + "</" + (string)hashtable[property.Namespace] + ":" + name + ">";
					}
					else
					{
						value += property.XmlValue;
					}
				}

				value += "</D:prop>";
				value += "</D:set>";
			}

			// Removals name the property only, as an empty element, so their values are not
			// written.
			if(this.propertiesToRemove != null && this.propertiesToRemove.Count > 0)
			{
				value += "<D:remove>";
				value += "<D:prop>";

				for (int i = 0; i < this.propertiesToRemove.Count; i++)
				{
					Property currentProperty = (Property)this.propertiesToRemove[i];
					string name = currentProperty.Name;   
					value +=  "<" + (string)hashtable[currentProperty.Namespace] + ":"+ name + "/>";
				}

				value += "</D:prop>";
				value += "</D:remove>";
			}

			value += "</D:propertyupdate>";

			return value;
		}

		public static readonly string MethodName = "PROPPATCH";
	}
}

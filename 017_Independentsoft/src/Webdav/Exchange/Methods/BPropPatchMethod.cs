/*
 * Builds the XML body of a BPROPPATCH request, which applies one set of property changes to
 * several resources at once. Callers queue properties through AddPropertyToSet and
 * AddPropertyToRemove, then call GenerateRequestBody with the resource names. GetXml walks both
 * queues and gives each distinct namespace a prefix g0, g1 and so on, which it declares on the
 * root element. It then lists the names as href elements in a datasource block and writes the set
 * and remove blocks. The queues are never cleared, so each later call to GenerateRequestBody again
 * includes every property queued before it.
 */
using System;
using System.Net;
using System.Collections;
using Independentsoft.Webdav.Exchange;

namespace Independentsoft.Webdav.Exchange.Methods
{
    public class BPropPatchMethod : WebdavMethod
    {
        public static readonly string MethodName = "BPROPPATCH";

        /// <summary>
        /// Both lists hold Property objects in the order they were added, and that order fixes both
        /// the order of elements in the body and the prefix numbering.
        /// </summary>
        private ArrayList propertiesToSet = new ArrayList();
        private ArrayList propertiesToRemove = new ArrayList();

        public BPropPatchMethod() : base()
        {

        }

        public void AddPropertyToSet(Property property)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            propertiesToSet.Add(property);
        }

        public void AddPropertyToRemove(PropertyName propertyName)
        {
            if(propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            // Only the name is known for a removal, so it is wrapped in a Property to let GetXml
            // read Namespace and Name the same way from both lists.
            Property property = new Property(propertyName);
            propertiesToRemove.Add(property);
        }

        public string GenerateRequestBody(string[] fileNames)
        {
            return GetXml(fileNames);
        }

        private string GetXml(string[] fileNames)
        {
            int prefixIndex = 0;
            string prefix;
            string name;
            string xmlString = "";
            // Maps each namespace to its prefix. For set properties in namespaces A, B, A and a
            // removal in C it gives A→g0, B→g1 and C→g2, and xmlString collects one xmlns
            // attribute per entry. A null Namespace makes Hashtable.ContainsKey throw
            // ArgumentNullException.
            System.Collections.Hashtable aliasMap = new System.Collections.Hashtable();

            for (int i = 0; i < propertiesToSet.Count; i++)
            {
                Property tempProperty = (Property)propertiesToSet[i];
                string propNamespace = tempProperty.Namespace;

                if (!aliasMap.ContainsKey(propNamespace))
                {
                    aliasMap.Add(propNamespace, "g" + prefixIndex);
                    xmlString = xmlString + " xmlns:g" + prefixIndex + "=\"" + propNamespace + "\"";
                    prefixIndex++;
                }
            }

            // Removal namespaces are scanned second, so their prefixes continue from the last
            // number used by the set list, and a namespace already seen keeps its prefix.
            for (int j = 0; j < propertiesToRemove.Count; j++)
            {
                Property tempProperty = (Property)propertiesToRemove[j];
                string propNamespace = tempProperty.Namespace;

                if (!aliasMap.ContainsKey(propNamespace))
                {
                    aliasMap.Add(propNamespace, "g" + prefixIndex);
                    xmlString = xmlString + " xmlns:g" + prefixIndex + "=\"" + propNamespace + "\"";
                    prefixIndex++;
                }
            }

            string outerXml = "<?xml version=\"1.0\"?>";
            outerXml = outerXml + "<D:propertyupdate xmlns:D=\"DAV:\"" + xmlString + ">";
            outerXml += "<D:datasource>";

            // fileNames must not be null. Each name is HTML-encoded, so a&b.eml becomes
            // a&amp;b.eml, and an empty array leaves an empty datasource element.
            for(int i=0; i<fileNames.Length; i++)
            {
                outerXml = outerXml + "<D:href>" + WebUtility.HtmlEncode(fileNames[i]) + "</D:href>";
            }

            outerXml += "</D:datasource>";

            // An empty list writes no set element at all, rather than an empty one.
            if (propertiesToSet != null && propertiesToSet.Count > 0)
            {
                outerXml += "<D:set>";
                outerXml += "<D:prop>";

                for (int i = 0; i < propertiesToSet.Count; i++)
                {
                    Property tempProperty = (Property)propertiesToSet[i];

                    // A property with OuterXml is copied into the body as it stands, without
                    // encoding, though its namespace was still declared on the root above.
                    if (tempProperty.OuterXml != null)
                    {
                        outerXml += tempProperty.OuterXml;
                    }
                    else
                    {
                        name = tempProperty.Name;
                        prefix = (string)aliasMap[tempProperty.Namespace];
                        string value = tempProperty.Value;
                        // With prefix g0, name subject and value A<B this writes
                        // <g0:subject>A&lt;B</g0:subject>. The name itself is inserted without
                        // escaping.
                        outerXml = outerXml + "<" + prefix + ":" + name + ">" + WebUtility.HtmlEncode(value) + "</" + prefix + ":" + name + ">";
                    }
                }

                outerXml += "</D:prop>";
                outerXml += "</D:set>";
            }

            if (propertiesToRemove != null && propertiesToRemove.Count > 0)
            {
                outerXml += "<D:remove>";
                outerXml += "<D:prop>";

                for (int i = 0; i < propertiesToRemove.Count; i++)
                {
                    Property tempProperty = (Property)propertiesToRemove[i];
                    prefix = (string)aliasMap[tempProperty.Namespace];
                    name = tempProperty.Name;
                    // Removals carry no value, so each is an empty element such as <g0:subject/>.
                    outerXml = outerXml + "<" + prefix + ":" + name + "/>";
                }

                outerXml += "</D:prop>";
                outerXml += "</D:remove>";
            }

            outerXml += "</D:propertyupdate>";

            return outerXml;
        }  
    }
}

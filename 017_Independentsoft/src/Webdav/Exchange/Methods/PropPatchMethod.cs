/*
 * Builds the XML body of a PROPPATCH request from two queues of properties, one to set and one to
 * remove. Callers fill the queues through the Add methods and then call GenerateRequestBody.
 * GetXml numbers each distinct namespace as g0, g1 and so on, set list first, and declares the
 * prefixes on the root. It then writes a set block and a remove block, each only when its queue is
 * non-empty. The queues persist across calls, so every generated body includes everything queued
 * so far.
 */
using System.Net;
using System.Collections;

namespace Independentsoft.Webdav.Exchange.Methods
{
    public class PropPatchMethod : WebdavMethod
    {
        public static readonly string MethodName = "PROPPATCH";

        private ArrayList propertiesToSet = new ArrayList();
        private ArrayList propertiesToRemove = new ArrayList();

        public PropPatchMethod() : base()
        {
            
        }

        public void AddPropertyToSet(Property property)
        {
            if (property == null)
            {
                throw new System.ArgumentNullException("property");
            }
            propertiesToSet.Add(property);
        }

        /// <summary>
        /// Takes a whole Property, but only its Name and Namespace reach the body. Its Value and
        /// OuterXml are not read for removals.
        /// </summary>
        public void AddPropertyToRemove(Property property)
        {
            if (property == null)
            {
                throw new System.ArgumentNullException("property");
            }
            propertiesToRemove.Add(property);
        }

        public string GenerateRequestBody()
        {
            return GetXml();
        }

        private string GetXml()
        {
            int prefixIndex = 0;
            string prefix;
            string name;
            string value;

            string xmlString = "";
            // For example, a set property in urn:a and a removal in urn:b give the map urn:a→g0
            // and urn:b→g1, and xmlString becomes xmlns:g0="urn:a" xmlns:g1="urn:b". A null
            // Namespace makes ContainsKey throw.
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

            // Scanning removals after sets means a namespace used by both lists keeps the prefix
            // it got from the set list.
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

            if (propertiesToSet != null && propertiesToSet.Count > 0)
            {
                outerXml += "<D:set>";
                outerXml += "<D:prop>";

                for (int i = 0; i < propertiesToSet.Count; i++)
                {
                    Property tempProperty = (Property)propertiesToSet[i];

                    // Raw OuterXml is inserted unencoded and bypasses the prefix map, so the
                    // element name and prefix it uses are whatever that text contains.
                    if (tempProperty.OuterXml != null)
                    {
                        outerXml += tempProperty.OuterXml;
                    }
                    else
                    {
                        name = tempProperty.Name;
                        prefix = (string)aliasMap[tempProperty.Namespace];
                        value = tempProperty.Value;
                        // The value is HTML-encoded: prefix g1, name title and value x > y give
                        // <g1:title>x &gt; y</g1:title>.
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

                    // Each removal is an empty element such as <g1:title/>.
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

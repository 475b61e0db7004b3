/*
 * Builds the XML bodies for WebDAV PROPFIND requests. There are three kinds: one asks for all
 * properties with their values, one asks only for property names, and one lists the chosen
 * properties. The chosen-properties body makes two passes over the same array. The first pass
 * gives each distinct namespace a prefix and declares it on the root element. The second pass
 * writes one empty element per property, using that prefix.
 */
using Independentsoft.Webdav.Exchange;

namespace Independentsoft.Webdav.Exchange.Methods
{
    public class PropFindMethod : WebdavMethod
    {
        public static readonly string MethodName = "PROPFIND";
        
        public PropFindMethod() : base()
        {
            
        }

        public string GenerateRequestBodyAll()
        {
            return GetXmlAll();
        }

        private string GetXmlAll()
        {
            return "<D:propfind xmlns:D='DAV:'><D:allprop/></D:propfind>";
        }

        public string GenerateRequestBodyAllNames()
        {
            return GetXmlAllNames();
        }

        private string GetXmlAllNames()
        {
            return "<D:propfind xmlns:D='DAV:'><D:propname/></D:propfind>";
        }

        public string GenerateRequestBody(PropertyName[] propertyName)
        {
            return GetXml(propertyName);
        }

        private string GetXml(PropertyName[] propertyNames)
        {
            int prefixIndex = 0;
            string xmlString="";
            // Maps each namespace URI to its generated prefix, so a repeated namespace is declared
            // only once and reuses its first prefix.
            System.Collections.Hashtable aliasMap = new System.Collections.Hashtable();

            for(int i=0; i<propertyNames.Length; i++)
            {
                string nameSpace = propertyNames[i].Namespace;

                if (!aliasMap.ContainsKey(nameSpace))
                {
                    // Example: namespaces A, B, A give prefixes g0, g1, g0.
                    aliasMap.Add(nameSpace, "g" + prefixIndex);
                    xmlString = xmlString + " xmlns:g" + prefixIndex + "=\"" + nameSpace + "\"";
                    prefixIndex++;
                }
            }

            string outerXml = "<?xml version=\"1.0\"?>";
            outerXml = outerXml + "<D:propfind xmlns:D=\"DAV:\"" + xmlString + ">";
            outerXml += "<D:prop>";
            
            for (int i=0; i<propertyNames.Length; i++)
            {
                string name = propertyNames[i].Name;
                // This lookup always finds a prefix because the first loop added every namespace
                // in the array. An empty array yields an empty D:prop element.
                string prefix = (string)aliasMap[propertyNames[i].Namespace];
                outerXml = outerXml + "<" + prefix + ":" + name + "/>";
            }

            outerXml += "</D:prop>";
            outerXml += "</D:propfind>";

            return outerXml;
        }
    }
}

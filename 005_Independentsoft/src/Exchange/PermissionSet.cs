/*
 * Holds a set of permissions and a list of entry strings, filled either by the caller through the
 * lists that the two properties return or by parsing XML from a reader, and turned back into
 * t:-prefixed XML by ToString. Parse walks the reader forward until the closing PermissionSet
 * element. It hands each Permission child to Permission's reader constructor and stores the text
 * of each Entry child.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a list of permissions for a property stored in an item or a folder.
    /// </summary>
    public class PermissionSet
    {
        /// <summary>
        /// Created up front so that ToString and the getter never meet null; callers add to this
        /// same list through Permissions.
        /// </summary>
        private IList<Permission> permissions = new List<Permission>();
        /// <summary>
        /// Parse replaces this list when it reaches an Entries element.
        /// </summary>
        private IList<string> entries = new List<string>();

        public PermissionSet()
        {
        }

        /// <summary>
        /// Leaves the reader on the PermissionSet end tag, or on the element itself if it is empty.
        /// </summary>
        internal PermissionSet(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // Each pass first drains a Permissions or Entries block if one starts here, then tests
            // for the end of PermissionSet, and otherwise reads one node further.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Permissions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Permission" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            // The reader is passed on to Permission, and the scan goes on from
                            // whatever node that constructor leaves current.
                            Permission permission = new Permission(reader);
                            permissions.Add(permission);
                        }

                        // The IsEmptyElement test covers a self-closing Permissions element, which
                        // has no separate end tag.
                        if (reader.LocalName == "Permissions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Entries" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // A second Entries element discards the entries collected from an earlier one.
                    entries = new List<string>();

                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Entry" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            // ReadString gives the text content of the Entry element.
                            string item = reader.ReadString();
                            entries.Add(item);
                        }

                        if (reader.LocalName == "Entries" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                // Because this runs straight after the start checks, a self-closing PermissionSet
                // ends the loop on the first pass.
                if (reader.LocalName == "PermissionSet" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        public override string ToString()
        {
            string str = "";

            str += "<t:PermissionSet>";

            // An empty list writes no Permissions wrapper at all, and null items are skipped.
            if (permissions.Count > 0)
            {
                str += "<t:Permissions>";

                for (int i = 0; i < permissions.Count; i++)
                {
                    if (permissions[i] != null)
                    {
                        str += permissions[i].ToString();
                    }
                }
                str += "</t:Permissions>";
            }

            if (entries.Count > 0)
            {
                str += "<t:Entries>";

                for (int i = 0; i < entries.Count; i++)
                {
                    if (entries[i] != null)
                    {
                        // Entry text is escaped with EncodeXml, while each Permission's own
                        // ToString output is appended as it is.
                        str += "<t:Entry>" + StringHelper.EncodeXml(entries[i])+ "</t:Entry>";
                    }
                }
                str += "</t:Entries>";
            }

            str += "</t:PermissionSet>";

            return str;
        }

        /// <summary>
        /// Specifies a list of permissions for a property stored in an item or a folder.
        /// </summary>
        public IList<Permission> Permissions
        {
            get { return permissions; }
        }

        /// <summary>
        /// Specifies the primary SMTP addresses of users for whom the permissions that are specified in the Permission element have been set on an item or a folder.
        /// </summary>
        public IList<string> Entries
        {
            get { return entries; }
        }
    }
}

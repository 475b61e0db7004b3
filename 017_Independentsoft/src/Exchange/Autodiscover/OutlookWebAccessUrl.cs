/*
 * Reads an Outlook Web Access URL element. The comma-separated authentication methods attribute
 * becomes a list of AuthenticationMethod values, and the element's text becomes the URL. The
 * caller must leave the reader on the OWAUrl start element, and parsing ends on its end tag.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange.Autodiscover
{
    public class OutlookWebAccessUrl
    {
        private string url;
        /// <summary>
        /// The list starts empty, so AuthenticationMethods is never null, even when the attribute
        /// is missing.
        /// </summary>
        private IList<AuthenticationMethod> authenticationMethods = new List<AuthenticationMethod>();

        public OutlookWebAccessUrl()
        {
        }

        internal OutlookWebAccessUrl(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // The attribute is read first because ReadString below moves the reader off the start
            // tag, and attributes can no longer be reached after that.
            string authenticationMethodsString = reader.GetAttribute(Constants.AuthenticationMethods);

            if (authenticationMethodsString != null && authenticationMethodsString.Length > 0)
            {
                string[] methods = authenticationMethodsString.Split(',');

                for (int i = 0; i < methods.Length; i++)
                {
                    // The length test runs before trimming, and pieces of one character or fewer
                    // are skipped. For "Ab, Cd," the pieces are "Ab", " Cd" and ""; the empty
                    // piece is dropped and " Cd" is trimmed to "Cd".
                    if (methods[i] != null && methods[i].Length > 1)
                    {
                        AuthenticationMethod method = EnumConverter.ParseAuthenticationMethod(methods[i].Trim());
                        authenticationMethods.Add(method);
                    }
                }
            }

            url = reader.ReadString();

            do
            {
                if (reader.LocalName == Constants.OWAUrl && reader.NamespaceURI == Constants.Schema)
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

            } while (reader.Read());
        }

        public string Url
        {
            get
            {
                return url;
            }
        }

        public IList<AuthenticationMethod> AuthenticationMethods
        {
            get
            {
                return authenticationMethods;
            }
        }
    }
}

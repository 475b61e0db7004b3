/*
 * Turns one OutlookWebAccessUrl element into its URL text plus the list of authentication methods
 * named in its attribute, leaving the reader on the element's end tag.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    public class OutlookWebAccessUrl
    {
        string url;
        /// <summary>
        /// Created up front so AuthenticationMethods is never null, even when the attribute is
        /// missing or the default constructor is used; the getter hands out this same list.
        /// </summary>
        IList<AuthenticationMethod> authenticationMethods = new List<AuthenticationMethod>();

        public OutlookWebAccessUrl()
        {
        }

        internal OutlookWebAccessUrl(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // The attribute must be read while the reader is still on the start tag, before
            // ReadString moves it on.
            string authenticationMethodsString = reader.GetAttribute(Constants.AuthenticationMethods);

            if (authenticationMethodsString != null && authenticationMethodsString.Length > 0)
            {
                string[] authenticationMethodItems = authenticationMethodsString.Split(new char[] { ',' });

                for (int i = 0; i < authenticationMethodItems.Length; i++)
                {
                    // Length is tested before trimming. For "a, bc" the items are "a" and " bc";
                    // "a" is dropped as too short, and " bc" is trimmed to "bc" before conversion.
                    if (authenticationMethodItems[i] != null && authenticationMethodItems[i].Length > 1)
                    {
                        string authenticationMethodItemTrimmed = authenticationMethodItems[i].Trim();

                        AuthenticationMethod temp = authenticationMethodItemTrimmed.ToAuthenticationMethod();
                        authenticationMethods.Add(temp);
                    }
                }
            }

            url = reader.ReadString();

            while (true)
            {
                if (reader.LocalName == "OutlookWebAccessUrl" && reader.NamespaceURI == Namespace.Outlook)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public string Url
        {
            get { return url; }
        }

        public IList<AuthenticationMethod> AuthenticationMethods
        {
            get { return authenticationMethods; }
        }
    }
}

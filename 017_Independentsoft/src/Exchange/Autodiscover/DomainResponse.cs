/*
 * Turns one domain-settings response into a getter-only object by walking an XmlTextReader forward
 * through it. The internal constructor hands the reader to Parse. Parse reads the error code,
 * error message and redirect target text itself, and passes each DomainSettingError and
 * DomainSetting child to that class's own reader constructor. All of these parsers share one
 * reader position, so each child parser must stop on its own element's closing node for the loops
 * here to resume correctly. The public constructor gives an empty instance: default error code,
 * null strings and empty lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    /// <summary>
    /// Represents SOAP response.
    /// </summary>
    public class DomainResponse
    {
        /// <summary>
        /// Keeps the enum's default value unless a non-empty ErrorCode element is found.
        /// </summary>
        private ErrorCode errorCode;
        private string errorMessage;
        /// <summary>
        /// Null when the response carries no RedirectTarget element.
        /// </summary>
        private string redirectTarget;
        /// <summary>
        /// Created empty up front, so callers get an empty list rather than null when the section
        /// is absent; Parse only appends to it.
        /// </summary>
        private IList<DomainSettingError> domainSettingErrors = new List<DomainSettingError>();
        private IList<DomainSetting> domainSettings = new List<DomainSetting>();

        /// <summary>
        /// Initializes a new instance of the DomainResponse class.
        /// </summary>
        public DomainResponse()
        {

        }

        /// <summary>
        /// Expects the reader at or before the Response content. On return the reader rests on the
        /// Response end tag, or on the Response element itself if that element is empty.
        /// </summary>
        internal DomainResponse(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each pass looks at the current node once and handles it if it is a recognised child. It
        /// then checks for the end of Response and moves one node on with Read. Children are
        /// matched by local name together with Constants.AutodiscoverNamespace, so elements with
        /// the same name in another namespace fall through and are skipped.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            // The Response end check below is the only exit, and Read's return value is not
            // tested, so the input must contain that end tag or an empty Response element.
            while (true)
            {
                // IsStartElement first moves to content, skipping whitespace, comments and
                // processing instructions, before testing for a start tag.
                if (reader.IsStartElement() && reader.LocalName == Resource.ErrorCode && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                {
                    string s = reader.ReadString();

                    // Empty text skips EnumConverter.ParseErrorCode and leaves errorCode
                    // unchanged, so <ErrorCode/> keeps the default.
                    if (s != null)
                    {
                        if (s.Length > 0)
                        {
                            errorCode = EnumConverter.ParseErrorCode(s);
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Resource.ErrorMessage && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                {
                    errorMessage = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Resource.RedirectTarget && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                {
                    redirectTarget = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Resource.DomainSettingErrors && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                {
                    // Walks the DomainSettingErrors section node by node. An empty
                    // <DomainSettingErrors/> breaks on the first pass with nothing added, because
                    // the end check below also accepts an empty element.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Resource.DomainSettingError && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                        {
                            // The reader is on the DomainSettingError start tag here, which that
                            // constructor needs. Whatever node it leaves the reader on is tested
                            // by the end check before Read moves on.
                            DomainSettingError item = new DomainSettingError(reader);
                            domainSettingErrors.Add(item);
                        }

                        // Either closing form ends the section. The reader stays on that node, and
                        // the outer loop's Read moves past it.
                        if (reader.LocalName == Resource.DomainSettingErrors && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Resource.DomainSettings && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                {
                    // Same walk as the error section, collecting DomainSetting children. Any other
                    // element inside the section is stepped over by Read.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Resource.DomainSetting && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                        {
                            DomainSetting item = new DomainSetting(reader);
                            domainSettings.Add(item);
                        }

                        if (reader.LocalName == Resource.DomainSettings && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }


                // Runs after a handled child as well as on ordinary nodes, so an empty <Response/>
                // ends parsing on the first pass.
                if (reader.LocalName == Resource.Response && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }


        /// <summary>
        /// Gets Autodiscover error code.
        /// </summary>
        public ErrorCode ErrorCode
        {
            get { return errorCode; }
        }

        /// <summary>
        /// Gets localized server error message.
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        /// <summary>
        /// Gets the Autodiscover service URL to use for all subsequent Autodiscover requests.
        /// </summary>
        public string RedirectTarget
        {
            get { return redirectTarget; }
        }

        /// <summary>
        /// Gets the list of domain setting errors.
        /// </summary>
        public IList<DomainSettingError> DomainSettingErrors
        {
            get { return domainSettingErrors; }
        }

        /// <summary>
        /// Gets the list of domain settings.
        /// </summary>
        public IList<DomainSetting> DomainSettings
        {
            get { return domainSettings; }
        }
    }
}

/*
 * Holds a meeting's lobby bypass, access level and presenter settings and converts them to and
 * from an OnlineMeetingSettings XML element. Parsing reads the three settings first from
 * attributes on the current element, then from child elements. Child values win when both are
 * present, because they are read later. ToXml writes only the settings that differ from None.
 * Values are converted to and from their text forms through Converter.
 */
using System;

using System.Xml;

namespace Independentsoft.Exchange
{
    public class OnlineMeetingSettings
    {
        /// <summary>
        /// All three settings start at None, the value ToXml treats as "not set". The two nullable
        /// fields are given None here and by every setter.
        /// </summary>
        private LobbyBypass lobbyBypass = LobbyBypass.None;
        private OnlineMeetingAccessLevel? accessLevel = OnlineMeetingAccessLevel.None;
        private Presenters? presenters = Presenters.None;

        public OnlineMeetingSettings()
        {

        }

        internal OnlineMeetingSettings(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            string temp = null;
            string tempAccessLevel = null;
            string tempPresenters = null;
            
            // Reading the attributes must happen before the loop calls Read, because the reader is
            // then still on the OnlineMeetingSettings start element. A missing or empty attribute
            // keeps the None default.
            string attrLobbyBypass = reader.GetAttribute("LobbyBypass");
            string attrAccessLevel = reader.GetAttribute("AccessLevel");
            string attrPresenters = reader.GetAttribute("Presenters");

            if (attrLobbyBypass != null && attrLobbyBypass.Length > 0)
            {
                lobbyBypass = Converter.ParseLobbyBypass(attrLobbyBypass);
            }

            if (attrAccessLevel != null && attrAccessLevel.Length > 0)
            {
                accessLevel = Converter.ParseOnlineMeetingAccessLevel(attrAccessLevel);
            }

            if (attrPresenters != null && attrPresenters.Length > 0)
            {
                presenters = Converter.ParsePresenters(attrPresenters);
            }


            // Each matching child in the types namespace is read with ReadString and overrides the
            // attribute value. Any other node is skipped by the Read at the bottom.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "LobbyBypass" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    temp = reader.ReadString();

                    // An empty child element is ignored, so it does not clear a value already
                    // taken from an attribute.
                    if (temp != null && temp.Length > 0)
                    {
                        lobbyBypass = Converter.ParseLobbyBypass(temp);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "AccessLevel" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    tempAccessLevel = reader.ReadString();

                    if (tempAccessLevel != null && tempAccessLevel.Length > 0)
                    {
                        accessLevel = Converter.ParseOnlineMeetingAccessLevel(tempAccessLevel);
                    }

                }
                else if (reader.IsStartElement() && reader.LocalName == "Presenters" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    tempPresenters = reader.ReadString();

                    if (tempPresenters != null && tempPresenters.Length > 0)
                    {
                        presenters = Converter.ParsePresenters(tempPresenters);
                    }
                }

                // The loop ends at the OnlineMeetingSettings end tag or on a self-closing element.
                // A self-closing element can only carry its settings as attributes.
                if (reader.LocalName == Enum.GetName(typeof(MeetingProperty), MeetingProperty.OnlineMeetingSettings) && reader.NamespaceURI == Constants.TypesNamespace && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                if (reader.LocalName == Enum.GetName(typeof(MeetingProperty), MeetingProperty.OnlineMeetingSettings) && reader.NamespaceURI == Constants.TypesNamespace && reader.IsEmptyElement == true)
                {
                    break;
                }

                reader.Read();
            }
        }
        
        /// <summary>
        /// Writes elements without a namespace prefix, using MeetingProperty member names as tag
        /// names. With all three settings at None the result is just an empty OnlineMeetingSettings
        /// element pair.
        /// </summary>
        internal string ToXml()
        {
            string xml = "<" + Enum.GetName(typeof(MeetingProperty), MeetingProperty.OnlineMeetingSettings) + ">";

            // A setting equal to None is left out of the output, so a caller cannot explicitly
            // send None.
            if (lobbyBypass != LobbyBypass.None)
            {
                xml = xml + "<" + Enum.GetName(typeof(MeetingProperty), MeetingProperty.LobbyBypass) + ">" + Converter.ConvertLobbyBypass(lobbyBypass) + "</" + Enum.GetName(typeof(MeetingProperty), MeetingProperty.LobbyBypass) + ">";
            }
           
            if (accessLevel != OnlineMeetingAccessLevel.None)
            {
                xml = xml + "<" + Enum.GetName(typeof(MeetingProperty), MeetingProperty.AccessLevel) + ">" + Converter.ConvertOnlineMeetingAccessLevel((OnlineMeetingAccessLevel)accessLevel) + "</" + Enum.GetName(typeof(MeetingProperty), MeetingProperty.AccessLevel) + ">";
            }

            if (presenters != Presenters.None)
            {
                xml = xml + "<" + Enum.GetName(typeof(MeetingProperty), MeetingProperty.Presenters) + ">" + Converter.ConvertPresenters((Presenters)presenters) + "</" + Enum.GetName(typeof(MeetingProperty), MeetingProperty.Presenters) + ">";
            }

            xml += "</" + Enum.GetName(typeof(MeetingProperty), MeetingProperty.OnlineMeetingSettings) + ">";

            return xml;
        }

        /// <summary>
        /// Gets or sets the lobby bypass setting for a meeting.
        /// </summary>
        public LobbyBypass LobbyBypass
        {
            get
            {
                return lobbyBypass;
            }
            set
            {
                lobbyBypass = value;
            }
        }

        /// <summary>
        /// Gets or sets the online meeting access level for a meeting.
        /// </summary>
        public OnlineMeetingAccessLevel AccessLevel
        {
            // The getter casts the nullable field to the plain enum; the field holds None until it
            // is set or parsed.
            get
            {
                return (OnlineMeetingAccessLevel)accessLevel;
            }
            set
            {
                accessLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets the presentation options for a meeting.
        /// </summary>
        public Presenters Presenters
        {
            get
            {
                return (Presenters)presenters;
            }
            set
            {
                presenters = value;
            }
        }
    }
}

/*
 * Defines four Exchange data types: a numbered recurrence range, an OAuth token, a calendar
 * occurrence and an occurrence item id. The three XML-backed types can be built from an
 * XmlTextReader, and their parse loops take reader nodes until the closing or self-closing tag of
 * their own element in the types namespace. NumberedRecurrenceRange and OccurrenceItemId also
 * build their request XML as strings with the t: prefix. OAuthToken is filled either by its
 * constructors or from a parsed JSON object, and it turns a relative lifetime in seconds into an
 * absolute expiry time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class NumberedRecurrenceRange : RecurrenceRange
    {
        /// <summary>
        /// Left at DateTime.MinValue, the default, this counts as unset, and ToString then omits
        /// StartDate.
        /// </summary>
        private DateTime startDate;
        /// <summary>
        /// Zero or negative values are treated as unset and are left out of the XML.
        /// </summary>
        private int occurrenceCount;

        public NumberedRecurrenceRange()
        {
        }

        public NumberedRecurrenceRange(DateTime startDate, int occurrenceCount)
        {
            this.startDate = startDate;
            this.occurrenceCount = occurrenceCount;
        }

        /// <summary>
        /// Parsing returns with the reader on the closing (or self-closing) NumberedRecurrence tag,
        /// so the caller continues from there.
        /// </summary>
        internal NumberedRecurrenceRange(XmlTextReader reader)
        {
            XmlParse(reader);
        }

        /// <summary>
        /// Each pass checks the current node for a known child, then checks whether that same node
        /// ends NumberedRecurrence, and only then advances one node. ReadString reads past the
        /// child's text, so the following Read moves on from inside that child.
        /// </summary>
        private void XmlParse(XmlTextReader reader)
        {
            string val = null;

            while ( true )
            {
                if ( reader.IsStartElement() && reader.LocalName == "StartDate" && reader.NamespaceURI == Constants.TypesNamespace )
                {
                    val            = reader.ReadString();
                    this.startDate = Util.ParseDateTime(val);
                }
                else if ( reader.IsStartElement() && reader.LocalName == "NumberOfOccurrences" && reader.NamespaceURI == Constants.TypesNamespace )
                {
                    val = reader.ReadString();

                    // An empty NumberOfOccurrences leaves the count unchanged, while non-numeric
                    // text makes Int32.Parse throw FormatException.
                    if ( val != null )
                    {
                        if ( val.Length > 0 )
                        {
                            this.occurrenceCount = Int32.Parse( val );
                        }
                    }
                }

                if ( reader.LocalName == "NumberedRecurrence" )
                {
                    if ( reader.NamespaceURI == Constants.TypesNamespace )
                    {
                        if ( reader.NodeType == XmlNodeType.EndElement )
                        {
                            break;
                        }

                        // A self-closing <t:NumberedRecurrence/> stops the loop at once, because
                        // no end element will ever follow it.
                        if ( reader.IsEmptyElement )
                        {
                            break;
                        }
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Example: with count 10 and no start date set, the result is
        /// &lt;t:NumberedRecurrence&gt;&lt;t:NumberOfOccurrences&gt;10&lt;/t:NumberOfOccurrences&gt;&lt;/t:NumberedRecurrence&gt;.
        /// </summary>
        public override string ToString()
        {
            string returnValue = "<t:NumberedRecurrence>";

            // CompareTo above zero means any date later than MinValue is written.
            if (startDate.CompareTo(DateTime.MinValue) > 0)
            {
                // The invariant culture keeps the date text the same whatever the current thread's
                // culture is.
                returnValue += "<t:StartDate>" + startDate.ToString(Constants.IsoSimpleDateFormat, CultureInfo.InvariantCulture) + "</t:StartDate>";
            }

            if (occurrenceCount > 0)
            {
                returnValue += "<t:NumberOfOccurrences>" + occurrenceCount + "</t:NumberOfOccurrences>";
            }

            returnValue += "</t:NumberedRecurrence>";

            return returnValue;
        }

        public DateTime StartDate
        {
            get
            {
                return this.startDate;
            }
            set
            {
                this.startDate = value;
            }
        }
        public int OccurrenceCount
        {
            get
            {
                return this.occurrenceCount;
            }
            set
            {
                this.occurrenceCount = value;
            }
        }
    }

    public class OAuthToken
    {
        private string type;
        /// <summary>
        /// Lifetime in seconds, as read from the JSON, counted from the moment of parsing.
        /// </summary>
        private int expiresIn;
        /// <summary>
        /// Initialised here so Scope is never null, even for tokens built without JSON.
        /// </summary>
        private IList<string> scope = new List<string>();
        /// <summary>
        /// Keeps the default DateTime unless a constructor supplies it or a positive expiresIn is
        /// parsed.
        /// </summary>
        private DateTime expiresOn;
        private string accessToken;
        private string idToken;
        private string refreshToken;

        public OAuthToken(string accessToken)
        {
            this.accessToken = accessToken;
        }

        public OAuthToken(string accessToken, string refreshToken)
        {
            this.accessToken = accessToken;
            this.refreshToken = refreshToken;
        }

        public OAuthToken(string accessToken, string refreshToken, DateTime expiresOn)
        {
            this.accessToken = accessToken;
            this.refreshToken = refreshToken;
            this.expiresOn = expiresOn;
        }

        public OAuthToken(string accessToken, string refreshToken, string idToken)
        {
            this.accessToken = accessToken;
            this.refreshToken = refreshToken;
            this.idToken = idToken;
        }

        /// <summary>
        /// Each field is read from the JSON object under a key string returned by ch.hgy.
        /// </summary>
        internal OAuthToken(Json.Parser.JsonObject jsonObject)
        {
            this.accessToken = jsonObject.GetStringValue(ch.hgy(42207));

            this.type = jsonObject.GetStringValue( ch.hgy(42188) );

            this.expiresIn = jsonObject.GetIntValue( ch.hgy(5932) );

            // Example: expiresIn 3600 sets expiresOn one hour after construction on the local
            // clock, because DateTime.Now is used. A value of zero leaves expiresOn at its
            // default.
            if ( expiresIn > 0 )
            {
                this.expiresOn = DateTime.Now.AddSeconds(expiresIn);
            }

            this.idToken = jsonObject.GetStringValue( ch.hgy(42167) );

            this.refreshToken = jsonObject.GetStringValue( ch.hgy(42168) );

            string scope = jsonObject.GetStringValue(ch.hgy(42158));
            if ( scope != null )
            {
                // Scopes arrive as one space-separated string. RemoveEmptyEntries drops the gaps
                // that repeated spaces create, so "a  b" yields two entries.
                string[] values = scope.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < values.Length; i++)
                {
                    this.scope.Add(values[i]);
                }
            }
        }

        public string Type
        {
            get
            {
                return type;
            }
        }

        public int ExpiresIn
        {
            get
            {
                return expiresIn;
            }
        }

        /// <summary>
        /// Returns the token's own list, so a caller that changes it changes the token.
        /// </summary>
        public IList<string> Scope
        {
            get
            {
                return scope;
            }
        }

        public DateTime ExpiresOn
        {
            get
            {
                return this.expiresOn;
            }
            set
            {
                this.expiresOn = value;
            }
        }

        public string AccessToken
        {
            get
            {
                return this.accessToken;
            }
            set
            {
                this.accessToken = value;
            }
        }

        public string IdToken
        {
            get
            {
                return this.idToken;
            }
            set
            {
                this.idToken = value;
            }
        }

        public string RefreshToken
        {
            get
            {
                return this.refreshToken;
            }
            set
            {
                this.refreshToken = value;
            }
        }
    }

    public class Occurrence
    {
        private ItemId itemId;
        private DateTime startTime;
        private DateTime endTime;
        private DateTime originalStartTime;

        public Occurrence()
        {
        }

        public Occurrence(ItemId itemId)
        {
            this.itemId = itemId;
        }

        /// <summary>
        /// tagName lets one parser serve occurrence elements with different names. The loop ends at
        /// that name's end or empty tag in the types namespace.
        /// </summary>
        internal Occurrence(XmlTextReader reader, string tagName)
        {
            XmlParse(reader, tagName);
        }

        private void XmlParse(XmlTextReader reader, string tagName)
        {
            string val = null;

            while ( true )
            {
                if ( reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == Constants.TypesNamespace )
                {
                    // The ItemId constructor reads its own element, so the loop continues from
                    // wherever that constructor leaves the reader.
                    itemId = new ItemId( reader, "ItemId" );
                }
                else if ( reader.IsStartElement() && reader.LocalName == "Start" && reader.NamespaceURI == Constants.TypesNamespace )
                {
                    val       = reader.ReadString();
                    this.startTime = Util.ParseDateTime(val);
                }
                else if ( reader.IsStartElement() && reader.LocalName == "End" && reader.NamespaceURI == Constants.TypesNamespace )
                {
                    val       = reader.ReadString();
                    this.endTime = Util.ParseDateTime(val);
                }
                else if ( reader.IsStartElement() && reader.LocalName == "OriginalStart" && reader.NamespaceURI == Constants.TypesNamespace )
                {
                    val = reader.ReadString();
                    this.originalStartTime = Util.ParseDateTime(val);
                }

                // The end check runs after the child checks on the same node, so an empty outer
                // element ends parsing without reading children.
                if ( reader.LocalName == tagName )
                {
                    if ( reader.NamespaceURI == Constants.TypesNamespace )
                    {
                        if ( reader.NodeType == XmlNodeType.EndElement )
                        {
                            break;
                        }

                        if ( reader.IsEmptyElement )
                        {
                            break;
                        }
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Falls back to the type name from object.ToString when no ItemId has been parsed or set.
        /// </summary>
        public override string ToString()
        {
            if ( itemId != null )
            {
                return itemId.ToString();
            }

            return base.ToString();
        }

        public ItemId ItemId
        {
            get
            {
                return this.itemId;
            }
            set
            {
                this.itemId = value;
            }
        }
        /// <summary>
        /// Start, end and original start have getters only, so only the XML parse fills them.
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                return this.startTime;
            }
        }
        public DateTime EndTime
        {
            get
            {
                return this.endTime;
            }
        }
        public DateTime OriginalStartTime
        {
            get
            {
                return this.originalStartTime;
            }
        }
    }

    public class OccurrenceItemId : ItemId
    {
        /// <summary>
        /// -1 marks "no index": GetItemString writes an Index attribute only for values of 0 or
        /// more.
        /// </summary>
        private int index = -1;

        public OccurrenceItemId()
        {
        }

        public OccurrenceItemId(string id)
        {
            base.id = id;
        }

        public OccurrenceItemId(string id, string changeKey)
        {
            base.id = id;
            base.changeKey = changeKey;
        }

        public OccurrenceItemId(string id, int index)
        {
            base.id = id;
            this.index = index;
        }

        public OccurrenceItemId(string id, string changeKey, int index)
        {
            base.id = id;
            base.changeKey = changeKey;
            this.index = index;
        }

        internal OccurrenceItemId(XmlTextReader reader)
        {
            XmlParse(reader);
        }

        /// <summary>
        /// Id and ChangeKey are taken from attributes of the current node before the loop, so the
        /// reader must be on the OccurrenceItemId start tag. The loop then only skips nodes until
        /// the element closes, and any child content is ignored.
        /// </summary>
        private void XmlParse(XmlTextReader reader)
        {
            this.id = reader.GetAttribute(Constants.IdAttribute);
            this.changeKey = reader.GetAttribute(Constants.ChangeKeyAttribute);

            while ( true )
            {
                if ( reader.LocalName == "OccurrenceItemId" )
                {
                    if ( reader.NamespaceURI == Constants.TypesNamespace )
                    {
                        if ( reader.NodeType == XmlNodeType.EndElement )
                        {
                            break;
                        }
                        else if ( reader.IsEmptyElement )
                        {
                            break;
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }
                else
                {
                    reader.Read();
                }
            }
        }

        /// <summary>
        /// Attributes are added only when set. Example: id "A", index 2 and no change key give
        /// &lt;t:OccurrenceItemId Id="A" Index="2"/&gt;.
        /// </summary>
        internal override string GetItemString()
        {
            string attachement = "";

            if ( id != null )
            {
                attachement += " Id=\"" + id + "\"";
            }

            if ( changeKey != null )
            {
                attachement += " ChangeKey=\"" + changeKey + "\"";
            }

            if ( index > -1 )
            {
                attachement += " Index=\"" + index + "\"";
            }

            return "<t:OccurrenceItemId" + attachement + "/>";
        }

        /// <summary>
        /// Returns the inherited Id property when an id is present, otherwise the base ItemId text.
        /// </summary>
        public override string ToString()
        {
            if ( id != null )
            {
                return this.Id;
            }

            return base.ToString();
        }

        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                this.index = value;
            }
        }
    }

}

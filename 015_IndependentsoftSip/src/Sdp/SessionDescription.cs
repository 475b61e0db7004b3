/*
 * Converts SDP text to and from an object model. The public Parse splits the text into trimmed
 * lines and hands them to the private Parse. The private Parse sorts the lines by their
 * two-character prefix into per-type buffers and groups each "m=" line with every line after it,
 * up to the next "m=" line. Only after that does it convert the buffers into owner, connection,
 * bandwidth, time, key, attribute and media objects. ToString rebuilds the text in a fixed order,
 * skipping null or empty parts except the version and time lines. Collection fields are created
 * with the instance and exposed through get-only properties, so callers fill them in place.
 */
using System;
using System.Collections;
using System.IO;

namespace Independentsoft.Sip.Sdp
{
    public class SessionDescription
    {
    
        private int version;	
        private string name;
        private string description;	
        private string uri;
        /// <summary>
        /// Starts non-null, so ToString writes an owner line even for a new instance or for text
        /// without an "o=" line.
        /// </summary>
        private Owner owner = new Owner();
        private EmailAddressCollection emailAddresses = new EmailAddressCollection();
        private PhoneNumberCollection phoneNumbers = new PhoneNumberCollection();
        private Connection connection;
        private BandwidthCollection bandwidths = new BandwidthCollection();
        /// <summary>
        /// Unlike the other collections, this one is written by ToString even when it is empty.
        /// </summary>
        private TimeCollection time = new TimeCollection();
        private EncryptionKey encryptionKey;
        private AttributeCollection attributes = new AttributeCollection();
        private MediaCollection media = new MediaCollection();

        public SessionDescription()
        {        
        }

        /// <summary>
        /// Each line is trimmed so that prefix checks such as StartsWith("v=") still match when the
        /// line has leading whitespace.
        /// </summary>
        public static SessionDescription Parse(string sessionDescription)
        {
            string line;
            ArrayList list = new ArrayList();

            using(StringReader stringReader = new StringReader(sessionDescription))
            {
                while((line = stringReader.ReadLine()) != null)
                {
                    list.Add(line.Trim());
                }
            }

            return Parse(list);
        }

        /// <summary>
        /// Works in two passes. The first pass only collects raw strings per prefix. The second
        /// pass converts them, so a conversion error is raised after the whole text has been
        /// scanned.
        /// </summary>
        private static SessionDescription Parse(ArrayList list)
        {
            SessionDescription sessionDescription = new SessionDescription();

            // Single-value fields are appended with +=, so repeated lines are concatenated: "s=A"
            // then "s=B" gives the name "AB". An empty buffer later means the field is left unset.
            string v = "";
            string o = "";
            string s = "";
            string i = "";
            string u = "";

            ArrayList email = null;
            ArrayList phone = null;

            string c = "";

            ArrayList bandwith = null;

            ArrayList t = null;

            string k = "";
            ArrayList a = null;
            ArrayList m = null;

            // Becomes true at the first "m=" line. From then on, only the media branch can match,
            // so session-level prefixes after it are never read as session fields.
            bool appendtM = false;
            int i2 = 0;

            while(i2 < list.Count)
            {
                string row = (string)list[i2];

                // A line before the first "m=" that matches no prefix is dropped silently.
                if(appendtM == false && row.StartsWith("v="))
                {
                    v += row.Substring(2);
                }
                else if(appendtM == false && row.StartsWith("o="))
                {
                    o += row.Substring(2);
                }
                else if(appendtM == false && row.StartsWith("s="))
                {
                    s += row.Substring(2);                
                }
                else if(appendtM == false && row.StartsWith("i="))
                {
                    i += row.Substring(2);
                }
                else if(appendtM == false && row.StartsWith("u="))
                {
                    u += row.Substring(2);
                }
                else if(appendtM == false && row.StartsWith("e="))
                {
                    if(email == null)
                    {
                        email = new ArrayList();
                    }

                    email.Add(row.Substring(2));                
                }
                else if(appendtM == false && row.StartsWith("p="))
                {
                    if(phone == null)
                    {
                        phone = new ArrayList();
                    }

                    phone.Add(row.Substring(2));                
                }
                else if(appendtM == false && row.StartsWith("c="))
                {
                    c += row.Substring(2);   
                }
                else if(appendtM == false && row.StartsWith("b="))
                {
                    string bandwidthString;
                    int j;
                    
                    if(bandwith == null)
                    {
                        bandwith = new ArrayList();
                    }

                    bandwidthString = row.Substring(2);
                    bandwith.Add(bandwidthString);

                    // Takes the following consecutive "b=" lines in this same pass. The outer loop
                    // would also handle them one by one, so the result is the same either way.
                    j = 1;
                    while(i2 + j < list.Count)
                    {
                        string nextRow = (string)list[i2+j];
                        if(nextRow.StartsWith("b="))
                        {
                            bandwith.Add(nextRow.Substring(2));
                        }
                        else
                        {
                            break;
                        }

                        j++;
                    }

                    // Moves i2 to the last consumed line so the i2++ below lands on the first
                    // unconsumed one. For example, "b=" lines at 4 and 5 and a "t=" line at 6 stop
                    // j at 2, so i2 becomes 5 and then 6.
                    i2 = i2 + (j-1);
                }
                else if(appendtM == false && row.StartsWith("t="))
                {
                    // Keeps the "t=" prefix and joins any directly following "r=" or "z=" lines
                    // with CRLF. Time.Parse therefore receives whole lines, not bare values.
                    string timeString = row;
                    int j;
                    string nextRow;

                    if(t == null)
                    {
                        t = new ArrayList();
                    }

                    for(j=1; (i2+j)<list.Count; j++)
                    {
                        nextRow = (string)list[i2+j];
                        
                        if(nextRow.StartsWith("r=") || nextRow.StartsWith("z="))
                        {
                            timeString += "\r\n";
                            timeString += nextRow;
                        }
                        else
                        {
                            break;
                        }                                                
                    }

                    t.Add(timeString);
                    // Same advance as for bandwidths. A "t=" line at 3 with one "r=" line at 4
                    // leaves j at 2, so the next row read is 5.
                    i2 = i2 + (j-1);
                }
                else if(appendtM == false && row.StartsWith("k="))
                {
                    k += row.Substring(2);
                }
                else if(appendtM == false && row.StartsWith("a="))
                {
                    string attributeString;  
                    int j;
                    
                    if(a == null)
                    {
                        a = new ArrayList();
                    }

                    attributeString = row.Substring(2);
                    a.Add(attributeString);
 
                    j = 1;
                    while(i2 + j < list.Count)
                    {
                        string nextRow = (string)list[i2+j];
                        if(nextRow.StartsWith("a="))
                        {
                            a.Add(nextRow.Substring(2));
                        }
                        else
                        {
                            break;
                        }

                        j++;
                    }

                    i2 = i2 + (j-1);
                }
                else if(row.StartsWith("m="))
                {
                    appendtM = true;
                    string mediaString = row;
                    int j;
                    string nextRow;

                    if(m == null)
                    {
                        m = new ArrayList();
                    }

                    // Every line up to the next "m=" line is appended, whatever its prefix, so
                    // media-level "c=", "b=" and "a=" lines go to Media.Parse and not to the
                    // session fields.
                    for(j=1; (i2+j)<list.Count; j++)
                    {
                        nextRow = (string)list[i2+j];
                        
                        if(nextRow.StartsWith("m="))
                        {
                            break;
                        }
                        else
                        {
                            mediaString += "\r\n";
                            mediaString += nextRow;
                        }                                                
                    }

                    m.Add(mediaString);
                    i2 = i2 + (j-1);
                }
                                
                // Always moves past the current row. Branches that consumed extra rows have
                // already added them to i2.
                i2++;
            }

            // A missing "v=" line leaves version at 0. A value that is not an integer makes
            // Convert.ToInt32 throw FormatException.
            if(v.Length > 0)
            {
                sessionDescription.version = Convert.ToInt32(v);                
            }

            if(o.Length > 0)
            {
                sessionDescription.owner = Sdp.Owner.Parse(o);
            }

            if(s.Length > 0)
            {
                sessionDescription.name = s;
            }

            if(i.Length > 0)
            {
                sessionDescription.description = i;
            }

            if(u.Length > 0)
            {
                sessionDescription.uri = u;
            }

            if(email != null && email.Count > 0)
            {
                // Reuses i2 as the loop counter, because the scan loop is finished at this point.
                for(i2 = 0; i2 < email.Count; i2++)
                {              
                    sessionDescription.emailAddresses.Add((string)email[i2]);              
                }
            }

            if(phone != null && phone.Count > 0)
            {
                for(i2 = 0; i2 < phone.Count; i2++)
                {              
                    sessionDescription.phoneNumbers.Add((string)phone[i2]);              
                }
            }

            if(c.Length > 0)
            {
                sessionDescription.connection = Sip.Sdp.Connection.Parse(c);
            }

            if(bandwith != null && bandwith.Count > 0)
            {
                for(i2 = 0; i2 < bandwith.Count; i2++)
                {
                    string bandwidthString = (string)bandwith[i2];

                    // Splits at the first colon, and the text after it must be an integer. "AS:64"
                    // gives the key "AS" and the value 64. A value with no colon makes Substring
                    // throw, and a non-integer value makes Convert.ToInt32 throw.
                    int index = bandwidthString.IndexOf(":");
                    string key = bandwidthString.Substring(0, index);
                    int value = Convert.ToInt32(bandwidthString.Substring(index + 1));

                    sessionDescription.bandwidths.Add(key, value);
                }
            }
          
            // Each string still starts with "m=" and holds that block's following lines joined by
            // CRLF.
            if(m != null && m.Count > 0)
            {
                for(i2 = 0; i2 < m.Count; i2++)
                {              
                    string mediaString = (string)m[i2];
                    Media media = Sip.Sdp.Media.Parse(mediaString);

                    sessionDescription.media.Add(media);
                }
            }

            if(t != null && t.Count > 0)
            {
                for(i2 = 0; i2 < t.Count; i2++)
                {              
                    string timeString = (string)t[i2];
                    Time time = Sip.Sdp.Time.Parse(timeString);

                    sessionDescription.time.Add(time);
                }
            }
           
            if(k.Length > 0)
            {
                sessionDescription.encryptionKey = Sip.Sdp.EncryptionKey.Parse(k);
            }

            if(a != null && a.Count > 0)
            {
                for(i2 = 0; i2 < a.Count; i2++)
                {              
                    string attributeString = (string)a[i2];

                    // Splits only at the first colon. "rtpmap:0 PCMU/8000" gives the key "rtpmap"
                    // and the value "0 PCMU/8000". A value with no colon, such as "sendrecv", goes
                    // through the single-argument Add.
                    int index = attributeString.IndexOf(":");
                    if(index == -1)
                    {
                        sessionDescription.attributes.Add(attributeString);
                    }
                    else
                    {
                        string key = attributeString.Substring(0, index);
                        string value = attributeString.Substring(index + 1);

                        sessionDescription.attributes.Add(key, value);
                    }
                }
            }
           
            return sessionDescription;
        }

        /// <summary>
        /// Writes parts in the order v, o, s, i, u, e, p, c, b, t, k, a, m, each preceded by CRLF
        /// except the first.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            // Always written, so the default 0 appears as "v=0" when no version was set.
            str = str + "v=" + version;

            if(owner != null)
            {
                // No prefix is added here, unlike for name, description and uri, so the line's
                // prefix comes from Owner.ToString.
                str = str + "\r\n" + owner.ToString();
            }

            if(name != null)
            {
                str = str + "\r\n" + "s=" + name;
            }

            if(description != null)
            {
                str = str + "\r\n" + "i=" + description;
            }

            if(uri != null)
            {
                str = str + "\r\n" + "u=" + uri;
            }

            if(emailAddresses.Count > 0)
            {
                str = str + "\r\n" + emailAddresses.ToString();
            }

            if(phoneNumbers.Count > 0)
            {
                str = str + "\r\n" + phoneNumbers.ToString();
            }

            if(connection != null)
            {
                str =  str + "\r\n" + connection.ToString();
            }

            if(bandwidths.Count > 0)
            {
                str = str + "\r\n" + bandwidths.ToString();
            }

            // Written without a Count check, unlike the other collections.
            str = str + "\r\n" + time.ToString(); 

            if(encryptionKey != null)
            {
                str =  str + "\r\n" + encryptionKey.ToString();
            }

            if(attributes.Count > 0)
            {
                str = str + "\r\n" + attributes.ToString();
            }
            
            if(media.Count > 0)
            {
                str = str + "\r\n" + media.ToString();
            }

            // Ends the text with a CRLF after the last part.
            str += "\r\n";
            return str;
        }

        public int Version
        {
            get{return version;}
            set{version = value;}
        }

        /// <summary>
        /// Setting this to null leaves the owner line out of ToString.
        /// </summary>
        public Owner Owner
        {
            get{return owner;}
            set{owner = value;}
        }
        public string Name
        {
            get{return name;}
            set{name = value;}
        }

        public string Description
        {
            get{return description;}
            set{description = value;}
        }

        public string Uri
        {
            get{return uri;}
            set{uri = value;}
        }

        /// <summary>
        /// Has no setter. The collection lives as long as the instance and is changed through the
        /// returned reference.
        /// </summary>
        public EmailAddressCollection EmailAddresses
        {
            get{return emailAddresses;}
        }

        public PhoneNumberCollection PhoneNumbers
        {
            get{return phoneNumbers;}
        }

        public Connection Connection
        {
            get{return connection;}
            set{connection = value;}
        }

        public BandwidthCollection Bandwidths
        {
            get{return bandwidths;}
        }

        public TimeCollection Time
        {
            get{return time;}
        }

        /// <summary>
        /// Has no setter, so this value can only come from a "k=" line read by Parse.
        /// </summary>
        public EncryptionKey EncryptionKey
        {
            get{return encryptionKey;}
        }

        public AttributeCollection Attributes
        {
            get{return attributes;}
        }

        public MediaCollection Media
        {
            get{return media;}
        }
    }
}

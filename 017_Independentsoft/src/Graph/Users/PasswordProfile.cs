/*
 * Holds a password and two flags that require a password change at the next sign-in, one of them
 * with multi-factor authentication. The internal constructor reads all three values from a parsed
 * JSON object. ToCreateJson and ToUpdateJson write them as a JSON object string, with the password
 * escaped by JsonEscape and the flags written as JSON booleans. Create output always carries both
 * flags. Update output with no names writes a flag only when it is true.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Graph.Users
{
    public class PasswordProfile : ICreatable, IUpdatable  
    {      
        public bool ForceChangePasswordNextSignIn;  
        public bool ForceChangePasswordNextSignInWithMfa;
        public string Password;

        public PasswordProfile()
        {
        }

        private static string JsonEscape(string value)
        {
            if (value == null)
            {
                return "";
            }

            StringBuilder sb = new StringBuilder(value.Length);

            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < 0x20 || c == '\u2028' || c == '\u2029')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }

            return sb.ToString();
        }

        internal PasswordProfile(JsonObject obj) 
        {
            ForceChangePasswordNextSignIn = obj.GetBooleanValue("forceChangePasswordNextSignIn");
            ForceChangePasswordNextSignInWithMfa = obj.GetBooleanValue("forceChangePasswordNextSignInWithMfa");
            Password = obj.GetStringValue("password");
        }

        public string ToCreateJson()
        {
            string data = "{";

            // bool.ToString gives "True" or "False", and ToLower turns these into the JSON
            // literals true and false. Both flags are always written, even when false.
            data += String.Format("\"forceChangePasswordNextSignIn\":{0},", ForceChangePasswordNextSignIn.ToString().ToLower());

            data += String.Format("\"forceChangePasswordNextSignInWithMfa\":{0},", ForceChangePasswordNextSignInWithMfa.ToString().ToLower());

            if (Password != null)
            {
                data += String.Format("\"password\":\"{0}\",", JsonEscape(Password));
            }

            // The password block may be skipped, so the comma after the second flag may be the
            // last one to trim.
            data = data.TrimEnd(',');

            data += "}";

            return data;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// With an empty or null list, only true flags and a non-null password are written.
        /// Clearing a flag to false therefore needs its name passed explicitly.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string data = "{";

            // && binds before ||. With no names and the flag false, nothing is written, and
            // ["forceChangePasswordNextSignIn"] writes the flag whatever its value.
            if (propertyNames.Contains("forceChangePasswordNextSignIn") || propertyNames.Count == 0 && ForceChangePasswordNextSignIn == true)
            {
                data += String.Format("\"forceChangePasswordNextSignIn\":{0},", ForceChangePasswordNextSignIn.ToString().ToLower());
            }

            if (propertyNames.Contains("forceChangePasswordNextSignInWithMfa") || propertyNames.Count == 0 && ForceChangePasswordNextSignInWithMfa == true)
            {
                data += String.Format("\"forceChangePasswordNextSignInWithMfa\":{0},", ForceChangePasswordNextSignInWithMfa.ToString().ToLower());
            }

            // If "password" is named while Password is null, the output is "password":"".
            if(propertyNames.Contains("password") || propertyNames.Count == 0 && Password != null)
            {
                data += String.Format("\"password\":\"{0}\",", JsonEscape(Password));
            }

            data = data.TrimEnd(',');

            data += "}";

            return data;
        }
    }
}

/*
 * Holds a FILLIN field's prompt text, default value and prompt-once flag, which Parse reads from a
 * field instruction and ToString writes back as instruction text. Parse cuts off the keyword,
 * takes the \d switch as the prompt-once flag and the text after \" as the default, then unescapes
 * both strings. ToString applies the opposite escaping. Clone copies the three fields into a new
 * instance, and CloneField returns that copy through the Field base type.
 */
using System;

namespace Independentsoft.Office.Word.Fields
{
    public class FillIn : Field
    {
        private const string name = "FILLIN";

        /// <summary>
        /// Prompt and default stay null until parsed or set, and ToString leaves out whichever is
        /// null.
        /// </summary>
        private string promptText;
        private string defaultValue;
        private bool promptOnce;

        public FillIn()
        {
        }

        /// <summary>
        /// Used for an existing field instruction; a null or empty value leaves all three fields
        /// unset.
        /// </summary>
        internal FillIn(string value)
        {
            Parse(value);
        }

        private void Parse(string value)
        {
            if (value == null)
            {
                return;
            }

            if (value.Length <= 0)
            {
                return;
            }

            value = value.Trim();

            // The text kept runs from the first space to the end, so quoted prompts and the default
            // value marker are parsed below.
            int index = value.IndexOf("\"");
            if (index > -1)
            {
                int nextIndex = value.IndexOf(" ");
                if (nextIndex > -1)
                {
                    // Keeps everything after the keyword, including quoted text.
                    value = value.Substring(nextIndex);
                }
            }
            else
            {
                int firstIndex = value.IndexOf(" ");
                if (firstIndex > -1)
                {
                    value = value.Substring(firstIndex);
                }
            }

            value = value.Trim();

            // Every \d is removed once the flag is set, so the switch does not end up in the
            // prompt or default text taken below.
            if (value.IndexOf("\\d") > 0)
            {
                promptOnce = true;
                value = value.Replace("\\d", "");
                value = value.Trim();
            }

            // Everything after the first \" becomes the default, and only the text before it stays
            // as the prompt; for example "Your name" \""John Doe" gives the default "John Doe" and
            // the prompt "Your name", whose outer quotes are trimmed below.
            if (value.IndexOf("\\\"") > 0)//default value
            {
                int lastIndex = value.IndexOf("\\\"");

                defaultValue = value.Substring(lastIndex + 2);
                defaultValue = defaultValue.Trim();

                value = value.Substring(0, lastIndex);
                value = value.Trim();
            }

            if (value.Length > 0)
            {
                promptText = value;
            }

            // Outer quotes are trimmed and the escapes written by ToString are undone, %% back to
            // % and @ back to a double quote.
            if (promptText != null && promptText.Length > 0)
            {
                promptText = promptText.Trim();
                promptText = promptText.Trim(new char[] { '"' });
                promptText = promptText.Replace("%%", "%");
                promptText = promptText.Replace("@", "\"");
            }

            if (defaultValue != null && defaultValue.Length > 0)
            {
                defaultValue = defaultValue.Trim();
                defaultValue = defaultValue.Trim(new char[] { '"' });
                defaultValue = defaultValue.Replace("%%", "%");
                defaultValue = defaultValue.Replace("@", "\"");
            }
        }

        /// <summary>
        /// Built with the public constructor, so the copy is filled field by field and nothing is
        /// parsed again.
        /// </summary>
        public FillIn Clone()
        {
            FillIn item = new FillIn();
            item.promptText = promptText;
            item.defaultValue = defaultValue;
            item.promptOnce = promptOnce;

            return item;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
        {
            string value = "FILLIN";

            if (promptText != null)
            {
                string promptString = promptText;
                promptString = promptString.Replace("%", "%%");
                promptString = promptString.Replace("\"", "@");
                if (promptString.IndexOf(' ') > -1)
                {
                    promptString = "\"" + promptString + "\"";
                }
                value = value + " " + promptString;
            }

            if (defaultValue != null)
            {
                string defaultString = defaultValue;
                defaultString = defaultString.Replace("%", "%%");
                defaultString = defaultString.Replace("\"", "@");
                if(defaultString.IndexOf(' ') > -1)
                {
                    defaultString = "\"" + defaultString + "\"";
                }
                // The default is written straight after the \" switch, which is where Parse looks
                // for it.
                value = value + " \\\"" + defaultString;
            }

            if (promptOnce == true)
            {
                value = value + " \\d";
            }

            return value;
        }

        public string PromptText
        {
            get
            {
                return promptText;
            }
            set
            {
                promptText = value;
            }
        }

        public string DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                defaultValue = value;
            }
        }

        public bool PromptOnce
        {
            get
            {
                return promptOnce;
            }
            set
            {
                promptOnce = value;
            }
        }
    }
}

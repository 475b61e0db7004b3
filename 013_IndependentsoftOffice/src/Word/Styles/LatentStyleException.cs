
namespace Independentsoft.Office.Word.Styles
{
    /// <summary>
    /// Specifies the data about the details for a particular style.
    /// </summary>
    public class LatentStyleException
    {
        private string name;
        /// <summary>
        /// Here False is both the default and the "not set" state. Only True or another value is
        /// written, so an explicit False is never written.
        /// </summary>
        private ExtendedBoolean locked = ExtendedBoolean.False;
        private ExtendedBoolean primary = ExtendedBoolean.False;
        private ExtendedBoolean semiHidden = ExtendedBoolean.False;
        /// <summary>
        /// A value of -1 or lower leaves uiPriority out of the output.
        /// </summary>
        private int userInterfacePriority = -1;
        private ExtendedBoolean unhideWhenUsed = ExtendedBoolean.False;

        /// <summary>
        /// Initializes a new instance of the LatentStyleException class.
        /// </summary>
        public LatentStyleException()
        {
        }

        /// <summary>
        /// Gets a deep copy of the current object.
        /// </summary>
        /// <returns>A deep copy of the current object.</returns>
        public LatentStyleException Clone()
        {
            LatentStyleException copy = new LatentStyleException();
            copy.locked = locked;
            copy.name = name;
            copy.primary = primary;
            copy.semiHidden = semiHidden;
            copy.unhideWhenUsed = unhideWhenUsed;
            copy.userInterfacePriority = userInterfacePriority;

            return copy;
        }

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string returnValue = "";

            // A null name leaves the attribute out. The name is escaped for XML because it goes
            // inside a quoted attribute.
            if (name != null)
            {
                returnValue = returnValue + " w:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            // Any value other than True or False is written as "0".
            if (locked != ExtendedBoolean.False)
            {
                if (locked == ExtendedBoolean.True)
                {
                    returnValue = returnValue + " w:locked=\"1\"";
                }
                else
                {
                    returnValue = returnValue + " w:locked=\"0\"";
                }
            }

            if (primary != ExtendedBoolean.False)
            {
                if (primary == ExtendedBoolean.True)
                {
                    returnValue = returnValue + " w:qFormat=\"1\"";
                }
                else
                {
                    returnValue = returnValue + " w:qFormat=\"0\"";
                }
            }

            if (semiHidden != ExtendedBoolean.False)
            {
                if (semiHidden == ExtendedBoolean.True)
                {
                    returnValue = returnValue + " w:semiHidden=\"1\"";
                }
                else
                {
                    returnValue = returnValue + " w:semiHidden=\"0\"";
                }
            }

            if (userInterfacePriority > -1)
            {
                returnValue = returnValue + " w:uiPriority=\"" + userInterfacePriority + "\"";
            }

            if (unhideWhenUsed != ExtendedBoolean.False)
            {
                if (unhideWhenUsed == ExtendedBoolean.True)
                {
                    returnValue = returnValue + " w:unhideWhenUsed=\"1\"";
                }
                else
                {
                    returnValue = returnValue + " w:unhideWhenUsed=\"0\"";
                }
            }

            return "<w:lsdException" + returnValue + "/>";
        }

        /// <summary>
        /// Gets or sets the name of the latent style.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether or not the latent style is available for user to use.
        /// </summary>
        public ExtendedBoolean Locked
        {
            get
            {
                return locked;
            }
            set
            {
                locked = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether or not the current latent style is to be displayed within the Quick Styles.
        /// </summary>
        public ExtendedBoolean Primary
        {
            get
            {
                return primary;
            }
            set
            {
                primary = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether or not the latent style is available in the UI for user application.
        /// </summary>
        public ExtendedBoolean SemiHidden
        {
            get
            {
                return semiHidden;
            }
            set
            {
                semiHidden = value;
            }
        }

        /// <summary>
        /// Gets or sets the user interface priority of the latent style.
        /// </summary>
        public int UserInterfacePriority
        {
            get
            {
                return userInterfacePriority;
            }
            set
            {
                userInterfacePriority = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether or not the latent style is shown in the UI once it is used.
        /// </summary>
        public ExtendedBoolean UnhideWhenUsed
        {
            get
            {
                return unhideWhenUsed;
            }
            set
            {
                unhideWhenUsed = value;
            }
        }
    }
}

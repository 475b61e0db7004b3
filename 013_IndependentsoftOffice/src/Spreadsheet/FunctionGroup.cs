namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Specifies a list of Any Functions for the Function Group.
    /// </summary>
    public class FunctionGroup
    {
        private string name; 

        /// <summary>
        /// Initializes a new instance of the FunctionGroup class.
        /// </summary>
        public FunctionGroup()
        {
        }

        /// <summary>
        /// Returns a clone of FunctionGroup instance.
        /// </summary>
        /// <returns>Clone of FunctionGroup instance.</returns>
        public FunctionGroup Clone()
        {
            // Name is the only state, so this copy is complete.
            return new FunctionGroup() { name = name };
        }

        /// <summary>
        /// Returns the XML representation.
        /// </summary>
        /// <returns>XML representation.</returns>
        public override string ToString()
        {
            string xml = "";

            if(name != null)
            {
                // The name is escaped because it is written inside an attribute; a null name gives
                // "<fg />".
                xml += "name=\"" + Util.ConvertToValidXml(name) + "\" ";
            }

            return "<fg " + xml + "/>";
        }

        /// <summary>
        /// Gets or sets the name of the Function Group for this datum position.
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
    }
}

/*
 * Models a scenario element: a named set of input cells with comment, user, hidden and locked
 * flags. The internal constructor reads the attributes from the current element, then collects
 * each inputCells child into the list until the scenario ends. ToString writes the same shape
 * back, with a count attribute taken from the list size, and Clone deep-copies the cells.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class Scenario
    {
        /// <summary>
        /// The list is created up front and exposed live through InputCells, so callers add cells
        /// to it directly.
        /// </summary>
        private IList<InputCell> inputCells = new List<InputCell>();
        private string comment;
        private bool hidden;
        private bool locked;
        private string name;
        private string user;

        public Scenario()
		{

		}

        internal Scenario(Iso29500ExpressionReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must sit on the scenario start element, because the attributes are taken
        /// before the loop moves the reader. The locals share the field names, so the fields are
        /// assigned through this.
        /// </summary>
        private void Parse(Iso29500ExpressionReader reader)
        {
            string comment = reader.Value.GetAttribute("comment");
            string hidden = reader.Value.GetAttribute("hidden");
            string locked = reader.Value.GetAttribute("locked");
            string name = reader.Value.GetAttribute("name");
            string user = reader.Value.GetAttribute("user");

            if (comment != null)
            {
                this.comment = comment;
            }

            // A missing or empty attribute leaves the flag at false.
            if (hidden != null && hidden.Length > 0)
            {
                this.hidden = StringHelper.ParseBoolean(hidden);
            }

            if (locked != null && locked.Length > 0)
            {
                this.locked = StringHelper.ParseBoolean(locked);
            }

            if (name != null)
            {
                this.name = name;
            }

            if (user != null)
            {
                this.user = user;
            }

            while (true)
            {
                // Each inputCells element becomes one InputCell. Attributes that are absent keep
                // the InputCell defaults, and a non-numeric numFmtId makes Int32.Parse throw.
                if (reader.Value.IsStartElement() && reader.Value.LocalName == "inputCells" && reader.Value.NamespaceURI == Namespace.Main)
                {
                    string deleted = reader.Value.GetAttribute("deleted");
                    string numberFormatId = reader.Value.GetAttribute("numFmtId");
                    string reference = reader.Value.GetAttribute("r");
                    string undone = reader.Value.GetAttribute("undone");
                    string value = reader.Value.GetAttribute("val");

                    InputCell inputCell = new InputCell();

                    if (deleted != null && deleted.Length > 0)
                    {
                        inputCell.Deleted = StringHelper.ParseBoolean(deleted);
                    }

                    if (numberFormatId != null && numberFormatId.Length > 0)
                    {
                        inputCell.NumberFormatID = Int32.Parse(numberFormatId);
                    }

                    if (reference != null)
                    {
                        inputCell.Reference = reference;
                    }

                    if (undone != null && undone.Length > 0)
                    {
                        inputCell.Undone = StringHelper.ParseBoolean(undone);
                    }

                    if (value != null)
                    {
                        inputCell.Value = value;
                    }

                    inputCells.Add(inputCell);
                }

                // An empty scenario element ends the loop at once. Otherwise the loop runs until
                // the scenario end tag, skipping any other nodes it meets.
                if (reader.Value.LocalName == "scenario" && reader.Value.NamespaceURI == Namespace.Main && (reader.Value.NodeType == XmlNodeType.EndElement || reader.Value.IsEmptyElement))
                {
                    break;
                }

                reader.Value.Read();
            }
        }

        /// <summary>
        /// Each InputCell is cloned, so changes to cells in the copy do not reach the original.
        /// </summary>
        public Scenario Clone()
        {
            Scenario scenario = new Scenario();

            foreach (InputCell inputCell in inputCells)
            {
                scenario.inputCells.Add(inputCell.Clone());
            }
            
            scenario.comment = comment;
            scenario.hidden = hidden;
            scenario.locked = locked;
            scenario.name = name;
            scenario.user = user;

            return scenario;
        }

        /// <summary>
        /// The count attribute follows the list size and is left out when the list is empty. Hidden
        /// and locked appear only when true. For example, name "A" with one cell gives
        /// "&lt;scenario count=\"1\" name=\"A\"&gt;" followed by the cell and the closing tag.
        /// </summary>
        public override string ToString()
        {
            string scenarioValue = "";

            string xml = "";

            if (inputCells.Count > 0)
            {
                scenarioValue = scenarioValue + " count=\"" + inputCells.Count.ToString() + "\"";
            }

            if (comment != null)
            {
                // Comment, name and user are escaped, so quotes or angle brackets in them cannot
                // break the attribute.
                scenarioValue = scenarioValue + " comment=\"" + NamespaceManager.GetEscapedXml(comment) + "\"";
            }

            if (hidden)
            {
                scenarioValue = scenarioValue + " hidden=\"1\"";
            }

            if (locked)
            {
                scenarioValue = scenarioValue + " locked=\"1\"";
            }

            if (name != null)
            {
                scenarioValue = scenarioValue + " name=\"" + NamespaceManager.GetEscapedXml(name) + "\"";
            }

            if (user != null)
            {
                scenarioValue = scenarioValue + " user=\"" + NamespaceManager.GetEscapedXml(user) + "\"";
            }

            xml = "<scenario" + scenarioValue + ">";

            for (int i = 0; i < inputCells.Count; i++)
            {
                xml = xml + inputCells[i].ToString();
            }

            xml = xml + "</scenario>";

            return xml;
        }

        /// <summary>
        /// Has no setter: the list instance is fixed, and edits to it change what ToString writes.
        /// </summary>
        public IList<InputCell> InputCells
        {
            get
            {
                return inputCells;
            }
        }

        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
            }
        }


        public bool IsHidden
        {
            get
            {
                return hidden;
            }
            set
            {
                hidden = value;
            }
        }

        public bool IsLocked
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


        public string User
        {
            get
            {
                return user;
            }
            set
            {
                user = value;
            }
        }
    }
}

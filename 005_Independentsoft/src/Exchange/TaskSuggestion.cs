/*
 * Holds one task suggestion read from an Exchange Web Services response: where it sits (Position),
 * the task text and the users it is assigned to. The internal constructor takes an XmlTextReader
 * already at or inside a TaskSuggestion element and moves it forward node by node, filling fields
 * from matching child elements in the types namespace. The public constructor leaves the defaults.
 * Values are exposed through getters only, though the Assignees list itself can still be changed
 * by callers.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// TaskSuggestion.
    /// </summary> 
    public class TaskSuggestion
    {
        /// <summary>
        /// Stays Other when the response has no Position element or it is empty.
        /// </summary>
        private Position position = Position.Other;
        private string task;
        private IList<EmailUser> assignees = new List<EmailUser>();

        /// <summary>
        /// Ititializes a new TaskSuggestion instance.
        /// </summary>
        public TaskSuggestion()
        {
        }

        internal TaskSuggestion(XmlTextReader reader)
        {
            ParseResponse(reader);
        }

        /// <summary>
        /// Each pass tests the current node against the known child elements, then checks for the
        /// end of TaskSuggestion (an end tag or a self-closing tag), and only otherwise advances
        /// one node; the reader is left on that closing node.
        /// </summary>
        private void ParseResponse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Position" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string positionItem = reader.ReadString();

                    if (positionItem != null && positionItem.Length > 0)
                    {
                        // Enum.Parse is case-sensitive here and throws ArgumentException for a
                        // name that is not a Position member.
                        position = (Position)Enum.Parse(typeof(Position), positionItem);
                    }
                }

                else if (reader.IsStartElement() && reader.LocalName == "Task" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    task = reader.ReadString();
                }

                else if (reader.IsStartElement() && reader.LocalName == "Assignees" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Walks the Assignees children, building one EmailUser from the reader at each
                    // EmailUser start tag; an empty <Assignees/> exits at once and adds no users.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "EmailUser" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            EmailUser assignee = new EmailUser(reader);
                            assignees.Add(assignee);
                        }

                        if (reader.LocalName == "Assignees" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }
                            else if (reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }

                if (reader.LocalName == "TaskSuggestion" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Returns a string that represents the current TaskSuggestion.
        /// </summary>
        /// <returns>A string that represents the current TaskSuggestion.</returns>
        public override string ToString()
        {
            // Gives the task text when one was parsed, otherwise the base object's type name.
            if (task != null)
            {
                return task;
            }

            return base.ToString();
        }

        public Position Position
        {
            get { return position; }
        }

        public string Task
        {
            get { return task; }
        }

        public IList<EmailUser> Assignees
        {
            get { return assignees; }
        }
    }
}

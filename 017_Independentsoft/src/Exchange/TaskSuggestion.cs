/*
 * Reads one task suggestion from an XML stream and exposes it through read-only properties. The
 * reader is passed from the constructor to Parse. Parse moves forward node by node, filling the
 * task text, the position and the assignee list. It stops at the end tag, or the empty form, of
 * the enclosing AddTaskSuggestion element.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the suggestion by a user to assign a task to the people the user works with.
	/// </summary>
	public class TaskSuggestion
	{
		private string task;
		/// <summary>
		/// Stays Other unless a non-empty Position element is read.
		/// </summary>
		private Position position = Position.Other;
		/// <summary>
		/// Created up front so Assignees is never null, even when no Assignees element appears.
		/// </summary>
		private IList<EmailUser> assignees = new List<EmailUser>();

		public TaskSuggestion()
		{
		}

		internal TaskSuggestion(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while(true) 
			{
				if(reader.IsStartElement() && reader.LocalName == "Position" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string positionString = reader.ReadString();

					if(positionString != null)
					{
						if(positionString.Length > 0)
						{
							position = EnumUtil.ParsePosition(positionString);
						}
					}
					
				}
				else if(reader.IsStartElement() && reader.LocalName == "Task" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					task = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "Assignees" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Collects every Email child as an EmailUser until the reader reaches the
					// Assignees end tag; an empty Assignees element ends the loop at once with
					// nothing added.
					while(true)
					{
						if(reader.IsStartElement() && reader.LocalName == "Email" && reader.NamespaceURI == Constants.TypesNamespace)
						{

							EmailUser emailUser = new EmailUser(reader);
							assignees.Add(emailUser);
						}

						if(reader.LocalName == "Assignees" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				
				// Runs after every branch on whatever node the reader now sits on; this is the
				// only exit from the loop.
				if(reader.LocalName == "AddTaskSuggestion" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public override string ToString()
		{
			if(task != null)
			{
				return task;
			}
			else
			{
				return base.ToString();
			}
		}

		public Position Position
		{
			get
			{
				return position;
			}
		}

		public string Task
		{
			get
			{
				return task;
			}
		}

		public IList<EmailUser> Assignees
		{
			get
			{
				return assignees;
			}
		}
	}
}

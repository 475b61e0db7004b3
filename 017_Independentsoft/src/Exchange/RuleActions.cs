/*
 * Holds the actions of a mailbox rule and converts them to and from XML in the types namespace.
 * The internal constructor fills the fields by walking an XmlTextReader through ParseInternal.
 * ToXml writes the same fields back as a t:Actions element, in the same order that ParseInternal
 * checks them. The public properties expose the fields directly, and the five lists have no
 * setters, so callers change them in place. A false flag, an Importance.None, a null folder or
 * item id and an empty list are left out of the output, and a missing element parses back to that
 * same default.
 */
namespace Independentsoft.Exchange
{
	public  class RuleActions
	{
		/// <summary>
		/// Category names, written as t:String children of t:AssignCategories. ParseInternal
		/// appends to this list rather than replacing it.
		/// </summary>
		private System.Collections.Generic.IList<string> assignCategories = new System.Collections.Generic.List<string>();
		private FolderId copyToFolder;
		private bool delete;
		private System.Collections.Generic.IList<Mailbox> forwardAsAttachmentToRecipients = new System.Collections.Generic.List<Mailbox>();
		private System.Collections.Generic.IList<Mailbox> forwardToRecipients = new System.Collections.Generic.List<Mailbox>();
		/// <summary>
		/// Importance.None marks that there is no importance action. ToXml skips it, and
		/// ParseInternal keeps it when MarkImportance is missing or empty.
		/// </summary>
		private Importance markImportance = Importance.None;
		private bool markAsRead;
		private FolderId moveToFolder;
		private bool permanentDelete;
		private System.Collections.Generic.IList<Mailbox> redirectToRecipients = new System.Collections.Generic.List<Mailbox>();
		private System.Collections.Generic.IList<Mailbox> sendSMSAlertToRecipients = new System.Collections.Generic.List<Mailbox>();
		private ItemId serverReplyWithMessage;
		private bool stopProcessingRules;
		
		
		/// <summary>
		/// Creates an empty action set. ToXml on it yields just
		/// &lt;t:Actions&gt;&lt;/t:Actions&gt;.
		/// </summary>
		public  RuleActions()
		{
		}
		
		/// <summary>
		/// Parsing starts at the reader's current node. The Actions check at the end of each pass
		/// lets the reader start on the Actions start tag, and parsing stops at the closing Actions
		/// tag or at an empty Actions element.
		/// </summary>
		internal RuleActions(System.Xml.XmlTextReader reader)
		{
			ParseInternal(reader);
		}
		
		
		private void  ParseInternal(System.Xml.XmlTextReader reader)
		{
			// IsStartElement first moves past whitespace and comments. After a text child or a
			// list child, the reader sits on that child's end tag, or on the empty list element.
			// The later blocks in the same pass then don't match, and the Read at the bottom moves
			// on to the next sibling.
			while (reader.IsStartElement())
			{
				if (reader.LocalName == "AssignCategories" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Steps node by node through the category list. The exit test also accepts an
					// empty <t:AssignCategories/>, which has no end tag, so the loop stops there
					// and does not walk on past the list.
					while (true)
					{
						if (reader.IsStartElement())
						{
							if (reader.LocalName == "String" && reader.NamespaceURI == Constants.TypesNamespace)
							{
								// ReadString leaves the reader on the String end tag, and the Read
								// below steps past it. An empty String element adds an empty
								// category.
								string val = reader.ReadString();
								assignCategories.Add(val);
							}
						}
						
						if (reader.LocalName == "AssignCategories" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						
						reader.Read();
					}
				}
				
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "CopyToFolder" && reader.NamespaceURI == Constants.TypesNamespace)
					{
						while (true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "FolderId" && reader.NamespaceURI == Constants.TypesNamespace)
								{
									// If more than one FolderId child appears, each one replaces
									// the one before, so the last one wins.
									copyToFolder = new FolderId(reader, "FolderId");
								}
							}
							
							if (reader.LocalName == "CopyToFolder" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
							{
								break;
							}
							
							reader.Read();
						}
					}
				}
				
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "Delete" && reader.NamespaceURI == Constants.TypesNamespace)
					{
						// ReadString returns an empty string for an empty element. The length
						// check treats that as missing, so the flag stays false.
						string deleteStr = reader.ReadString();
						
						if (deleteStr != null && deleteStr.Length > 0)
						{
							// Boolean.Parse accepts true or false in any letter case and throws
							// FormatException on any other text. The exception passes out through
							// the constructor.
							delete = System.Boolean.Parse(deleteStr);
						}
					}
				}
				
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "ForwardAsAttachmentToRecipients" && reader.NamespaceURI == Constants.TypesNamespace)
					{
						while (true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "Address" && reader.NamespaceURI == Constants.TypesNamespace)
								{
									// Each Address child becomes one Mailbox, appended in document
									// order. The same pattern fills the other three recipient
									// lists.
									Mailbox mailbox = new Mailbox(reader, "Address");
									forwardAsAttachmentToRecipients.Add(mailbox);
								}
							}
							
							if (reader.LocalName == "ForwardAsAttachmentToRecipients" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
							{
								break;
							}
							
							reader.Read();
						}
					}
				}
				
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "ForwardToRecipients" && reader.NamespaceURI == Constants.TypesNamespace)
					{
						while (true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "Address" && reader.NamespaceURI == Constants.TypesNamespace)
								{
									Mailbox mailbox = new Mailbox(reader, "Address");
									forwardToRecipients.Add(mailbox);
								}
							}
							
							if (reader.LocalName == "ForwardToRecipients" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
							{
								break;
							}
							
							reader.Read();
						}
					}
				}
				
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "MarkImportance" && reader.NamespaceURI == Constants.TypesNamespace)
					{
						string markImportanceStr = reader.ReadString();
						
						if (markImportanceStr != null && markImportanceStr.Length > 0)
						{
							// EnumConverter.ParseImportance turns the element text into the
							// Importance value.
							markImportance = EnumConverter.ParseImportance(markImportanceStr);
						}
					}
				}
				
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "MarkAsRead" && reader.NamespaceURI == Constants.TypesNamespace)
					{
						string markAsReadStr = reader.ReadString();
						
						if (markAsReadStr != null && markAsReadStr.Length > 0)
						{
							markAsRead = System.Boolean.Parse(markAsReadStr);
						}
					}
				}
				
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "MoveToFolder" && reader.NamespaceURI == Constants.TypesNamespace)
					{
						while (true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "FolderId" && reader.NamespaceURI == Constants.TypesNamespace)
								{
									moveToFolder = new FolderId(reader, "FolderId");
								}
							}
							
							if (reader.LocalName == "MoveToFolder" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
							{
								break;
							}
							
							reader.Read();
						}
					}
				}
				
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "PermanentDelete" && reader.NamespaceURI == Constants.TypesNamespace)
					{
						string permanentDeleteStr = reader.ReadString();
						
						if (permanentDeleteStr != null && permanentDeleteStr.Length > 0)
						{
							permanentDelete = System.Boolean.Parse(permanentDeleteStr);
						}
					}
				}
				
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "RedirectToRecipients" && reader.NamespaceURI == Constants.TypesNamespace)
					{
						while (true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "Address" && reader.NamespaceURI == Constants.TypesNamespace)
								{
									Mailbox mailbox = new Mailbox(reader, "Address");
									redirectToRecipients.Add(mailbox);
								}
							}
							
							if (reader.LocalName == "RedirectToRecipients" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
							{
								break;
							}
							
							reader.Read();
						}
					}
				}
				
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "SendSMSAlertToRecipients" && reader.NamespaceURI == Constants.TypesNamespace)
					{
						while (true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "Address" && reader.NamespaceURI == Constants.TypesNamespace)
								{
									Mailbox mailbox = new Mailbox(reader, "Address");
									sendSMSAlertToRecipients.Add(mailbox);
								}
							}
							
							if (reader.LocalName == "SendSMSAlertToRecipients" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
							{
								break;
							}
							
							reader.Read();
						}
					}
				}
				
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "ServerReplyWithMessage" && reader.NamespaceURI == Constants.TypesNamespace)
					{
						// Unlike the folder actions, here the ItemId is built from the
						// ServerReplyWithMessage element itself, not from a nested child.
						serverReplyWithMessage = new ItemId(reader, "ServerReplyWithMessage");
					}
				}
				
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "StopProcessingRules" && reader.NamespaceURI == Constants.TypesNamespace)
					{
						string stopProcessingRulesStr = reader.ReadString();
						
						if (stopProcessingRulesStr != null && stopProcessingRulesStr.Length > 0)
						{
							stopProcessingRules = System.Boolean.Parse(stopProcessingRulesStr);
						}
					}
				}

                // Ends the walk on the closing Actions tag or on an empty Actions element. Without
                // the empty case, the Read below would move past the element and into whatever
                // follows it.
                if (reader.LocalName == "Actions" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

				// Steps past the end tag of the child just handled, or into an element that no
				// block above recognised.
				reader.Read();
			}
		}
		
		
		/// <summary>
		/// Builds the result by plain string concatenation with a fixed t: prefix. The result is
		/// well-formed XML only inside a document that binds t to the types namespace.
		/// </summary>
		internal string ToXml()
		{
			string xml = "<t:Actions>";
			
			if (assignCategories != null)
			{
				if (assignCategories.Count > 0)
				{
					xml += "<t:AssignCategories>";
					
					// Null entries are skipped, not written. So categories "A", null, "B" give two
					// String elements, and a list holding only nulls still writes an empty
					// AssignCategories element.
					for (int i = 0; i < assignCategories.Count; i++)
					{
						if (assignCategories[i] != null)
						{
	                        // Category text is user text placed between tags, so it goes through
	                        // Util.EscapeXml before it is added.
	                        xml += "<t:String>" + Util.EscapeXml(assignCategories[i].ToString()) + "</t:String>";
						}
					}
					
					xml += "</t:AssignCategories>";
				}
			}
			
			if (copyToFolder != null)
			{
				xml += "<t:CopyToFolder>";
				xml += copyToFolder.ToXml();
				xml += "</t:CopyToFolder>";
			}
			
			// Flags are written only when true. False is expressed by leaving the element out,
			// which parses back to false.
			if (delete)
			{
				xml += "<t:Delete>true</t:Delete>";
			}
			
			if (forwardAsAttachmentToRecipients.Count > 0)
			{
				xml += "<t:ForwardAsAttachmentToRecipients>";
				
				for (int i = 0; i < forwardAsAttachmentToRecipients.Count; i++)
				{
					// Each Mailbox writes itself under the element name t:Address, which is the
					// name ParseInternal looks for when reading the list back.
					xml += forwardAsAttachmentToRecipients[i].ToXml("t:Address");
				}
				
				xml += "</t:ForwardAsAttachmentToRecipients>";
			}
			
			if (forwardToRecipients.Count > 0)
			{
				xml += "<t:ForwardToRecipients>";
				
				for (int i = 0; i < forwardToRecipients.Count; i++)
				{
					xml += forwardToRecipients[i].ToXml("t:Address");
				}
				
				xml += "</t:ForwardToRecipients>";
			}
			
			// FormatImportance produces the element text. Importance.None is never written.
			if (markImportance != Importance.None)
			{
				xml += "<t:MarkImportance>" + EnumConverter.FormatImportance(markImportance) + "</t:MarkImportance>";
			}
			
			if (markAsRead)
			{
				xml += "<t:MarkAsRead>true</t:MarkAsRead>";
			}
			
			if (moveToFolder != null)
			{
				xml += "<t:MoveToFolder>";
				xml += moveToFolder.ToXml();
				xml += "</t:MoveToFolder>";
			}
			
			if (permanentDelete)
			{
				xml += "<t:PermanentDelete>true</t:PermanentDelete>";
			}
			
			if (redirectToRecipients.Count > 0)
			{
				xml += "<t:RedirectToRecipients>";
				
				for (int i = 0; i < redirectToRecipients.Count; i++)
				{
					xml += redirectToRecipients[i].ToXml("t:Address");
				}
				
				xml += "</t:RedirectToRecipients>";
			}
			
			if (sendSMSAlertToRecipients.Count > 0)
			{
				xml += "<t:SendSMSAlertToRecipients>";
				
				for (int i = 0; i < sendSMSAlertToRecipients.Count; i++)
				{
					xml += sendSMSAlertToRecipients[i].ToXml("t:Address");
				}
				
				xml += "</t:SendSMSAlertToRecipients>";
			}
			
			// Unlike the folder ids, the reply item is written through GetItemString inside the
			// wrapper, not through a ToXml call.
			if (serverReplyWithMessage != null)
			{
				xml += "<t:ServerReplyWithMessage>";
				xml += serverReplyWithMessage.GetItemString();
				xml += "</t:ServerReplyWithMessage>";
			}
			
			if (stopProcessingRules)
			{
				xml += "<t:StopProcessingRules>true</t:StopProcessingRules>";
			}
			
			// An instance with no actions set still produces the empty Actions wrapper, never an
			// empty string.
			xml += "</t:Actions>";
			
			return xml;
		}
		
		/// <summary>
		/// No setter. Callers add or remove categories on the returned list, which is the same
		/// instance that ToXml reads.
		/// </summary>
		public System.Collections.Generic.IList<string> AssignCategories
		{
			get
			{
				return assignCategories;
			}
			
		}
		/// <summary>
		/// Setting this to null removes the CopyToFolder action from the output.
		/// </summary>
		public FolderId CopyToFolder
		{
			get
			{
				return copyToFolder;
			}
			
			set
			{
				this.copyToFolder = value;
			}
			
		}
		public bool Delete
		{
			get
			{
				return delete;
			}
			
			set
			{
				this.delete = value;
			}
			
		}
		/// <summary>
		/// The four recipient lists are returned as the live instances. Entries added here are
		/// written out by ToXml, and a null entry would fail in its ToXml call.
		/// </summary>
		public System.Collections.Generic.IList<Mailbox> ForwardAsAttachmentToRecipients
		{
			get
			{
				return forwardAsAttachmentToRecipients;
			}
			
		}
		public System.Collections.Generic.IList<Mailbox> ForwardToRecipients
		{
			get
			{
				return forwardToRecipients;
			}
			
		}
		/// <summary>
		/// Set this to Importance.None to drop the importance action.
		/// </summary>
		public Importance MarkImportance
		{
			get
			{
				return markImportance;
			}
			
			set
			{
				this.markImportance = value;
			}
			
		}
		public bool MarkAsRead
		{
			get
			{
				return markAsRead;
			}
			
			set
			{
				this.markAsRead = value;
			}
			
		}
		/// <summary>
		/// Setting this to null removes the MoveToFolder action from the output.
		/// </summary>
		public FolderId MoveToFolder
		{
			get
			{
				return moveToFolder;
			}
			
			set
			{
				this.moveToFolder = value;
			}
			
		}
		public bool PermanentDelete
		{
			get
			{
				return permanentDelete;
			}
			
			set
			{
				this.permanentDelete = value;
			}
			
		}
		public System.Collections.Generic.IList<Mailbox> RedirectToRecipients
		{
			get
			{
				return redirectToRecipients;
			}
			
		}
		public System.Collections.Generic.IList<Mailbox> SendSMSAlertToRecipients
		{
			get
			{
				return sendSMSAlertToRecipients;
			}
			
		}
		/// <summary>
		/// Setting this to null removes the ServerReplyWithMessage action from the output.
		/// </summary>
		public ItemId ServerReplyWithMessage
		{
			get
			{
				return serverReplyWithMessage;
			}
			
			set
			{
				this.serverReplyWithMessage = value;
			}
			
		}
		/// <summary>
		/// When this is false, ToXml writes no StopProcessingRules element at all.
		/// </summary>
		public bool StopProcessingRules
		{
			get
			{
				return stopProcessingRules;
			}
			
			set
			{
				this.stopProcessingRules = value;
			}
			
		}
	}
}

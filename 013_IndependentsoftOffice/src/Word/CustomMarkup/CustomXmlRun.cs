/*
 * Holds one run-level customXml element: its element and namespace attribute values, its
 * properties, and an ordered list of child paragraph content. Parse starts on the opening tag and
 * walks the reader node by node. It hands each recognised child start element to that type's
 * reader constructor and stops at the matching closing tag at the same depth. ToString writes the
 * element back as XML text, GetContentElements flattens the child tree into one list, and Clone
 * builds a new instance from clones of the children and properties.
 */
using Independentsoft.Office.Word.Fields;
using Independentsoft.Office.Word.Math;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.CustomMarkup
{
	/// <summary>
	/// Because it implements IParagraphContent, an instance can sit in another instance's content
	/// list, which is how nested customXml elements are held.
	/// </summary>
	public class CustomXmlRun : IContentRunContent, IParagraphContent, IContentElement, IRunTrackChangeContent 
	{
		/// <summary>
		/// Value of the element attribute; stays null when the attribute is absent, and ToString
		/// then leaves it out.
		/// </summary>
		private string name;
		/// <summary>
		/// Value of the namespace attribute; null means ToString writes no namespace attribute.
		/// </summary>
		private string ns;
		/// <summary>
		/// Children in document order; ToString emits them in this order and skips null entries.
		/// </summary>
		private IList<IParagraphContent> content = new List<IParagraphContent>();
		/// <summary>
		/// Starts as an empty instance and is replaced only when Parse meets a customXmlPr child,
		/// so ToString and Clone call into it without a null check.
		/// </summary>
		private CustomXmlProperties properties = new CustomXmlProperties();

		public CustomXmlRun()
		{

		}

		/// <summary>
		/// The reader must be positioned on the customXml start element, because Parse reads the
		/// attributes from the current node and takes its depth as the boundary.
		/// </summary>
		internal CustomXmlRun(InternalXmlReader reader)
		{
			Parse(reader);
		}

		public void AddRun(Run run)
		{ 
			Add(run);
		}
		
		public void AddSmartTag(SmartTag smartTag)
		{ 
			Add(smartTag);
		}
		
		/// <summary>
		/// Appends at the end with no check for null or duplicates; the same object added twice is
		/// written twice by ToString.
		/// </summary>
		public void Add(IParagraphContent contentElement)
		{
			content.Add(contentElement);
		}
		
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "customXml";
			// Nodes deeper than this belong inside the element, while a node back at this depth
			// named customXml marks its end.
			int readerDepth = reader.XmlReader.Depth;

			// GetAttribute returns null for a missing attribute, so the field stays null rather
			// than empty.
			name = reader.XmlReader.GetAttribute("element", Independentsoft.Office.Namespace.W);
			ns = reader.XmlReader.GetAttribute("namespace", Independentsoft.Office.Namespace.W);
			
			// The loop leaves only through the break at the closing tag; otherwise the Read at the
			// bottom moves one node forward each pass.
			while (true)
			{
				// Any node below the start tag is tested against the names that follow; text,
				// whitespace and unrecognised elements match none and are passed over by the Read
				// at the bottom.
				if (reader.XmlReader.Depth > readerDepth)
				{
					// A second customXmlPr would replace the first, keeping only the last one
					// read.
					if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlPr" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						properties = new CustomXmlProperties(reader);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						Run run = new Run(reader);
						content.Add(run);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "smartTag" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						SmartTag smartTag = new SmartTag(reader);
						content.Add(smartTag);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXml" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						// Recursion for nested customXml: the inner instance records its own depth
						// and stops at its own closing tag, so it is not mistaken for this
						// element's end.
						CustomXmlRun customXmlRun = new CustomXmlRun(reader);
						content.Add(customXmlRun);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdt" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						StructuredDocumentTagRun structuredDocumentTag = new StructuredDocumentTagRun(reader);
						content.Add(structuredDocumentTag);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fldSimple" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						SimpleField simpleField = new SimpleField(reader);
						content.Add(simpleField);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "hyperlink" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						Hyperlink hyperlink = new Hyperlink(reader);
						content.Add(hyperlink);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "proofErr" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						ProofingError proofingError = new ProofingError(reader);
						content.Add(proofingError);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						RangePermissionEnd rangePermissionEnd = new RangePermissionEnd(reader);
						content.Add(rangePermissionEnd);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						RangePermissionStart rangePermissionStart = new RangePermissionStart(reader);
						content.Add(rangePermissionStart);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "del" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						DeletedRunContent deleted = new DeletedRunContent(reader);
						content.Add(deleted);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						InsertedRunContent inserted = new InsertedRunContent(reader);
						content.Add(inserted);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFrom" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						MoveFromRunContent moveFrom = new MoveFromRunContent(reader);
						content.Add(moveFrom);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveTo" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						MoveToRunContent moveTo = new MoveToRunContent(reader);
						content.Add(moveTo);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMath" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.M)
					{  
						OfficeMath officeMath = new OfficeMath(reader);
						content.Add(officeMath);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMathPara" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.M)
					{
						MathParagraph mathParagraph = new MathParagraph(reader);
						content.Add(mathParagraph);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						BookmarkEnd bookmarkEnd = new BookmarkEnd(reader);
						content.Add(bookmarkEnd);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						BookmarkStart bookmarkStart = new BookmarkStart(reader);
						content.Add(bookmarkStart);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						MoveFromRangeEnd moveFromRangeEnd = new MoveFromRangeEnd(reader);
						content.Add(moveFromRangeEnd);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(reader);
						content.Add(moveFromRangeStart);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(reader);
						content.Add(moveToRangeEnd);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						MoveToRangeStart moveToRangeStart = new MoveToRangeStart(reader);
						content.Add(moveToRangeStart);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						// The range start and end markers below are separate sibling elements, so
						// each is added as its own entry and no pairing is checked here.
						CustomXmlDeletionEnd rangeEnd = new CustomXmlDeletionEnd(reader);
						content.Add(rangeEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W) 
					{
						CustomXmlDeletionStart rangeStart = new CustomXmlDeletionStart(reader);
						content.Add(rangeStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W) 
					{
						CustomXmlInsertionEnd rangeEnd = new CustomXmlInsertionEnd(reader);
						content.Add(rangeEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W) 
					{
						CustomXmlInsertionStart rangeStart = new CustomXmlInsertionStart(reader);
						content.Add(rangeStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W) 
					{
						CustomXmlMoveFromEnd rangeEnd = new CustomXmlMoveFromEnd(reader);
						content.Add(rangeEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W) 
					{
						CustomXmlMoveFromStart rangeStart = new CustomXmlMoveFromStart(reader);
						content.Add(rangeStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W) 
					{
						CustomXmlMoveToEnd rangeEnd = new CustomXmlMoveToEnd(reader);
						content.Add(rangeEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W) 
					{
						CustomXmlMoveToStart rangeStart = new CustomXmlMoveToStart(reader);
						content.Add(rangeStart);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						CommentRangeStart commentRangeStart = new CommentRangeStart(reader);
						content.Add(commentRangeStart);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{  
						CommentRangeEnd commentRangeEnd = new CommentRangeEnd(reader);
						content.Add(commentRangeEnd);
					}
				}

				// Example: for <w:customXml w:element="b"><w:r/></w:customXml> read at depth 3,
				// the run at depth 4 is parsed, and the end tag at depth 3 triggers the break. A
				// self-closing customXml breaks on the first pass through IsEmptyElement, before
				// any Read.
				if (reader.XmlReader.Depth == readerDepth && reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
				{
					if(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						// The reader is left on the closing or empty node, so advancing past it is
						// left to the caller.
						break;
					}
				}
				
				reader.XmlReader.Read();	
			}
		}

		/// <summary>
		/// Each direct child is followed by everything its own GetContentElements returns, giving a
		/// depth-first list that leaves out this instance. Example: content [A, H] where H returns
		/// [R2] yields A, A's elements, H, R2.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contentElements = new List<IContentElement>();
			
			foreach(IParagraphContent paragraphContent in content)
			{
				contentElements.Add(paragraphContent);
				
				foreach(IContentElement contentElement in paragraphContent.GetContentElements())
				{
					contentElements.Add(contentElement);
				}
			}
			
			return contentElements;
		}
		
		/// <summary>
		/// Each child is cloned through its own Clone, so the copy gets a separate content list;
		/// name and ns are strings and are assigned directly.
		/// </summary>
		public CustomXmlRun Clone()
		{
			CustomXmlRun customXmlRun = new CustomXmlRun();
			
			foreach(IParagraphContent paragraphContent in content)
			{
				customXmlRun.content.Add(paragraphContent.Clone());
			}
			
			customXmlRun.name = name;
			customXmlRun.ns = ns;
			customXmlRun.properties = properties.Clone();
			return customXmlRun;
		}

		/// <summary>
		/// Explicit interface implementations forward to the public Clone, so a clone made through
		/// either interface is still a CustomXmlRun.
		/// </summary>
		IRunTrackChangeContent IRunTrackChangeContent.Clone()
		{
			return Clone();
		}

		IParagraphContent IParagraphContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Example: ns "urn:a" and name "b" produce &lt;customXml namespace="urn:a"
		/// element="b"&gt;, with namespace always written before element. Attribute values pass
		/// through Util.EncodeEscapeCharacters before they are placed inside the quotes.
		/// </summary>
		public override string ToString()
		{
			string outer = "";			

			if(ns != null)
			{
				outer += " namespace=\"" + Util.EncodeEscapeCharacters(ns) + "\"";				
			}

			if(name != null)
			{
				outer += " element=\"" + Util.EncodeEscapeCharacters(name) + "\"";				
			}

			string xml = "<customXml" + outer + ">";
			
			string propertiesXml = properties.ToString();
			
			// The properties markup is written only when CustomXmlProperties.IsEmpty judges the
			// generated string not empty.
			if (!CustomXmlProperties.IsEmpty(propertiesXml))
			{
				xml += propertiesXml;
			}

			// A null entry added through Add or Content is skipped here and produces no output.
			for (int i = 0; i < content.Count; i++)
			{
				if(content[i] != null)
				{
					xml += content[i].ToString();
				}
			}
			
			xml += "</customXml>";
			
			return xml;
		}
		
		/// <summary>
		/// Read from and written to the element attribute.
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
		/// Read from and written to the namespace attribute.
		/// </summary>
		public string Namespace 
		{
			get
			{
				return ns;
			}
			set
			{
				ns = value;
			}
		}
		
		/// <summary>
		/// Returns the live list rather than a copy, so items added or removed through it change
		/// what ToString, Clone and GetContentElements see.
		/// </summary>
		public IList<IParagraphContent> Content 
		{
			get
			{
				return content;
			}
		}
		
		/// <summary>
		/// There is no setter; callers edit the same properties object in place, and only Parse or
		/// Clone assign a new one.
		/// </summary>
		public CustomXmlProperties Properties 
		{
			get
			{
				return properties;
			}
		}
	}
}

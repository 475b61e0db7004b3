/*
 * Holds the parsed contents of a revisions XML part as twelve typed lists, one for each revision
 * element kind, and turns them back into a complete XML document. The byte-array constructor
 * streams the buffer through InternalXmlReader. For each recognised start element, it hands the
 * reader to that element type's constructor, which reads the element's attributes and moves the
 * reader on before the loop continues. Clone rebuilds every list from per-item Clone calls, and
 * ToString joins each item's own XML inside a revisions root. The public properties return the
 * live lists, so edits made through them show up in later Clone and ToString calls.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
	public class RevisionSet
	{
		/// <summary>
		/// Each list is created with the object and never replaced, so the properties can hand it
		/// out without null checks and callers may add or remove items directly. An element kind
		/// absent from the input leaves its list empty, and that list then writes nothing.
		/// </summary>
		private IList<RevisionAutoFormat> revisionAutoFormats = new List<RevisionAutoFormat>(); 
		private IList<RevisionCellChange> revisionCellChanges = new List<RevisionCellChange>(); 	
		private IList<RevisionMergeConflict> revisionMergeConflicts = new List<RevisionMergeConflict>(); 
		private IList<RevisionCellComment> revisionCellComments = new List<RevisionCellComment>(); 	
		private IList<RevisionCustomView> revisionCustomViews = new List<RevisionCustomView>(); 
		private IList<RevisionDefinedName> revisionDefinedNames = new List<RevisionDefinedName>(); 
		private IList<RevisionFormat> revisionFormats = new List<RevisionFormat>(); 
		private IList<RevisionInsertSheet> revisionInsertSheets = new List<RevisionInsertSheet>(); 
		private IList<RevisionCellMove> revisionCellMoves = new List<RevisionCellMove>(); 
		private IList<RevisionQueryTable> revisionQueryTables = new List<RevisionQueryTable>(); 
		private IList<RevisionRowColumn> revisionRowColumns = new List<RevisionRowColumn>(); 
		private IList<RevisionSheetName> revisionSheetNames = new List<RevisionSheetName>(); 
	
		internal string               referenceId;
	
		public RevisionSet()
		{
		}

		/// <summary>
		/// Parsing runs inside the constructor, so if reading fails the exception escapes and the
		/// caller gets no object.
		/// </summary>
		internal RevisionSet(byte[] buffer)
		{
			Parse(buffer);
		}
	
		private void Parse(byte[] buffer)
		{
			// The stream is disposed when the loop ends. By then each element object has already
			// taken its attributes during its own construction.
			using(MemoryStream stream = new MemoryStream(buffer))
			{
				InternalXmlReader reader = new InternalXmlReader(stream);
			
				// Visits nodes in document order. Only start elements whose local name and
				// namespace both match are turned into objects; a same-named element in another
				// namespace is ignored. Other elements are stepped into rather than skipped, so a
				// matching element nested inside an unrecognised wrapper is still collected.
				// Within each list, items keep the order in which they appear in the input.
				while(reader.XmlReader.Read())
				{	
					// The constructor receives the reader while it sits on the start tag, the only
					// place the element's attributes can be read. Whatever node the constructor
					// leaves the reader on is where the next Read continues from.
					if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "raf" && reader.XmlReader.NamespaceURI == Util.S)
					{						
						RevisionAutoFormat revisionAutoFormat = new RevisionAutoFormat(reader);
						revisionAutoFormats.Add(revisionAutoFormat);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rcc" && reader.XmlReader.NamespaceURI == Util.S)
					{
						RevisionCellChange revisionCellChange = new RevisionCellChange(reader);
						revisionCellChanges.Add(revisionCellChange);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rcft" && reader.XmlReader.NamespaceURI == Util.S)
					{
						RevisionMergeConflict revisionMergeConflict = new RevisionMergeConflict(reader);
						revisionMergeConflicts.Add(revisionMergeConflict);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rcmt" && reader.XmlReader.NamespaceURI == Util.S)
					{
						RevisionCellComment revisionCellComment = new RevisionCellComment(reader);
						revisionCellComments.Add(revisionCellComment);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rcv" && reader.XmlReader.NamespaceURI == Util.S)
					{
					    RevisionCustomView revisionCustomView = new RevisionCustomView(reader);
						revisionCustomViews.Add(revisionCustomView);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rdn" && reader.XmlReader.NamespaceURI == Util.S)
					{
						RevisionDefinedName definedNameRevision = new RevisionDefinedName(reader);
						revisionDefinedNames.Add(definedNameRevision);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rfmt" && reader.XmlReader.NamespaceURI == Util.S)
					{
						RevisionFormat revisionFormat = new RevisionFormat(reader);
						revisionFormats.Add(revisionFormat);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ris" && reader.XmlReader.NamespaceURI == Util.S)
					{
						RevisionInsertSheet revisionInsertSheet = new RevisionInsertSheet(reader);
						revisionInsertSheets.Add(revisionInsertSheet);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rm" && reader.XmlReader.NamespaceURI == Util.S)
					{
						RevisionCellMove revisionCellMove = new RevisionCellMove(reader);
						revisionCellMoves.Add(revisionCellMove);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rqt" && reader.XmlReader.NamespaceURI == Util.S)
					{
						RevisionQueryTable revisionQueryTable = new RevisionQueryTable(reader);
						revisionQueryTables.Add(revisionQueryTable);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rrc" && reader.XmlReader.NamespaceURI == Util.S)
					{
						RevisionRowColumn revisionRowColumn = new RevisionRowColumn(reader);
						revisionRowColumns.Add(revisionRowColumn);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rsnm" && reader.XmlReader.NamespaceURI == Util.S)
					{
						RevisionSheetName revisionSheetName= new RevisionSheetName(reader);
						revisionSheetNames.Add(revisionSheetName);
					}
				}
			}
		}

		/// <summary>
		/// The new set gets new lists filled from each item's Clone in the same order, so adding or
		/// removing items in one set does not affect the other.
		/// </summary>
		public RevisionSet Clone()
		{
			RevisionSet revisionSet = new RevisionSet();
			
			foreach(RevisionAutoFormat revisionAutoFormat in revisionAutoFormats)
			{
				revisionSet.revisionAutoFormats.Add(revisionAutoFormat.Clone());
			}
			
			foreach(RevisionCellChange revisionCellChange in revisionCellChanges)
			{
				revisionSet.revisionCellChanges.Add(revisionCellChange.Clone());
			}
			
			foreach(RevisionMergeConflict revisionMergeConflict in revisionMergeConflicts)
			{
				revisionSet.revisionMergeConflicts.Add(revisionMergeConflict.Clone());
			}
			
			foreach(RevisionCellComment revisionCellComment in revisionCellComments)
			{
				revisionSet.revisionCellComments.Add(revisionCellComment.Clone());
			}
			
			foreach(RevisionCustomView revisionCustomView in revisionCustomViews)
			{
				revisionSet.revisionCustomViews.Add(revisionCustomView.Clone());
			}
			
			foreach(RevisionDefinedName definedNameRevision in revisionDefinedNames)
			{
				revisionSet.revisionDefinedNames.Add(definedNameRevision.Clone());
			}
			
			foreach(RevisionFormat revisionFormat in revisionFormats)
			{
				revisionSet.revisionFormats.Add(revisionFormat.Clone());
			}

			foreach(RevisionInsertSheet revisionInsertSheet in revisionInsertSheets)
			{
				revisionSet.revisionInsertSheets.Add(revisionInsertSheet.Clone());
			}

			foreach(RevisionCellMove revisionCellMove in revisionCellMoves)
			{
				revisionSet.revisionCellMoves.Add(revisionCellMove.Clone());
			}

			foreach(RevisionQueryTable revisionQueryTable in revisionQueryTables)
			{
				revisionSet.revisionQueryTables.Add(revisionQueryTable.Clone());
			}

			foreach(RevisionRowColumn revisionRowColumn in revisionRowColumns)
			{
				revisionSet.revisionRowColumns.Add(revisionRowColumn.Clone());
			}

			foreach(RevisionSheetName revisionSheetName in revisionSheetNames)
			{
				revisionSet.revisionSheetNames.Add(revisionSheetName.Clone());
			}

			return revisionSet;
		}

		/// <summary>
		/// Writes items grouped by kind in a fixed order: row/column, move, custom view, sheet
		/// name, insert sheet, cell change, format, auto format, defined name, comment, query
		/// table, merge conflict. This differs from the parse order, so interleaved input comes out
		/// regrouped; for example, input rcc, rsnm, rcc is written as rsnm, rcc, rcc.
		/// </summary>
		public override string ToString()
		{
			// The declaration names UTF-8, so whoever writes this string out has to encode it as
			// UTF-8 for the declaration to match the bytes.
			string value = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>";
		
			// Namespaces are declared once on the root. Children written without a prefix, such as
			// the rsnm element, fall under this default namespace.
			value += "<revisions xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">";
	
			for(int i = 0; i < revisionRowColumns.Count; i++)
			{
				value += revisionRowColumns[i].ToString();
			}
	
			for(int i = 0; i < revisionCellMoves.Count; i++)
			{
				value += revisionCellMoves[i].ToString();
			}
	
			for(int i = 0; i < revisionCustomViews.Count; i++)
			{
				value += revisionCustomViews[i].ToString();
			}
	
			for(int i = 0; i < revisionSheetNames.Count; i++)
			{
				value += revisionSheetNames[i].ToString();
			}
	
			for(int i = 0; i < revisionInsertSheets.Count; i++)
			{
				value += revisionInsertSheets[i].ToString();
			}
	
			for(int i = 0; i < revisionCellChanges.Count; i++)
			{
				value += revisionCellChanges[i].ToString();
			}
	
			for(int i = 0; i < revisionFormats.Count; i++)
			{
				value += revisionFormats[i].ToString();
			}
	
			for(int i = 0; i < revisionAutoFormats.Count; i++)
			{
				value += revisionAutoFormats[i].ToString();
			}
	
			for(int i = 0; i < revisionDefinedNames.Count; i++)
			{
				value += revisionDefinedNames[i].ToString();
			}
	
			for(int i = 0; i < revisionCellComments.Count; i++)
			{
				value += revisionCellComments[i].ToString();
			}
	
			for(int i = 0; i < revisionQueryTables.Count; i++)
			{
				value += revisionQueryTables[i].ToString();
			}
	
			for(int i = 0; i < revisionMergeConflicts.Count; i++)
			{
				value += revisionMergeConflicts[i].ToString();
			}
			
			// With every list empty, the result is just the declaration plus an empty revisions
			// element.
			value += "</revisions>";
			
			return value;	
		}

		/// <summary>
		/// Returns the live list, not a copy. The other eleven properties behave the same way, and
		/// none has a setter, so the list instance itself cannot be swapped.
		/// </summary>
		public IList<RevisionAutoFormat> RevisionAutoFormats
		{
			get{ return revisionAutoFormats;}
		}

		public IList<RevisionCellChange> RevisionCellChanges
		{
			get{ return revisionCellChanges;}
		}

		public IList<RevisionMergeConflict> RevisionMergeConflicts
		{
			get{ return revisionMergeConflicts;}
		}

		public IList<RevisionCellComment> RevisionCellComments
		{
			get{ return revisionCellComments;}
		}

		public IList<RevisionCustomView> RevisionCustomViews
		{
			get{ return revisionCustomViews;}
		}

		public IList<RevisionDefinedName> RevisionDefinedNames
		{
			get{ return revisionDefinedNames;}
		}

		public IList<RevisionFormat> RevisionFormats
		{
			get{ return revisionFormats;}
		}

		public IList<RevisionInsertSheet> RevisionInsertSheets
		{
			get{ return revisionInsertSheets;}
		}

		public IList<RevisionCellMove> RevisionCellMoves
		{
			get{ return revisionCellMoves;}
		}

		public IList<RevisionQueryTable> RevisionQueryTables
		{
			get{ return revisionQueryTables;}
		}

		public IList<RevisionRowColumn> RevisionRowColumns
		{
			get{ return revisionRowColumns;}
		}

		public IList<RevisionSheetName> RevisionSheetNames
		{
			get{ return revisionSheetNames;}
		}
	}
}

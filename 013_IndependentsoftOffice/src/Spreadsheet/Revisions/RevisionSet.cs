/*
 * Parses a tracked-changes revisions XML part into twelve typed lists, one per revision element
 * kind, and writes them back out as a single revisions element. Parsing scans the whole byte
 * buffer once and hands each recognised SpreadsheetML start element to the matching revision
 * class, which reads its own attributes and moves the shared reader to the end of that element.
 * The lists are created with the object and exposed live through getter-only properties, so
 * callers edit a set by changing those lists. Clone copies item by item into separate lists, and
 * ToString writes the lists in a fixed order by kind.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
	public class RevisionSet
	{
		#region Member Variables

		/// <summary>
		/// One list per revision kind, created when the object is constructed, so the lists are
		/// never null even for an empty set or after parsing a part with no matching elements.
		/// </summary>
		private IList<RevisionAutoFormat> revisionAutoFormats = new List<RevisionAutoFormat>();
		private IList<RevisionCellChange> revisionCellChanges = new List<RevisionCellChange>();
		private IList<RevisionMergeConflict> revisionConflicts = new List<RevisionMergeConflict>();
		private IList<RevisionCellComment> revisionCellComments = new List<RevisionCellComment>();
		private IList<RevisionCustomView> revisionCustomViews = new List<RevisionCustomView>();
		private IList<RevisionDefinedName> revisionDefinedNames = new List<RevisionDefinedName>();
		private IList<RevisionFormat> revisionFormats = new List<RevisionFormat>();
		private IList<RevisionInsertSheet> revisionInsertSheets = new List<RevisionInsertSheet>();
		private IList<RevisionCellMove> revisionCellMoves = new List<RevisionCellMove>();
		private IList<RevisionQueryTable> revisionQueryTables = new List<RevisionQueryTable>();
		private IList<RevisionRowColumn> revisionRowColumns = new List<RevisionRowColumn>();
		private IList<RevisionSheetName> revisionSheetNames = new List<RevisionSheetName>();
		
		#endregion		
		
		/// <summary>
		/// Starts an empty set; ToString on it yields only the opening and closing revisions tags.
		/// </summary>
		public RevisionSet()
		{
		}

		/// <summary>
		/// Fills the lists from the raw XML bytes of a revisions part.
		/// </summary>
		internal RevisionSet(byte[] data)
		{
			ParseXML(data);
		}

		private void ParseXML(byte[] data)
		{
			// Wraps the caller's buffer for reading; the finally block below disposes this stream
			// once parsing ends or throws.
			MemoryStream memoryStream = new MemoryStream(data);

			try
			{
				XmlTextReader reader = new XmlTextReader(memoryStream);
				// With no resolver, the reader does not fetch external DTDs or entities named in
				// the document.
				reader.XmlResolver = null;

				// Each start element is matched on both local name and namespace, so same-named
				// elements in another namespace are ignored; unmatched elements are not skipped as
				// a subtree, so the scan still descends into their children and collects any
				// matching element nested inside.
				while (reader.Read())
				{
					if (reader.IsStartElement())
					{
						if (reader.LocalName == "autoFormatId" && reader.NamespaceURI == Namespace.SpreadsheetML)
						{
							// Each revision constructor reads from the shared reader and, as
							// RevisionSheetName shows, leaves it on its own end tag or
							// self-closing tag, so the outer Read resumes after that element.
							RevisionAutoFormat revisionAutoFormat = new RevisionAutoFormat(reader);
							revisionAutoFormats.Add(revisionAutoFormat);
						}
						else if (reader.LocalName == "rcc" && reader.NamespaceURI == Namespace.SpreadsheetML)
						{
							RevisionCellChange revisionCellChange = new RevisionCellChange(reader);
							revisionCellChanges.Add(revisionCellChange);
						}
                        else if (reader.LocalName == "rm" && reader.NamespaceURI == Namespace.SpreadsheetML)
                        {
                            // Elements named rm go into the list exposed as
                            // RevisionMergeConflicts.
                            RevisionMergeConflict revisionMerge = new RevisionMergeConflict(reader);
                            revisionConflicts.Add(revisionMerge);
                        }
                        else if (reader.LocalName == "rcmt" && reader.NamespaceURI == Namespace.SpreadsheetML)
                        {
                            RevisionCellComment revisionCellComment = new RevisionCellComment(reader);
                            revisionCellComments.Add(revisionCellComment);
                        }
                        else if (reader.LocalName == "rcv" && reader.NamespaceURI == Namespace.SpreadsheetML)
                        {
                            RevisionCustomView revisionCustomView=new RevisionCustomView(reader);
                            revisionCustomViews.Add(revisionCustomView);
                        }
                        else if (reader.LocalName == "rdn" && reader.NamespaceURI == Namespace.SpreadsheetML)
                        {
                            RevisionDefinedName revisionDefinedName = new RevisionDefinedName(reader);
                            revisionDefinedNames.Add(revisionDefinedName);
                        }
                        else if (reader.LocalName == "rfmt" && reader.NamespaceURI == Namespace.SpreadsheetML)
                        {
                            RevisionFormat revisionFormat=new RevisionFormat(reader);
                            revisionFormats.Add(revisionFormat);
                        }
                        else if (reader.LocalName == "romStat" && reader.NamespaceURI == Namespace.SpreadsheetML)
                        {
                            RevisionInsertSheet revisionInsertSheet=new RevisionInsertSheet(reader);
                            revisionInsertSheets.Add(revisionInsertSheet);
                        }
                        else if (reader.LocalName == "rcv" && reader.NamespaceURI == Namespace.SpreadsheetML)
                        {
                            RevisionCellMove revisionCellMove = new RevisionCellMove(reader);
                            revisionCellMoves.Add(revisionCellMove);
                        }
                        else if (reader.LocalName == "rrQueryTable" && reader.NamespaceURI == Namespace.SpreadsheetML)
                        {
                            RevisionQueryTable revisionQueryTable=new RevisionQueryTable(reader);
                            revisionQueryTables.Add(revisionQueryTable);
                        }
                        else if (reader.LocalName == "rrRowColumn" && reader.NamespaceURI == Namespace.SpreadsheetML)
                        {
                            RevisionRowColumn revisionRowColumn=new RevisionRowColumn(reader);
                            revisionRowColumns.Add(revisionRowColumn);
                        }
                        else if (reader.LocalName == "rsnm" && reader.NamespaceURI == Namespace.SpreadsheetML)
                        {
                            RevisionSheetName revisionSheetName = new RevisionSheetName(reader);
                            revisionSheetNames.Add(revisionSheetName);
                        }                        
					}
				}
			}
			finally
			{
                if (memoryStream != null)
                {
					// Runs even when a child parser throws, for example when Int32.Parse meets a
					// non-numeric id, so the stream is released before the exception reaches the
					// caller.
					memoryStream.Dispose();
                }
			}
		}

		/// <summary>
		/// Builds an empty set and appends each item's own Clone in the original order, so the copy
		/// has separate lists and adding to or removing from them leaves this set unchanged.
		/// </summary>
		public RevisionSet Clone()
		{
			RevisionSet clone = new RevisionSet();
			foreach(RevisionAutoFormat item in this.revisionAutoFormats)
			{
			    clone.revisionAutoFormats.Add(item.Clone());
			}

			foreach(RevisionCellChange item in this.revisionCellChanges)
			{
			    clone.revisionCellChanges.Add(item.Clone());
			}

			foreach(RevisionMergeConflict item in this.revisionConflicts)
			{
			    clone.revisionConflicts.Add(item.Clone());
			}

			foreach(RevisionCellComment item in this.revisionCellComments)
			{
			    clone.revisionCellComments.Add(item.Clone());
			}

			foreach(RevisionCustomView item in this.revisionCustomViews)
			{
			    clone.revisionCustomViews.Add(item.Clone());
			}

			foreach(RevisionDefinedName item in this.revisionDefinedNames)
			{
			    clone.revisionDefinedNames.Add(item.Clone());
			}

			foreach(RevisionFormat item in this.revisionFormats)
			{
			    clone.revisionFormats.Add(item.Clone());
			}

			foreach(RevisionInsertSheet item in this.revisionInsertSheets)
			{
			    clone.revisionInsertSheets.Add(item.Clone());
			}

			foreach(RevisionCellMove item in this.revisionCellMoves)
			{
			    clone.revisionCellMoves.Add(item.Clone());
			}

			foreach(RevisionQueryTable item in this.revisionQueryTables)
			{
			    clone.revisionQueryTables.Add(item.Clone());
			}

			foreach(RevisionRowColumn item in this.revisionRowColumns)
			{
			    clone.revisionRowColumns.Add(item.Clone());
			}

			foreach(RevisionSheetName item in this.revisionSheetNames)
			{
			    clone.revisionSheetNames.Add(item.Clone());
			}

			return clone;
		}

		/// <summary>
		/// Concatenates each item's XML inside one revisions element, grouped by kind in this
		/// order: row/column, cell moves, custom views, sheet names, insert sheets, cell changes,
		/// formats, auto formats, defined names, comments, query tables, merge conflicts. The
		/// original interleaving across kinds is lost: a part holding an rcc followed by an rsnm is
		/// written with the rsnm first.
		/// </summary>
		public override string ToString()
		{
			string value = "";

			// Declares the SpreadsheetML default namespace and the r prefix for relationships on
			// the root, so the unprefixed child elements written below fall in the default
			// namespace.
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

			for (int i = 0; i < revisionSheetNames.Count; i++)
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

			for(int i = 0; i < revisionConflicts.Count; i++)
			{
				value += revisionConflicts[i].ToString();
			}

			value += "</revisions>";

			return value;
		}
		
		/// <summary>
		/// Getter-only properties that return the live lists, not copies; items added here appear
		/// in later ToString and Clone output.
		/// </summary>
		public IList<RevisionAutoFormat> RevisionAutoFormats
		{
			get
			{
				return revisionAutoFormats;
			}
		}

		public IList<RevisionCellChange> RevisionCellChanges
		{
			get
			{
				return revisionCellChanges;
			}
		}

		/// <summary>
		/// Exposes the revisionConflicts list, which parsing fills from rm elements.
		/// </summary>
		public IList<RevisionMergeConflict> RevisionMergeConflicts
		{
			get
			{
				return revisionConflicts;
			}
		}

		public IList<RevisionCellComment> RevisionCellComments
		{
			get
			{
				return revisionCellComments;
			}
		}

		public IList<RevisionCustomView> RevisionCustomViews
		{
			get
			{
				return revisionCustomViews;
			}
		}

		public IList<RevisionDefinedName> RevisionDefinedNames
		{
			get
			{
				return revisionDefinedNames;
			}
		}

		public IList<RevisionFormat> RevisionFormats
		{
			get
			{
				return revisionFormats;
			}
		}

		public IList<RevisionInsertSheet> RevisionInsertSheets
		{
			get
			{
				return revisionInsertSheets;
			}
		}

		public IList<RevisionCellMove> RevisionCellMoves
		{
			get
			{
				return revisionCellMoves;
			}
		}

		public IList<RevisionQueryTable> RevisionQueryTables
		{
			get
			{
				return revisionQueryTables;
			}
		}

		public IList<RevisionRowColumn> RevisionRowColumns
		{
			get
			{
				return revisionRowColumns;
			}
		}

		public IList<RevisionSheetName> RevisionSheetNames
		{
			get
			{
				return revisionSheetNames;
			}
		}
	}
}

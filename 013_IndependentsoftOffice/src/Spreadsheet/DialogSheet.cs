namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
	/// Represents a sheet that functions as a dialog sheet. In Excel, dialog sheets are used to create custom dialog boxes for macros.
	/// </summary>
	public class DialogSheet : Sheet
	{
		private System.Collections.Generic.IList<CustomSheetView> customSheetViews = new System.Collections.Generic.List<CustomSheetView>();
		private PageSetupSettings pageSetupSettings = new PageSetupSettings();
		private PrintOptions printOptions;
		private SheetFormatProperties sheetFormatProperties = new SheetFormatProperties();
		private SheetProperties sheetProperties = new SheetProperties();
		private SheetProtection sheetProtection;
		private System.Collections.Generic.IList<SheetView> views = new System.Collections.Generic.List<SheetView>();

		/// <summary>
		/// Initializes a new instance of the DialogSheet class.
		/// </summary>
		public DialogSheet()
		{
		}

		/// <summary>
		/// Initializes a new instance of the DialogSheet class with the specified name.
		/// </summary>
		/// <param name="name">Sheet name</param>
		public DialogSheet( string name )
		{
			this.name = name;
		}

		/// <summary>
		/// Loads the sheet from its part bytes; the package must be set first because init resolves
		/// relationship IDs through it.
		/// </summary>
		internal DialogSheet( byte[] b, ag package )
		{
			this.package = package;
			init( b );
		}

		/// <summary>
		/// Scans the part once and fills each member from the element it recognizes; unrecognized
		/// elements are read past and ignored, and the order of the branches decides which one
		/// takes an element whose name matches more than one test.
		/// </summary>
		private void init( byte[] b )
		{
			// The resolver supplies the bytes of every part in the document, keyed by the full
			// part path.
			ez resolver = ez.gkz();
			System.IO.MemoryStream stream = new System.IO.MemoryStream( b );

			// The memory stream is disposed in the finally block even when a nested constructor
			// throws while parsing.
			try
			{
				af xmlReader = new af( stream );

				while ( xmlReader.wat.Read() )
				{
					// Each test checks both the local name and the namespace, so an element with
					// the same name from another namespace is never taken for this one.
					if ( xmlReader.wat.IsStartElement() && jv.vtr(87523) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI )
					{
						headerFooterSettings = new HeaderFooterSettings( xmlReader );
						continue;
					}

					if ( xmlReader.wat.IsStartElement() && jv.vtr(87550) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI )
					{
						sheetProperties = new SheetProperties( xmlReader );
						continue;
					}

					if ( xmlReader.wat.IsStartElement() && jv.vtr(19269) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI )
					{
						string id = xmlReader.wat.GetAttribute( jv.vtr(31210), jv.vtr(24139) );

						if ( id == null )
						{
							continue;
						}
					}

					if ( xmlReader.wat.IsStartElement() && jv.vtr(87542) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI )
					{
						// Collects every child view until this element closes; an empty element
						// stops the loop at once, leaving the list unchanged.
						while ( true )
						{
							if ( xmlReader.wat.IsStartElement() && jv.vtr(87493) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI )
							{
								CustomSheetView view = new CustomSheetView( xmlReader );
								customSheetViews.Add( view );
							}

							// This test also catches the self-closing form, which raises no
							// separate end element.
							if ( jv.vtr(87542) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI && ( System.Xml.XmlNodeType.EndElement == xmlReader.wat.NodeType || xmlReader.wat.IsEmptyElement ) )
							{
								break;
							}
							// The reader only moves forward here; when a nested view is read, its
							// constructor leaves the reader where it stopped, and that position is
							// tested before the next Read.
							xmlReader.wat.Read();
						}

						continue;
					}

					if ( xmlReader.wat.IsStartElement() && jv.vtr(87487) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI )
					{
						sheetProtection = new SheetProtection( xmlReader );
						continue;
					}

					if ( xmlReader.wat.IsStartElement() && jv.vtr(74641) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI )
					{
						sheetFormatProperties = new SheetFormatProperties( xmlReader );
						continue;
					}

					if ( xmlReader.wat.IsStartElement() && jv.vtr(87509) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI )
					{
						pageSetupSettings = new PageSetupSettings( xmlReader );
						continue;
					}

					if ( xmlReader.wat.IsStartElement() && jv.vtr(77225) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI )
					{
						printOptions = new PrintOptions( xmlReader );
						continue;
					}

					if ( xmlReader.wat.IsStartElement() && jv.vtr(87459) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI )
					{
						pageMargins = new PageMargins( xmlReader );
						continue;
					}

					// An empty element is excluded before the loop, so the loop only starts when
					// it has an end element to stop at.
					if ( xmlReader.wat.IsStartElement() && !xmlReader.wat.IsEmptyElement && jv.vtr(87439) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI )
					{
						while ( true )
						{
							if ( xmlReader.wat.IsStartElement() && jv.vtr(87428) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI )
							{
								SheetView view = new SheetView( xmlReader );
								views.Add( view );
							}

							if ( jv.vtr(87439) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI && ( System.Xml.XmlNodeType.EndElement == xmlReader.wat.NodeType || xmlReader.wat.IsEmptyElement ) )
							{
								break;
							}
							xmlReader.wat.Read();
						}

						continue;
					}

					if ( xmlReader.wat.IsStartElement() && jv.vtr(19269) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI )
					{
						string relationshipID = xmlReader.wat.GetAttribute( jv.vtr(31210), jv.vtr(24139) );

						if ( relationshipID != null )
						{
							// Relationship targets are relative, such as
							// "../drawings/drawing1.xml": trimming both ends of dots and then
							// slashes gives "drawings/drawing1.xml", which is then prefixed with
							// the package root and a separator to form the key into the resolver's
							// part table.
							string drawingPath = package.wav[relationshipID].way;
							drawingPath = drawingPath.Trim( new char[] { '.' } );
							drawingPath = drawingPath.Trim( new char[] { '/' } );
							drawingPath = resolver.gkx.agh + jv.vtr(27454) + drawingPath;

							byte[] drawingData = resolver.gkx.age[drawingPath];

							// The VML part is optional; when the derived path has no data, the
							// drawing is built without a VML package.
							string vmlpath = al.akw( drawingPath );
							byte[] vmlData = resolver.gkx.age[vmlpath];

							ag vmlDrawingPackage = null;

							if ( vmlData != null )
							{
								vmlDrawingPackage = new ag( vmlData );
							}

							drawingObjects = new Independentsoft.Office.Spreadsheet.Drawing.DrawingObjects( drawingData, vmlDrawingPackage );
						}

						continue;
					}

					// Same path resolution as the drawing above, but the result is kept as the VML
					// drawing of the sheet.
					if ( xmlReader.wat.IsStartElement() && jv.vtr(87442) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI )
					{
						string relationshipID = xmlReader.wat.GetAttribute( jv.vtr(31210), jv.vtr(24139) );

						if ( relationshipID != null )
						{
							string drawingPath = package.wav[relationshipID].way;
							drawingPath = drawingPath.Trim( new char[] { '.' } );
							drawingPath = drawingPath.Trim( new char[] { '/' } );
							drawingPath = resolver.gkx.agh + jv.vtr(27454) + drawingPath;

							byte[] drawingData = resolver.gkx.age[drawingPath];

							string vmlpath = al.akw( drawingPath );
							byte[] vmlData = resolver.gkx.age[vmlpath];

							ag vmlDrawingPackage = null;

							if ( vmlData != null )
							{
								vmlDrawingPackage = new ag( vmlData );
							}

							vmlDrawing = new jd( drawingData, vmlDrawingPackage );
						}

						continue;
					}

					// Same path resolution again, stored as the legacy header and footer drawing;
					// this is the last branch, so the loop reads on without a continue.
					if ( xmlReader.wat.IsStartElement() && jv.vtr(87404) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI )
					{
						string relationshipID = xmlReader.wat.GetAttribute( jv.vtr(31210), jv.vtr(24139) );

						if ( relationshipID != null )
						{
							string drawingPath = package.wav[relationshipID].way;
							drawingPath = drawingPath.Trim( new char[] { '.' } );
							drawingPath = drawingPath.Trim( new char[] { '/' } );
							drawingPath = resolver.gkx.agh + jv.vtr(27454) + drawingPath;

							byte[] drawingData = resolver.gkx.age[drawingPath];

							string vmlpath = al.akw( drawingPath );
							byte[] vmlData = resolver.gkx.age[vmlpath];

							ag vmlDrawingPackage = null;

							if ( vmlData != null )
							{
								vmlDrawingPackage = new ag( vmlData );
							}

							legacyDrawingHeaderFooter = new jd( drawingData, vmlDrawingPackage );
						}
					}
				}
			}
			finally
			{
				// The stream is assigned before try, so it is never null here.
				if ( stream != null )
				{
					stream.Dispose();
				}
			}
		}

		/// <summary>
		/// Gets collection that specifies custorm sheet view properties. A custom sheet view saves sheet view visual properties in the document so elements such as the zoom level of a worksheet are maintained.
		/// </summary>
		public System.Collections.Generic.IList<CustomSheetView> CustomSheetViews
		{
			get { return customSheetViews; }
		}

		/// <summary>
		/// Gets worksheet page setup settings.
		/// </summary>
		public PageSetupSettings PageSetupSettings
		{
			get { return pageSetupSettings; }
		}

		/// <summary>
		/// Gets or sets print options for worksheet.
		/// </summary>
		public PrintOptions PrintOptions
		{
			get { return printOptions; }
			set { printOptions = value; }
		}

		/// <summary>
		/// Gets or sets a value of the base width of columns in characters.
		/// </summary>
		public int BaseColumnWidth
		{
			get { return sheetFormatProperties.BaseColumnWidth; }
			set { sheetFormatProperties.BaseColumnWidth = value; }
		}

		/// <summary>
		/// Gets or sets a value of custom height for column header.
		/// </summary>
		public int CustomHeight
		{
			get { return sheetFormatProperties.CustomHeight; }
			set { sheetFormatProperties.CustomHeight = value; }
		}

		/// <summary>
		/// Gets or sets a value of the default width of unhidden columns that don't have an explicitly specified width set with the Column element.
		/// </summary>
		public double DefaultColumnWidth
		{
			get { return sheetFormatProperties.DefaultColumnWidth; }
			set { sheetFormatProperties.DefaultColumnWidth = value; }
		}

		/// <summary>
		/// Gets or sets a value of the default height of unhidden rows that don't have an explicitly specified height set with the Row element.
		/// </summary>
		public double DefaultRowHeight
		{
			get { return sheetFormatProperties.DefaultRowHeight; }
			set { sheetFormatProperties.DefaultRowHeight = value; }
		}

		/// <summary>
		/// Gets or sets a value of the maximum outline level of columns in this worksheet.
		/// </summary>
		public int OutlineLevelColumn
		{
			get { return sheetFormatProperties.OutlineLevelColumn; }
			set { sheetFormatProperties.OutlineLevelColumn = value; }
		}

		/// <summary>
		/// Gets or sets a value of that maximum outline level of rows in this worksheet.
		/// </summary>
		public int OutlineLevelRow
		{
			get { return sheetFormatProperties.OutlineLevelRow; }
			set { sheetFormatProperties.OutlineLevelRow = value; }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the thickBot attribute has been used to format a bottom border.
		/// </summary>
		public bool HasThickBottomBorder
		{
			get { return sheetFormatProperties.HasThickBottomBorder; }
			set { sheetFormatProperties.HasThickBottomBorder = value; }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the thickTop attribute has been used to format a top border.
		/// </summary>
		public bool HasThickTopBorder
		{
			get { return sheetFormatProperties.HasThickTopBorder; }
			set { sheetFormatProperties.HasThickTopBorder = value; }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the specified rows is collapsed.
		/// </summary>
		public bool HiddenByDefault
		{
			get { return sheetFormatProperties.HiddenByDefault; }
			set { sheetFormatProperties.HiddenByDefault = value; }
		}

		/// <summary>
		/// Gets or sets dialog sheet protection properties.
		/// </summary>
		public SheetProtection SheetProtection
		{
			get { return sheetProtection; }
			set { sheetProtection = value; }
		}

		/// <summary>
		/// Gets collection of worksheet views. If a worksheet doesn't contain any view, Excel will automatically add a normal view. The normal view is the default view layout of an unscaled worksheet. This is the view most often used. But only Excel 2007 or Excel 2010 adds default sheet view in the saved file. Excel 2013 never adds default sheet view.
		/// </summary>
		public System.Collections.Generic.IList<SheetView> Views
		{
			get { return views; }
		}

		/// <summary>
		/// Gets outline settings.
		/// </summary>
		public OutlineProperties OutlineProperties
		{
			get { return sheetProperties.OutlineProperties; }
		}

		/// <summary>
		/// Gets print page setup settings.
		/// </summary>
		public PageSetupProperties PageSetupProperties
		{
			get { return sheetProperties.PageSetupProperties; }
		}

		/// <summary>
		/// Gets or sets color of the sheet tab.
		/// </summary>
		public SheetTabColor SheetTabColor
		{
			get { return sheetProperties.SheetTabColor; }
			set { sheetProperties.SheetTabColor = value; }
		}

		/// <summary>
		/// Gets or sets code name of the sheet.
		/// </summary>
		public string CodeName
		{
			get { return sheetProperties.CodeName; }
			set { sheetProperties.CodeName = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to allow conditional formatting calculations in the sheet.
		/// </summary>
		public bool EnableConditionalFormattingCalculations
		{
			get { return sheetProperties.EnableConditionalFormattingCalculations; }
			set { sheetProperties.EnableConditionalFormattingCalculations = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the filter mode for the sheet is enabled.
		/// </summary>
		public bool FilterMode
		{
			get { return sheetProperties.FilterMode; }
			set { sheetProperties.FilterMode = value; }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether sheet data will be stored inside the workbook  or published to a server.
		/// </summary>
		public bool Published
		{
			get { return sheetProperties.Published; }
			set { sheetProperties.Published = value; }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the sheet is synchronized with the Print_Titles region horizontally.
		/// </summary>
		public bool SyncHorizontal
		{
			get { return sheetProperties.SyncHorizontal; }
			set { sheetProperties.SyncHorizontal = value; }
		}

		/// <summary>
		/// Gets or sets a value that specifies the cell or range of cells that act as the source of synchronization.
		/// </summary>
		public string SyncReference
		{
			get { return sheetProperties.SyncReference; }
			set { sheetProperties.SyncReference = value; }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the sheet is synchronized with the Print_Titles region vertically.
		/// </summary>
		public bool SyncVertical
		{
			get { return sheetProperties.SyncVertical; }
			set { sheetProperties.SyncVertical = value; }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the sheet is using transition formula entry.
		/// </summary>
		public bool TransitionFormulaEntry
		{
			get { return sheetProperties.TransitionFormulaEntry; }
			set { sheetProperties.TransitionFormulaEntry = value; }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the sheet is using transition formula evaluation.
		/// </summary>
		public bool TransitionFormulaEvaluation
		{
			get { return sheetProperties.TransitionFormulaEvaluation; }
			set { sheetProperties.TransitionFormulaEvaluation = value; }
		}

		/// <summary>
		/// Returns a copy of the DialogSheet.
		/// </summary>
		/// <returns>Cloned object</returns>
		public DialogSheet Clone()
		{
			DialogSheet copy = new DialogSheet();

			foreach ( CustomSheetView currentItem in customSheetViews )
			{
				copy.customSheetViews.Add( currentItem.Clone() );
			}

			// Members that start out non-null are cloned directly; optional ones are cloned only
			// when present and otherwise stay null in the copy.
			copy.pageSetupSettings = pageSetupSettings.Clone();

			if ( printOptions != null )
			{
				copy.printOptions = printOptions.Clone();
			}

			copy.sheetFormatProperties = sheetFormatProperties.Clone();
			copy.sheetProperties = sheetProperties.Clone();

			if ( sheetProtection != null )
			{
				copy.sheetProtection = sheetProtection.Clone();
			}

			foreach ( SheetView currentItem in views )
			{
				copy.views.Add( currentItem.Clone() );
			}

			if ( printOptions != null )
			{
				copy.printOptions = printOptions.Clone();
			}

			// The copy keeps the same name, ID and relationship ID, so adding it next to the
			// original gives two sheets with equal identifiers unless the caller changes them.
			copy.package = package;
			copy.name = name;
			copy.ID = ID;
			copy.relationshipID = relationshipID;

			copy.headerFooterSettings = headerFooterSettings.Clone();

			if ( pageMargins != null )
			{
				copy.pageMargins = pageMargins.Clone();
			}

			// Both legacy drawings are copied without a null check, so they must be non-null on
			// the source sheet.
			copy.legacyDrawingHeaderFooter = legacyDrawingHeaderFooter.vnc();
			copy.vmlDrawing = vmlDrawing.vnc();

			if ( drawingObjects != null )
			{
				copy.drawingObjects = drawingObjects.Clone();
			}

			return copy;
		}

		/// <summary>
		/// Lets code that only knows the Sheet base type get a typed DialogSheet copy.
		/// </summary>
		internal override Sheet Clone2()
		{
			return Clone();
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object</returns>
		public override string ToString()
		{
			package = new ag();

			string value = jv.vtr(24629);

			value += jv.vtr(74595);

			// Each block of properties is added only when its text is not the empty form, so
			// defaults produce no element at all.
			string tabColor = sheetProperties.ToString();

			if ( !SheetProperties.gne( tabColor ) )
			{
				value += tabColor;
			}

			// The views wrapper is written only when at least one view exists, because an empty
			// wrapper would not be valid markup.
			if ( views != null && views.Count > 0 )
			{
				value += jv.vtr(86750);

				for ( int i = 0; i < views.Count; i++ )
				{
					value += views[i].ToString();
				}

				value += jv.vtr(86697);
			}

			string format = sheetFormatProperties.ToString();

			if ( !SheetFormatProperties.gmc( format ) )
			{
				value += format;
			}

			if ( sheetProtection != null )
			{
				value += sheetProtection.ToString();
			}

			if ( customSheetViews.Count > 0 )
			{
				value += jv.vtr(86715);

				for ( int i = 0; i < customSheetViews.Count; i++ )
				{
					value += customSheetViews[i].ToString();
				}

				value += jv.vtr(86664);
			}

			if ( printOptions != null )
			{
				value += printOptions.ToString();
			}

			if ( pageMargins != null )
			{
				value += pageMargins.ToString();
			}

			string setup = pageSetupSettings.ToString();

			if ( !PageSetupSettings.ghw( setup ) )
			{
				value += setup;
			}

			string headerFooter = headerFooterSettings.ToString();

			if ( !HeaderFooterSettings.gef( headerFooter ) )
			{
				value += headerFooter;
			}

			// Drawings are written as references, not inline content: the hash code of each
			// drawing object forms its relationship ID, so the part written for that drawing must
			// be registered under the same hash value.
			if (drawingObjects != null)
			{
				value = value + jv.vtr(86684) + drawingObjects.GetHashCode().ToString() + jv.vtr(26786);
			}

			// The VML and legacy drawings are referenced only when they hold at least one item;
			// both must be non-null here.
			if ( vmlDrawing.wni.Count > 0 )
			{
				value = value + jv.vtr(86625) + vmlDrawing.GetHashCode().ToString() + jv.vtr(26786);
			}

			if ( legacyDrawingHeaderFooter.wni.Count > 0 )
			{
				value = value + jv.vtr(86600) + legacyDrawingHeaderFooter.GetHashCode().ToString() + jv.vtr(26786);
			}

			// The closing text of the sheet element must stay last.
			value += jv.vtr(73932);
			return value;
		}
	}
}

/*
 * Represents a drawing that sits inline with the text of a Word document and converts it between
 * package XML and objects. The reading constructor walks a wp:inline element and keeps its wrap
 * distances, size, effect extent, document properties, frame locking and the one graphic it holds.
 * Charts and diagrams are resolved through the relationship table into parts of the shared package
 * and loaded from those parts' bytes. ToString writes the element back out and registers charts
 * and diagrams with the shared objects store so their parts can be written later. Clone gives a
 * deep copy and GetContentElements exposes the graphic and everything beneath it.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Drawing
{
	/// <summary>
	/// One inline drawing; it holds at most one graphic object, and parsing replaces it each time a
	/// picture, chart, diagram or canvas is found.
	/// </summary>
	public class Inline:IContentElement
	{
		/// <summary>
		/// Leaves the size, effect extent, distances and graphic null; document properties and
		/// frame locking start as fresh defaults.
		/// </summary>
		public Inline()
		{

		}

		/// <summary>
		/// Wraps an existing graphic object; every other part keeps the defaults of the
		/// parameterless constructor.
		/// </summary>
		public Inline(Independentsoft.Office.Drawing.GraphicObject graphicObject)
		{
			this.graphicObject = graphicObject;
		}

		/// <summary>
		/// Expects the reader on the wp:inline start element, since the attributes are read from
		/// the current node before the loop starts moving it.
		/// </summary>
		internal Inline(  InternalXmlReader d  )
		{
			string sAnchorIdName     = "anchorId";
			string sEditIdName       = "editId";
			string sDistBottomName    = "distB";
			string sDistLeftName     = "distL";
			string sDistRightName     = "distR";
			string sDistTopName     = "distT";

			// Distances come from unprefixed attributes, while anchorId and editId are looked up
			// in the W14 namespace, matching the wp14 prefix ToString writes.
			string distB     = d.XmlReader.GetAttribute( sDistBottomName );
			string distL     = d.XmlReader.GetAttribute( sDistLeftName );
			string distR     = d.XmlReader.GetAttribute( sDistRightName );
			string distT     = d.XmlReader.GetAttribute( sDistTopName );

			anchorId    = d.XmlReader.GetAttribute(sAnchorIdName, Namespace.W14);
			editId      = d.XmlReader.GetAttribute(sEditIdName, Namespace.W14);

			// A missing or empty distance attribute leaves its unit null, and ToString then omits
			// that attribute.
			if(distB != null && distB.Length > 0)
			{
				this.distanceBetweenTextAndBottomEdge = new Unit(distB);
			}

			if(distL != null && distL.Length > 0)
			{
				this.distanceBetweenTextAndLeftEdge = new Unit(distL);
			}

			if(distR != null && distR.Length > 0)
			{
				this.distanceBetweenTextAndRightEdge = new Unit(distR);
			}

			if(distT != null && distT.Length > 0)
			{
				this.distanceBetweenTextAndTopEdge = new Unit(distT);
			}

			// Each pass looks at the current node and then calls Read once at the bottom, except
			// for branches that consume whole elements themselves.
			while(!(d.XmlReader.LocalName == "inline" && d.XmlReader.NamespaceURI == Namespace.WP && d.XmlReader.NodeType == XmlNodeType.EndElement))
			{
				if(d.XmlReader.LocalName == "extent" && d.XmlReader.NamespaceURI == Namespace.WP && d.XmlReader.IsStartElement())
				{
					 this.size = new DrawingObjectSize(d); 
				}
				else if(d.XmlReader.LocalName == "effectExtent" && d.XmlReader.NamespaceURI == Namespace.WP && d.XmlReader.IsStartElement())
				{
					 this.effectExtent = new EffectExtent(d); 
				}
				else if(d.XmlReader.LocalName == "docPr" && d.XmlReader.NamespaceURI == Namespace.WP && d.XmlReader.IsStartElement())
				{
					// Replaces the default Properties created with the field, so the ID, Name,
					// Description and IsHidden accessors read the parsed values.
					this.properties = new Properties(d);
				}
                else if (d.XmlReader.LocalName == "cNvGraphicFramePr" && d.XmlReader.NamespaceURI == Namespace.WP && d.XmlReader.IsStartElement())
                {
                    this.graphicFrameProperties = new GraphicFrameLocking(d);
                }
				else if(d.XmlReader.LocalName == "extLst" && d.XmlReader.NamespaceURI == Namespace.WP && d.XmlReader.IsStartElement())
				{
					// Skip and ReadInnerXml both move the reader past the whole element, so
					// continue avoids the Read at the bottom, which would otherwise drop the
					// following node.
					if(d.XmlReader.IsEmptyElement)
					{
						d.XmlReader.Skip();
					}
					else
					{
						extensionListXml = d.XmlReader.ReadInnerXml();
					}

					continue;
				}
				else if(d.XmlReader.IsStartElement() && (d.XmlReader.NamespaceURI == Namespace.W14 || d.XmlReader.NamespaceURI == Namespace.A14))
				{
					// Unknown W14 or A14 children are kept verbatim and appended in order;
					// concatenating onto the initial null yields just the first element's text.
					extendedChildrenXml += d.XmlReader.ReadOuterXml();
					continue;
				}
				else if(d.XmlReader.LocalName == "graphic" && d.XmlReader.NamespaceURI == Namespace.A && d.XmlReader.IsStartElement())
				{	
					// Scans forward inside a:graphic until its end tag or an empty graphic element
					// is reached.
					while(true)
					{
						if(d.XmlReader.LocalName == "graphicData" && d.XmlReader.NamespaceURI == Namespace.A && d.XmlReader.IsStartElement())
						{
							// Inside graphicData the first recognised child decides the graphic
							// type: pic, chart, diagram relIds or wgc canvas.
							while(!(d.XmlReader.LocalName == "graphicData" && d.XmlReader.NamespaceURI == Namespace.A && d.XmlReader.NodeType == XmlNodeType.EndElement))
							{
								if(d.XmlReader.LocalName == "pic" && d.XmlReader.NamespaceURI == Namespace.Picture && d.XmlReader.IsStartElement())
								{
									 this.graphicObject = new Independentsoft.Office.Drawing.Picture(d); 
								}
								else if(d.XmlReader.LocalName == "chart" && d.XmlReader.NamespaceURI == Namespace.C && d.XmlReader.IsStartElement())
								{
									// A chart is stored by relationship id only; without an id, a
									// relationship table or a matching item, graphicObject is left
									// unchanged.
									string relId = d.XmlReader.GetAttribute("id", Namespace.R);

									if(relId != null && d.Relationship != null)
									{
										RelationshipItem relationship = d.Relationship.Items[relId];

										if(relationship != null)
										{
											OfficeDocument package = SharedOfficeDocument.GetInstance().OfficeDocument;

											string xmlFilePath = relationship.Target;

											// Turns a relative target into a package path, for
											// example "../charts/chart1.xml" loses its leading
											// dots and slash to give "charts/chart1.xml", which is
											// then prefixed with the main document folder name and
											// a slash.
											xmlFilePath = xmlFilePath.Trim('.');
											xmlFilePath = xmlFilePath.Trim('/');
											xmlFilePath = package.mainDocumentFolderName + "/" + xmlFilePath;

											// The chart part's own relationships file is optional;
											// when absent the chart is built with a null
											// relationship set.
											byte[] bytes = package.inputFileTable[xmlFilePath];

											string relationshipFilePath = Util.GetRelationshipFilePath(xmlFilePath);

											byte[] relsbytes = package.inputFileTable[relationshipFilePath];

											Relationship chartRelationships = null;

											if(relsbytes != null)
											{
												chartRelationships = new Relationship(relsbytes);
											}

											this.graphicObject = new Independentsoft.Office.Charts.ChartSpace(bytes, chartRelationships); 
										}
									}
								}
								else if(d.XmlReader.LocalName == "relIds" && d.XmlReader.NamespaceURI == Namespace.DiagramDrawing && d.XmlReader.IsStartElement())
								{
									// A diagram is split over four parts named by the dm, lo, qs
									// and cs relationship ids, for data, layout, style and color
									// transform.
									string dataRelationId = d.XmlReader.GetAttribute("dm", Namespace.R);
									string layoutRelationId = d.XmlReader.GetAttribute("lo", Namespace.R);
									string styleRelationId = d.XmlReader.GetAttribute("qs", Namespace.R);
									string colorTransformRelationId = d.XmlReader.GetAttribute("cs", Namespace.R);

									if(d.Relationship != null)
									{
										OfficeDocument package = SharedOfficeDocument.GetInstance().OfficeDocument;
									
										RelationshipItem dataRelationship = d.Relationship.Items[dataRelationId];
										RelationshipItem layoutRelationship = d.Relationship.Items[layoutRelationId];
										RelationshipItem styleRelationship = d.Relationship.Items[styleRelationId];
										RelationshipItem colorTransformRelationship = d.Relationship.Items[colorTransformRelationId];

										string dataFilePath = dataRelationship.Target;
										string layoutFilePath = layoutRelationship.Target;
										string styleFilePath = styleRelationship.Target;
										string colorTransformFilePath = colorTransformRelationship.Target;

										// Each target goes through the same trimming and folder
										// prefixing as the chart path above.
										dataFilePath = dataFilePath.Trim('.');
										dataFilePath = dataFilePath.Trim('/');
										dataFilePath = package.mainDocumentFolderName + "/" + dataFilePath;

										layoutFilePath = layoutFilePath.Trim('.');
										layoutFilePath = layoutFilePath.Trim('/');
										layoutFilePath = package.mainDocumentFolderName + "/" + layoutFilePath;

										styleFilePath = styleFilePath.Trim('.');
										styleFilePath = styleFilePath.Trim('/');
										styleFilePath = package.mainDocumentFolderName + "/" + styleFilePath;

										colorTransformFilePath = colorTransformFilePath.Trim('.');
										colorTransformFilePath = colorTransformFilePath.Trim('/');
										colorTransformFilePath = package.mainDocumentFolderName + "/" + colorTransformFilePath;
									
										byte[] dataBytes = package.inputFileTable[dataFilePath];
										byte[] layoutBytes = package.inputFileTable[layoutFilePath];
										byte[] styleBytes = package.inputFileTable[styleFilePath];
										byte[] colorTransformBytes = package.inputFileTable[colorTransformFilePath];

										string dataRelationshipFilePath = Util.GetRelationshipFilePath(dataFilePath);
										string layoutRelationshipFilePath = Util.GetRelationshipFilePath(layoutFilePath);
										string styleRelationshipFilePath = Util.GetRelationshipFilePath(styleFilePath);
										string colorTransformRelationshipFilePath = Util.GetRelationshipFilePath(colorTransformFilePath);

										byte[] dataRelationshipBytes = package.inputFileTable[dataRelationshipFilePath];
										byte[] layoutRelationshipBytes = package.inputFileTable[layoutRelationshipFilePath];
										byte[] styleRelationshipBytes = package.inputFileTable[styleRelationshipFilePath];
										byte[] colorTransformRelationshipBytes = package.inputFileTable[colorTransformRelationshipFilePath];

										Relationship dataRelationships = null;
										Relationship layoutRelationships = null;
										Relationship styleRelationships = null;
										Relationship colorTransformRelationships = null;

										// Every part's relationships file is optional and stays
										// null when the package has no bytes for it.
										if(dataRelationshipBytes != null)
										{
											dataRelationships = new Relationship(dataRelationshipBytes);
										}

										if(layoutRelationshipBytes != null)
										{
											layoutRelationships = new Relationship(layoutRelationshipBytes);
										}

										if(styleRelationshipBytes != null)
										{
											styleRelationships = new Relationship(styleRelationshipBytes);
										}

										if(colorTransformRelationshipBytes != null)
										{
											colorTransformRelationships = new Relationship(colorTransformRelationshipBytes);
										}

										this.graphicObject = new Independentsoft.Office.Diagrams.Diagram(dataBytes, layoutBytes, styleBytes, colorTransformBytes, dataRelationships, layoutRelationships, styleRelationships, colorTransformRelationships); 
									}
								}
								else if(d.XmlReader.LocalName == "wgc" && d.XmlReader.NamespaceURI == Namespace.Wpg && d.XmlReader.IsStartElement())
								{
									// The wgc canvas reads its own content from the reader.
									this.graphicObject = new Independentsoft.Office.Drawing.LockedCanvas(d);
								}

								// Stops at the graphicData end tag, or at once if graphicData is
								// empty and so has no end tag to wait for.
								if(d.XmlReader.LocalName == "graphicData" && d.XmlReader.NamespaceURI == Namespace.A)
								{
									if(d.XmlReader.NodeType == XmlNodeType.EndElement)
									{	
										break; 
									}

									if(d.XmlReader.IsEmptyElement)
									{	
										break; 
									}
								}
	
								// Advances one node per pass; child constructors are called with
								// the reader on their start element.
								d.XmlReader.Read();
							}
						}

						// Same exit rule for a:graphic: its end tag, or an empty graphic element.
						if(d.XmlReader.LocalName == "graphic" && d.XmlReader.NamespaceURI == Namespace.A)
						{
							if(d.XmlReader.NodeType == XmlNodeType.EndElement)
							{	
								break; 
							}

							if(d.XmlReader.IsEmptyElement)
							{	
								break; 
							}
						}

						d.XmlReader.Read();
					}
				}
				
				// Ends the main loop at the wp:inline end tag, or immediately when the inline
				// element itself is empty.
				if(d.XmlReader.LocalName == "inline" && d.XmlReader.NamespaceURI == Namespace.WP)
				{
					if(d.XmlReader.NodeType == XmlNodeType.EndElement)
					{	
						break; 
					}

					if(d.XmlReader.IsEmptyElement)
					{	
						break; 
					}
				}	

				d.XmlReader.Read();
			}
		}	

		/// <summary>
		/// Returns the graphic object first and then the elements its own GetContentElements
		/// reports; with no graphic object the list is empty.
		/// </summary>
		public System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contentElements = new List<IContentElement>();

			if(this.graphicObject != null)
			{
				contentElements.Add(this.graphicObject);

				IList<IContentElement> list;

				if(this.graphicObject != null)
				{
					list = this.graphicObject.GetContentElements();

					foreach(IContentElement contentElement in list)
					{
						contentElements.Add(contentElement);
					}
				}
			}
			
			return contentElements;
		}

		/// <summary>
		/// Deep copy: units, effect extent, size and graphic are cloned only when set, and the two
		/// default-created parts are cloned unconditionally.
		/// </summary>
		public Inline Clone()
		{
			Inline inline = new Inline();

			if(this.distanceBetweenTextAndBottomEdge != null)
			{
				inline.distanceBetweenTextAndBottomEdge = distanceBetweenTextAndBottomEdge.Clone();
			}
			
			if(this.distanceBetweenTextAndLeftEdge != null)
			{
				inline.distanceBetweenTextAndLeftEdge = distanceBetweenTextAndLeftEdge.Clone();
			}
			
			if(this.distanceBetweenTextAndRightEdge != null)
			{
				inline.distanceBetweenTextAndRightEdge = distanceBetweenTextAndRightEdge.Clone();
			}
			
			if(this.distanceBetweenTextAndTopEdge != null)
			{
				inline.distanceBetweenTextAndTopEdge = distanceBetweenTextAndTopEdge.Clone();
			}

			// Strings are immutable, so sharing these references between the copy and the source
			// is equivalent to copying them.
			inline.anchorId = this.anchorId;
			inline.editId   = this.editId;
			inline.extensionListXml = this.extensionListXml; 
			inline.extendedChildrenXml = this.extendedChildrenXml;

			inline.graphicFrameProperties = this.graphicFrameProperties.Clone();

			if(this.effectExtent != null)
			{
				inline.effectExtent = this.effectExtent.Clone();
			}

			inline.properties = this.properties.Clone();

			if(this.graphicObject != null)
			{
				// Uses the graphic's own cloning method so the copy keeps the concrete picture,
				// chart, diagram or canvas type.
				inline.graphicObject = this.graphicObject.CloneGraphicObject();
			}

			if(this.size != null)
			{
				inline.size = this.size.Clone();
			}
			
			return inline;
		}

		/// <summary>
		/// Builds the wp:inline XML as text; the wp, wp14 and r prefixes it uses are not declared
		/// here, so the result only makes sense inside output that declares them.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			string anchorIdAttribute = "";
			string editIdAttribute = "";
			string distanceBetweenTextAndBottomEdgeAttribute = "";
			string distanceBetweenTextAndLeftEdgeAttribute = "";
			string distanceBetweenTextAndRightEdgeAttribute = "";
			string distanceBetweenTextAndTopEdgeAttribute = "";     
			
			if(this.distanceBetweenTextAndBottomEdge != null)
			{
				// Distances are written as English Metric Units in the attribute order distB,
				// distL, distR, distT.
				distanceBetweenTextAndBottomEdgeAttribute = " distB=\"" + this.distanceBetweenTextAndBottomEdge.ToEnglishMetricUnit() + "\"";
			}

			if(this.distanceBetweenTextAndLeftEdge != null)
			{
				distanceBetweenTextAndLeftEdgeAttribute = " distL=\"" + this.distanceBetweenTextAndLeftEdge.ToEnglishMetricUnit() + "\"";
			}

			if(this.distanceBetweenTextAndRightEdge != null)
			{
				distanceBetweenTextAndRightEdgeAttribute = " distR=\"" + this.distanceBetweenTextAndRightEdge.ToEnglishMetricUnit() + "\"";
			}

			if(this.distanceBetweenTextAndTopEdge != null)
			{
				distanceBetweenTextAndTopEdgeAttribute = " distT=\"" + this.distanceBetweenTextAndTopEdge.ToEnglishMetricUnit() + "\"";
			} 

			if(this.anchorId != null)
			{
				// The two identifiers are escaped because they go inside double-quoted attribute
				// values.
				anchorIdAttribute = " wp14:anchorId=\"" + Util.EncodeEscapeCharacters(this.anchorId) + "\"";
			} 

			if(this.editId != null)
			{
				editIdAttribute = " wp14:editId=\"" + Util.EncodeEscapeCharacters(this.editId )+ "\"";
			} 

			// Child order is extent, effectExtent, docPr, cNvGraphicFramePr, graphic, the kept W14
			// or A14 elements and finally extLst, whatever order they had in the source.
			xml = "<wp:inline" + distanceBetweenTextAndBottomEdgeAttribute + distanceBetweenTextAndLeftEdgeAttribute +
				distanceBetweenTextAndRightEdgeAttribute + distanceBetweenTextAndTopEdgeAttribute + anchorIdAttribute + editIdAttribute + ">";

			if(this.size != null)
			{
				xml += this.size.ToString();
			}

			if(this.effectExtent != null)
			{
				xml += this.effectExtent.ToString();
			}

			string properties = this.properties.ToString();

			// Doc properties that serialize to empty are replaced by a default docPr.
			if(!Properties.IsEmpty(properties))
			{
				xml += properties;
			}
			else
			{
				xml += "<wp:docPr id=\"1\" name=\"rId1\" />"; 
			}

			// Frame locking is written only when its serialised form is not empty, unlike docPr,
			// which is never left out.
			string graphicFrameProperties = this.graphicFrameProperties.ToString(); 

			if(!GraphicFrameLocking.IsEmpty(graphicFrameProperties))
			{
				xml += graphicFrameProperties;
			}

			if(this.graphicObject != null)
			{
				// Any graphic object that is not a chart, a diagram or a locked canvas is written
				// with the picture namespace. The type text becomes the uri attribute of graphicData.
				string graphicType = "http://schemas.openxmlformats.org/drawingml/2006/picture"; 

				if(this.graphicObject is Independentsoft.Office.Charts.ChartSpace)
				{
					graphicType = "chart"; 
				}
				else if(this.graphicObject is Independentsoft.Office.Diagrams.Diagram)
				{
					graphicType = "relIds"; 
				}
				else if(this.graphicObject is Independentsoft.Office.Drawing.LockedCanvas)
				{
					graphicType = "wgc"; 
				}

				// The a prefix is declared on a:graphic so the graphic content stands on its own.
				xml += "<a:graphic xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">";
				xml = xml + "<a:graphicData uri=\"" +  graphicType + "\">"; 
			
				if(this.graphicObject is Independentsoft.Office.Charts.ChartSpace)
				{
					SharedObjects tools = SharedObjects.GetInstance();
					// The chart part name and provisional id are both built from the graphic's
					// hash code, for example a hash of 42 gives target "charts/chart42.xml" and id
					// "relId42".
					RelationshipItem relationship = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart", "charts/chart" + this.graphicObject.GetHashCode().ToString() + ".xml");
					relationship.ID = "relId" + this.graphicObject.GetHashCode().ToString();
					// The id written into c:chart is whatever AddChart returns, not the
					// provisional one built just before.
					relationship.ID = tools.AddChart(relationship, graphicObject);

					xml = xml + "<c:chart xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" r:id=\"" + relationship.ID + "\" />";
				}
				else if(this.graphicObject is Independentsoft.Office.Diagrams.Diagram)
				{
					SharedObjects tools = SharedObjects.GetInstance();

					Independentsoft.Office.Diagrams.Diagram diagram = (Independentsoft.Office.Diagrams.Diagram)this.graphicObject;

					// The diagram is registered under a data relationship built from the diagram's
					// hash code, and AddDiagram's result is not used.
					RelationshipItem relationship = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/diagramData", "diagrams/data" + this.graphicObject.GetHashCode().ToString() + ".xml");
					relationship.ID = "relId" + this.graphicObject.GetHashCode().ToString();
					tools.AddDiagram(relationship, diagram);

					// The four ids are rebuilt from the hash codes of the data model, layout,
					// style and color transform objects, for example a data model hash of 7 gives
					// "relId7".
					string dataRelationId = "relId" + diagram.DataModel.GetHashCode().ToString();
					string layoutRelationId = "relId" + diagram.Layout.GetHashCode().ToString();
					string styleRelationId = "relId" + diagram.Style.GetHashCode().ToString();
					string colorTransformRelationId = "relId" + diagram.ColorTransform.GetHashCode().ToString();

					xml += "<dgm:relIds r:dm=\"" + dataRelationId + "\" xmlns:dgm=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\"";
					xml += " r:lo=\"" + layoutRelationId + "\"";
					xml += " r:qs=\"" + styleRelationId + "\"";
					xml += " r:cs=\"" + colorTransformRelationId + "\" />";

				}
				else
				{
					// Pictures, locked canvases and any other graphic types write their own XML
					// inside graphicData.
					xml += this.graphicObject.ToString();
				}

				xml += "</a:graphicData>";
				xml += "</a:graphic>";
			}	

			// The kept W14 and A14 elements are written back unchanged.
			if(this.extendedChildrenXml != null)
			{
				xml += this.extendedChildrenXml;
			}

			if(this.extensionListXml  != null)
			{
				// Only the inner XML was kept while reading, so the extLst wrapper is rebuilt here
				// in the main drawing namespace.
				xml = xml + "<a:extLst xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">" + this.extensionListXml + "</a:extLst>";
			}

			xml += "</wp:inline>";

			return xml;
		}

		/// <summary>
		/// Written as the wp14:anchorId attribute when not null.
		/// </summary>
		public string AnchorId
		{
			get
			{
				return this.anchorId;
			}
			set
			{
				this.anchorId = value;
			}
		}

		public string EditId
		{
			get
			{
				return this.editId;
			}
			set
			{
				this.editId = value;
			}
		}

		/// <summary>
		/// Inner XML of the extension list; ToString adds the a:extLst wrapper around it.
		/// </summary>
		public string ExtensionListXml
		{
			get
			{
				return this.extensionListXml;
			}
			set
			{
				this.extensionListXml = value;
			}
		}

		/// <summary>
		/// Raw XML of W14 and A14 children, written just before extLst.
		/// </summary>
		public string ExtendedChildrenXml
		{
			get
			{
				return this.extendedChildrenXml;
			}
			set
			{
				this.extendedChildrenXml = value;
			}
		}

		/// <summary>
		/// A null distance leaves the matching dist attribute out of the output.
		/// </summary>
		public Unit DistanceBetweenTextAndBottomEdge
		{
			get
			{
				return this.distanceBetweenTextAndBottomEdge;
			}
			set
			{
				this.distanceBetweenTextAndBottomEdge = value;
			}
		}

		public Unit DistanceBetweenTextAndLeftEdge
		{
			get
			{
				return this.distanceBetweenTextAndLeftEdge;
			}
			set
			{
				this.distanceBetweenTextAndLeftEdge = value;
			}
		}

		public Unit DistanceBetweenTextAndRightEdge
		{
			get
			{
				return this.distanceBetweenTextAndRightEdge;
			}
			set
			{
				this.distanceBetweenTextAndRightEdge= value;
			}
		}

		public Unit DistanceBetweenTextAndTopEdge
		{
			get
			{
				return this.distanceBetweenTextAndTopEdge;
			}
			set
			{
				this.distanceBetweenTextAndTopEdge = value;
			}
		}

		public DrawingObjectSize Size
		{
			get
			{
				return size;
			}
			set
			{
				this.size = value;
			}
		}

		public EffectExtent EffectExtent
		{
			get
			{
				return effectExtent;
			}
			set
			{
				this.effectExtent = value;
			}
		}

		/// <summary>
		/// Setting this picks the graphicData form ToString writes: chart reference, diagram relIds
		/// or the object's own XML.
		/// </summary>
		public Independentsoft.Office.Drawing.GraphicObject GraphicObject
		{
			get
			{
				return graphicObject;
			}
			set
			{
				this.graphicObject = value;
			}
		}

		/// <summary>
		/// Forwards to the frame locking object that is written as cNvGraphicFramePr.
		/// </summary>
		public Independentsoft.Office.Drawing.GraphicFrameLocking Locking
		{
			get
			{
				return graphicFrameProperties.FrameLocking;
			}
			set
			{
				graphicFrameProperties.FrameLocking = value;
			}
		}

		/// <summary>
		/// ID, Name, Description and IsHidden all forward to the docPr properties object.
		/// </summary>
		public string ID
		{
			get
			{
				return properties.ID;
			}
			set
			{
				this.properties.ID = value;
			}
		}

		public string Name
		{
			get
			{
				return properties.Name;
			}
			set
			{
				this.properties.Name = value;
			}
		}

		public string Description
		{
			get
			{
				return properties.Description;
			}
			set
			{
				this.properties.Description = value;
			}
		}

		public bool IsHidden
		{
			get
			{
				return properties.IsHidden;
			}
			set
			{
				this.properties.IsHidden = value;
			}
		}


		/// <summary>
		/// Size, effect extent, graphic and the distances stay null until parsed or set, and each
		/// null one is skipped when writing.
		/// </summary>
		private DrawingObjectSize size;
		private EffectExtent effectExtent;
		private Independentsoft.Office.Drawing.GraphicObject graphicObject;
		/// <summary>
		/// Created up front so the forwarding accessors, Clone and ToString can use them even when
		/// no matching element was read.
		/// </summary>
		private GraphicFrameLocking graphicFrameProperties = new GraphicFrameLocking();
		private Properties properties = new Properties();
		private Unit distanceBetweenTextAndBottomEdge;
		private Unit distanceBetweenTextAndLeftEdge;
		private Unit distanceBetweenTextAndRightEdge;
		private Unit distanceBetweenTextAndTopEdge;
		private string anchorId;
		private string editId;
		private string extensionListXml;
		private string extendedChildrenXml;
	}
}

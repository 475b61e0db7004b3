/*
 * Holds the locking flags of a DrawingML picLocks element, fills them from an XmlReader and writes
 * them back as XML text. The internal constructor calls Parse, which reads every attribute first
 * and then advances the reader to the end of picLocks, keeping any extLst content on the way.
 * ToString writes only the flags that are true, each as "1", followed by the stored extension list
 * if one is set. Clone copies all fields into a new instance, and the public properties read and
 * write the same fields that Parse fills and ToString reads.
 */
using Independentsoft.Office.Drawing;
using Independentsoft.Office;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Drawing
{
	public class PictureLocking	
	{
		/// <summary>
		/// Every flag defaults to false, and ToString omits false flags, so an attribute that is
		/// absent and one that is false come out the same.
		/// </summary>
		private bool disallowShowingAdjustHandles;
		private bool disallowArrowheadChanges;
		private bool disallowAspectRatioChange;
		private bool disallowShapeTypeChange;
		private bool disallowCropChanges;
		private bool disallowShapePointEditing;
		private bool disallowGrouping;
		private bool disallowMove;
		private bool disallowResize;
		private bool disallowRotation;
		private bool disallowSelection;
		/// <summary>
		/// Null means no extLst child was kept; otherwise it holds only the inner XML, without the
		/// extLst wrapper.
		/// </summary>
		string extensionListXml;

		/// <summary>
		/// Leaves every flag false and the extension list null, so ToString gives
		/// "&lt;a:picLocks/&gt;".
		/// </summary>
		public PictureLocking()
		{

		}

		/// <summary>
		/// Expects the reader on the picLocks start element; on return it sits on the end tag, or
		/// on the element itself if it was self-closing, so the caller must advance past it.
		/// </summary>
		internal PictureLocking(XmlReader reader)
		{
			Parse(reader);
		}
		
		private void Parse(XmlReader reader)
		{
			// Attributes are read before the loop below moves the reader, because GetAttribute
			// only sees the current node.
			string a14_lockAdjustHandles = reader.GetAttribute("noAdjustHandles");
			string a14_lockArrowheads = reader.GetAttribute("noChangeArrowheads");
			string a14_lockAspectRatio = reader.GetAttribute("noChangeAspect");
			string a14_lockShapeType = reader.GetAttribute("noChangeShapeType");					
			string a14_lockCrop = reader.GetAttribute("noCrop");
			string a14_lockPoints = reader.GetAttribute("noEditPoints");
			string a14_lockGrouping = reader.GetAttribute("noGrp");
			string a14_lockMove = reader.GetAttribute("noMove");
			string a14_lockResize = reader.GetAttribute("noResize");
			string a14_lockRotation = reader.GetAttribute("noRot");
			string a14_lockSelect = reader.GetAttribute("noSelect");

			// A missing or empty attribute leaves its field at false; only non-empty text reaches
			// Utils.GetBoolean.
			if (a14_lockAdjustHandles != null && a14_lockAdjustHandles.Length > 0)
			{
				disallowShowingAdjustHandles = Utils.GetBoolean(a14_lockAdjustHandles);
			}

			if (a14_lockArrowheads != null && a14_lockArrowheads.Length > 0)
			{
				disallowArrowheadChanges = Utils.GetBoolean(a14_lockArrowheads);
			}

			if (a14_lockAspectRatio != null && a14_lockAspectRatio.Length > 0)
			{
				disallowAspectRatioChange = Utils.GetBoolean(a14_lockAspectRatio);
			}

			if (a14_lockShapeType != null && a14_lockShapeType.Length > 0)
			{
				disallowShapeTypeChange = Utils.GetBoolean(a14_lockShapeType);
			}

			if (a14_lockCrop != null && a14_lockCrop.Length > 0)
			{
				disallowCropChanges = Utils.GetBoolean(a14_lockCrop);
			}

			if (a14_lockPoints != null && a14_lockPoints.Length > 0)
			{
				disallowShapePointEditing = Utils.GetBoolean(a14_lockPoints);
			}

			if (a14_lockGrouping != null && a14_lockGrouping.Length > 0)
			{
				disallowGrouping = Utils.GetBoolean(a14_lockGrouping);
			}		

			if (a14_lockMove != null && a14_lockMove.Length > 0)
			{
				disallowMove = Utils.GetBoolean(a14_lockMove);
			}
			
			if (a14_lockResize != null && a14_lockResize.Length > 0)
			{
				disallowResize = Utils.GetBoolean(a14_lockResize);
			}

			if (a14_lockRotation != null && a14_lockRotation.Length > 0)
			{
				disallowRotation = Utils.GetBoolean(a14_lockRotation);
			}

			if (a14_lockSelect != null && a14_lockSelect.Length > 0)
			{
				disallowSelection = Utils.GetBoolean(a14_lockSelect);
			}

			// Each pass either consumes an extLst, stops at the end of picLocks, or reads one more
			// node.
			while(true)
			{
				if(reader.LocalName == "extLst" && reader.NamespaceURI == Namespace.drawingMain)
				{
					if(reader.IsStartElement())
					{
						if(reader.IsEmptyElement)
						{
							// An empty extLst is skipped without setting extensionListXml, so it
							// stays null and is not written back.
							reader.Skip();
							continue;
						}

						// ReadInnerXml moves the reader past extLst, so the loop continues without
						// another Read. Only the inner content is kept, and ToString writes it
						// back inside an a:extLst element.
						extensionListXml = reader.ReadInnerXml();
						continue;
					}
				}

				if(reader.LocalName == "picLocks" && reader.NamespaceURI == Namespace.drawingMain && reader.NodeType == XmlNodeType.EndElement)
				{
					break;            
				}
				else if(reader.LocalName == "picLocks" && reader.NamespaceURI == Namespace.drawingMain && reader.IsEmptyElement)
				{
					break;
				}
				else
				{
					// Any other node, including unknown child elements and their text, is stepped
					// past one node at a time and discarded.
					reader.Read(); 
				}		
			}
		}
        
    	/// <summary>
    	/// The flags are value copies. The extension string is shared, and since strings are
    	/// immutable, changing it on one instance never affects the other.
    	/// </summary>
    	public PictureLocking Clone()
		{
			return new PictureLocking()
			{
				disallowArrowheadChanges = this.disallowArrowheadChanges,
				disallowAspectRatioChange = this.disallowAspectRatioChange,
				disallowCropChanges = this.disallowCropChanges,
				disallowGrouping = this.disallowGrouping,
				disallowMove = this.disallowMove,
				disallowResize = this.disallowResize,
				disallowRotation = this.disallowRotation,
				disallowSelection = this.disallowSelection,
				disallowShapePointEditing = this.disallowShapePointEditing,
				disallowShapeTypeChange = this.disallowShapeTypeChange,
				disallowShowingAdjustHandles = this.disallowShowingAdjustHandles,
				extensionListXml = this.extensionListXml,
			};
		}

		/// <summary>
		/// Attributes are written in a fixed order, whatever their order in the source. For
		/// example, with only disallowMove and disallowRotation true, the result is &lt;a:picLocks
		/// noMove="1" noRot="1"/&gt;.
		/// </summary>
		public override string ToString()
		{
			string picLock = "";

			// A false flag is never written as "0"; it is simply left out.
			if(disallowShowingAdjustHandles)
			{
				picLock += " noAdjustHandles=\"1\"";
			} 

			if(disallowArrowheadChanges)
			{
				picLock += " noChangeArrowheads=\"1\"";
			} 

			if(disallowAspectRatioChange)
			{
				picLock += " noChangeAspect=\"1\"";
			} 

			if(disallowShapeTypeChange)
			{
				picLock += " noChangeShapeType=\"1\"";
			} 

			if(disallowCropChanges)
			{
				picLock += " noCrop=\"1\"";
			} 

			if(disallowShapePointEditing)
			{
				picLock += " noEditPoints=\"1\"";
			} 

			if(disallowGrouping)
			{
				picLock += " noGrp=\"1\"";
			} 

			if(disallowMove)
			{
				picLock += " noMove=\"1\"";
			} 
			
			if(disallowResize)
			{
				picLock += " noResize=\"1\"";
			} 

			if(disallowRotation)
			{
				picLock += " noRot=\"1\"";
			} 

			if(disallowSelection)
			{
				picLock += " noSelect=\"1\"";
			} 

			// A null extension list gives a self-closing element. An empty string still produces
			// an open and close tag pair with an empty a:extLst.
			if(extensionListXml != null)
			{
				return "<a:picLocks" + picLock + "><a:extLst>" + extensionListXml + "</a:extLst></a:picLocks>";
			}

			return "<a:picLocks" + picLock + "/>";
		}
		
		/// <summary>
		/// ToString inserts this text between extLst tags exactly as given, without escaping, so it
		/// must already be a well-formed XML fragment.
		/// </summary>
		public string ExtensionListXml
		{ 
			get 
			{
				return extensionListXml;
			}
			
			set 
			{ 
				extensionListXml = value;
			} 
		}

		/// <summary>
		/// Each Disallow property maps to one picLocks attribute; this one maps to noAdjustHandles.
		/// </summary>
		public bool DisallowShowingAdjustHandles
		{ 
			get 
			{
				return disallowShowingAdjustHandles;
			}
			
			set 
			{ 
				disallowShowingAdjustHandles = value;
			} 
		}

		/// <summary>
		/// Maps to noChangeArrowheads.
		/// </summary>
		public bool DisallowArrowheadChanges
		{ 
			get 
			{
				return disallowArrowheadChanges;
			}
			
			set 
			{ 
				disallowArrowheadChanges = value;
			} 
		}

		/// <summary>
		/// Maps to noChangeAspect.
		/// </summary>
		public bool DisallowAspectRatioChange
		{ 
			get 
			{
				return disallowAspectRatioChange;
			}
			
			set 
			{ 
				disallowAspectRatioChange = value;
			} 
		}

		public bool DisallowShapeTypeChange
		{ 
			get 
			{
				return disallowShapeTypeChange;
			}
			
			set 
			{ 
				disallowShapeTypeChange = value;
			} 
		}

		/// <summary>
		/// Maps to noCrop.
		/// </summary>
		public bool DisallowCropChanges
		{ 
			get 
			{
				return disallowCropChanges;
			}
			
			set 
			{ 
				disallowCropChanges = value;
			} 
		}

		public bool DisallowShapePointEditing
		{ 
			get 
			{
				return disallowShapePointEditing;
			}
			
			set 
			{ 
				disallowShapePointEditing = value;
			} 
		}

		public bool DisallowGrouping
		{ 
			get 
			{
				return disallowGrouping;
			}
			
			set 
			{ 
				disallowGrouping = value;
			} 
		}

		/// <summary>
		/// Maps to noMove.
		/// </summary>
		public bool DisallowMove
		{ 
			get 
			{
				return disallowMove;
			}
			
			set 
			{ 
				disallowMove = value;
			} 
		}		

		public bool DisallowResize
		{ 
			get 
			{
				return disallowResize;
			}
			
			set 
			{ 
				disallowResize = value;
			} 
		}

		/// <summary>
		/// Maps to noRot.
		/// </summary>
		public bool DisallowRotation
		{ 
			get 
			{
				return disallowRotation;
			}
			
			set 
			{ 
				disallowRotation = value;
			} 
		}

		/// <summary>
		/// Maps to noSelect.
		/// </summary>
		public bool DisallowSelection
		{ 
			get 
			{
				return disallowSelection;
			}
			
			set 
			{ 
				disallowSelection = value;
			} 
		}

    }
}

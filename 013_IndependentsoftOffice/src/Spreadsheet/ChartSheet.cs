/*
 * Models a sheet that holds only a chart. It reads the sheet's part XML into typed settings
 * objects and writes them back as XML text. The internal constructor stores a relationship
 * collection and then parses bytes. Recognized elements are passed to their settings types'
 * constructors, and elements that point at other package parts are resolved through the
 * relationships and the shared package's parts dictionary into drawing and media objects. The tab
 * color, code name and published state are delegated to the properties object. Clone builds a new
 * sheet from cloned settings while sharing the relationship collection, and ToString rebuilds the
 * XML in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using StringTable = Independentsoft.Office._Default.StringTable;
using System.IO;
using System.IO.Compression;
using Independentsoft.Office.Spreadsheet.Drawing;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a sheet that only contains a chart.
    /// </summary>
    public class ChartSheet : Sheet
    {
        /// <summary>
        /// Null until a protection element is parsed or the property is set; Clone and ToString
        /// both skip it while it is null.
        /// </summary>
        private ChartSheetProtection protection;
        /// <summary>
        /// Starts empty and is exposed only through a getter, so callers edit this list directly;
        /// ToString writes its wrapper element only when it holds at least one view.
        /// </summary>
        private IList<CustomChartSheetView> customSheetViews = new List<CustomChartSheetView>();        
        /// <summary>
        /// Always holds an object at construction, since SheetTabColor, CodeName and Published read
        /// and write through it without a null check.
        /// </summary>
        private ChartSheetProperties properties = new ChartSheetProperties();
        /// <summary>
        /// Like the custom views list, this is written inside a wrapper element only when it is not
        /// empty.
        /// </summary>
        private IList<ChartSheetView> views = new List<ChartSheetView>();
       
        /// <summary>
        /// ToString writes this only when ChartSheetPageSetupSettings.IsEmpty does not judge its
        /// XML empty.
        /// </summary>
        private ChartSheetPageSetupSettings pageSetupSettings = new ChartSheetPageSetupSettings();
        
        /// <summary>
        /// Creates a new ChartSheet instance.
        /// </summary>
        public ChartSheet()
        {
        }

        /// <summary>
        /// Creates a new ChartSheet instance.
        /// </summary>
        /// <param name="name">The sheet name.</param>
        public ChartSheet(string name)
        {
            // Only the name is set; all other state keeps its field initializers or the base class
            // defaults.
            this.name = name;
        }

        internal ChartSheet(byte[] b, RelationshipCollection relationships)
        {
            // Must be assigned before Parse runs, because the linked-part elements are resolved by
            // looking up their ids in this collection.
            parentRelationship = relationships;
            Parse(b);
        }

        private void Parse(byte[] b)
        {
            // Supplies the package temp folder and the parts dictionary used to load the parts
            // that relationship ids point at.
            SharedResources sharedResources = SharedResources.GetInstance();

            MemoryStream memoryStream = new MemoryStream(b);

            try
            {
                XmlTextReaderImpl reader = new XmlTextReaderImpl(memoryStream);

                // Each pass tests the current node against the known elements in turn. A handled
                // element ends with continue, so the next Read moves past wherever its handler
                // left the reader. Nodes that match no test are skipped, and the tests do not
                // depend on the order of elements in the input.
                while (reader.Reader.Read())
                {
                    if (reader.Reader.IsStartElement())
                    {
                        if (reader.Reader.LocalName == StringTable.Get(87523) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                        {                            
                            // The settings constructor reads from the shared reader, so it
                            // consumes the element it was given.
                            headerFooterSettings = new HeaderFooterSettings(reader);
                            continue;
                        }
                    }

                    if (reader.Reader.IsStartElement())
                    {
                        if (reader.Reader.LocalName == StringTable.Get(87550) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                        {                            
                            properties = new ChartSheetProperties(reader);
                            continue;
                        }
                    }  

                    if (reader.Reader.IsStartElement())
                    {
                        if (reader.Reader.LocalName == StringTable.Get(87542) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                        {
                            // Reads forward inside the container and collects each custom view
                            // start element until the container's own closing node. An empty
                            // container meets the exit test on the first pass, so nothing past it
                            // is read.
                            while (true)
                            {  
                                if (reader.Reader.IsStartElement())
                                {
                                    if (reader.Reader.LocalName == StringTable.Get(87493) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                                    {
                                        CustomChartSheetView item = new CustomChartSheetView(reader);
                                        customSheetViews.Add(item);
                                    }
                                }

                                if (reader.Reader.LocalName == StringTable.Get(87542) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                                {
                                    // Both tests are needed, because a container with children
                                    // ends at an EndElement node while a self-closing one never
                                    // produces one.
                                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement == true)
                                    {
                                        break;
                                    }
                                }

                                reader.Reader.Read();
                            }

                            // Skips the remaining tests for the container's closing node.
                            continue;
                        }
                    }

                    if (reader.Reader.IsStartElement())
                    {
                        if (reader.Reader.LocalName == StringTable.Get(87509) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                        {                            
                            pageSetupSettings = new ChartSheetPageSetupSettings(reader);
                            continue;
                        }
                    }

                    if (reader.Reader.IsStartElement())
                    {
                        if (reader.Reader.LocalName == StringTable.Get(87459) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                        {
                            pageMargins = new PageMargins(reader);
                            continue;
                        }
                    }

                    if (reader.Reader.IsStartElement())
                    {
                        if (reader.Reader.LocalName == StringTable.Get(87487) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                        {                            
                            protection = new ChartSheetProtection(reader);
                            continue;
                        }
                    }

                    if (reader.Reader.IsStartElement())
                    {                        
                        // An empty views container is not entered here. It matches no later test,
                        // so the outer loop skips it and views stays empty.
                        if (reader.Reader.IsEmptyElement == false)
                        {                            
                            if (reader.Reader.LocalName == StringTable.Get(87439) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                            {
                                // Uses the same scan as the custom views loop, collecting each
                                // view element until the container closes.
                                while (true)
                                {
                                    if (reader.Reader.IsStartElement())
                                    {
                                        if (reader.Reader.LocalName == StringTable.Get(87428) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                                        {                                            
                                            ChartSheetView view = new ChartSheetView(reader);
                                            views.Add(view);
                                        }
                                    }

                                    if (reader.Reader.LocalName == StringTable.Get(87439) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                                    {
                                        if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement == true)
                                        {
                                            break;
                                        }
                                    }

                                    reader.Reader.Read();
                                }

                                continue;
                            }                           
                        }
                    }   

                    if (reader.Reader.IsStartElement())
                    {
                        // This block and the next two each load a linked part. The namespaced id
                        // attribute names a relationship, and that relationship's path becomes a
                        // key into the package parts dictionary. The part bytes and the part's own
                        // relationships are then passed to the target object's constructor.
                        if (reader.Reader.LocalName == StringTable.Get(19269) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                        {                             
                            string id = reader.Reader.GetAttribute(StringTable.Get(31210), StringTable.Get(24139));

                            // With no id there is nothing to resolve, so the element is skipped
                            // and any object set earlier stays in place.
                            if (id == null)
                            {
                                continue;
                            }

                            // Worked example: a path of "../drawings/drawing1.xml" loses its
                            // leading dots and becomes "/drawings/drawing1.xml", then loses its
                            // leading slash and becomes "drawings/drawing1.xml". The temp folder
                            // and a separator are then prefixed. Trim works on both ends, so
                            // trailing dots or slashes are removed as well.
                            string part = parentRelationship.Items[id].Path;
                            part = part.Trim(new char[] { '.' });
                            part = part.Trim(new char[] { '/' });
                            part = sharedResources.package.tempFolder + StringTable.Get(27454) + part;

                            byte[] content = sharedResources.package.parts[part];                            
                            // The relationship part for the loaded part is derived from its key,
                            // so the part's own links can be resolved too.
                            string relationshipPart = Utils.GetRelationshipPart(part);

                            byte[] relationshipContent = sharedResources.package.parts[relationshipPart];

                            RelationshipCollection relationships = null;

                            // A linked part may have no relationship content; in that case null is
                            // passed on as its relationships.
                            if (relationshipContent != null)
                            {                               
                                relationships = new RelationshipCollection(relationshipContent);
                            }

                            // Replaces any drawing objects assigned earlier in the same parse.
                            this.drawingsObjects = new Drawing.DrawingObjects(content, relationships);
                            continue;
                        }
                    }  

                    if (reader.Reader.IsStartElement())
                    {
                        if (reader.Reader.LocalName == StringTable.Get(87442) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                        {                            
                            string id = reader.Reader.GetAttribute(StringTable.Get(31210), StringTable.Get(24139));

                            if (id == null)
                            {
                                continue;
                            }

                            string part = parentRelationship.Items[id].Path;
                            part = part.Trim(new char[] { '.' });
                            part = part.Trim(new char[] { '/' });
                            part = sharedResources.package.tempFolder + StringTable.Get(27454) + part;

                            byte[] content = sharedResources.package.parts[part];
                            string relationshipPart = Utils.GetRelationshipPart(part);

                            byte[] relationshipContent = sharedResources.package.parts[relationshipPart];

                            RelationshipCollection relationships = null;

                            if (relationshipContent != null)
                            {                                
                                relationships = new RelationshipCollection(relationshipContent);
                            }

                            // Header/footer media is loaded the same way as the drawing part
                            // above.
                            this.headerFooterMedia = new Media(content, relationships);
                            continue;
                        }
                    }

                    if (reader.Reader.IsStartElement())
                    {
                        if (reader.Reader.LocalName == StringTable.Get(87404) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                        {                            
                            string id = reader.Reader.GetAttribute(StringTable.Get(31210), StringTable.Get(24139));

                            if (id == null)
                            {
                                continue;
                            }

                            string part = parentRelationship.Items[id].Path;
                            part = part.Trim(new char[] { '.' });
                            part = part.Trim(new char[] { '/' });
                            part = sharedResources.package.tempFolder + StringTable.Get(27454) + part;

                            byte[] content = sharedResources.package.parts[part];
                            string relationshipPart = Utils.GetRelationshipPart(part);

                            byte[] relationshipContent = sharedResources.package.parts[relationshipPart];

                            RelationshipCollection relationships = null;

                            if (relationshipContent != null)
                            {
                                relationships = new RelationshipCollection(relationshipContent);
                            }                            

                            // This is the last test in the loop, so no continue is needed and the
                            // loop's next Read follows directly.
                            this.htmlPublishingMedia = new Media(content, relationships);
                        }
                    }
                }
            }
            finally
            {
                // Runs even when parsing throws part-way, so the stream is released while fields
                // already assigned stay as they are.
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }
        }  

        /// <summary>
        /// Gets a list of CustomSheetView elements, where each element represents a custom view of the sheet.
        /// </summary>
        public IList<CustomChartSheetView> CustomSheetViews
        {
            get
            {
                // Returns the live list rather than a copy, so changes show up in later Clone and
                // ToString calls.
                return customSheetViews;
            }
        }

        /// <summary>
        /// Gets or sets an RGB color value for the sheet tab color
        /// </summary>
        public SheetTabColor SheetTabColor
        {
            get
            {
                // The value is stored in the properties object, so it is written as part of that
                // object's XML.
                return properties.SheetTabColor;
            }
            set
            {
                properties.SheetTabColor = value;
            }
        }

        /// <summary>
        /// Gets or sets a code name for this worksheet (it may be different from the actual name of the worksheet).
        /// </summary>
        public string CodeName
        {
            get
            {
                return properties.CodeName;
            }
            set
            {
                properties.CodeName = value;
            }   
        }

        /// <summary>
        /// Gets or sets the value indicating if this worksheet is published in a web page.
        /// </summary>
        public bool Published
        {
            get
            {
                return properties.Published;
            }
            set
            {
                properties.Published = value;
            }
        }
      
        /// <summary>
        /// Gets or sets the sheet protection settings.
        /// </summary>
        public ChartSheetProtection SheetProtection
        {
            get
            {
                return protection;
            }
            set
            {
                // Setting null removes the protection element from ToString output.
                protection = value;
            }
        }
        
        /// <summary>
        /// Gets a list of chart sheet views. 
        /// </summary>
        public IList<ChartSheetView> Views
        {
            get
            {
                // Returns the live list, so views added here are serialized by ToString.
                return views;
            }
        }

        /// <summary>
        /// Gets the chart sheet page setup and page print settings.
        /// </summary>
        public ChartSheetPageSetupSettings PageSetupSettings
        {
            get
            {
                // There is no setter, so page setup is changed through the object returned here.
                return pageSetupSettings;
            }
        }

        /// <summary>
        /// Creates a new exact copy of this chart sheet object.
        /// </summary>
        /// <returns>Returns new ChartSheet object.</returns>
        public ChartSheet Clone()
        {
            // Starts from the parameterless constructor's defaults, which the steps below
            // overwrite or fill.
            ChartSheet copy = new ChartSheet();

            // Each custom view is cloned, so editing the copy's views does not affect this sheet.
            foreach (CustomChartSheetView item in this.customSheetViews)
            {
                copy.customSheetViews.Add(item.Clone());
            }                    

            copy.properties = this.properties.Clone();

            if (this.protection != null)
            {
                copy.protection = this.protection.Clone();
            }

            foreach (ChartSheetView item in this.views)
            {
                copy.views.Add(item.Clone());
            }    
                
            copy.pageSetupSettings = this.pageSetupSettings.Clone();

            // The relationship collection is shared by reference, not cloned. The name, ID and
            // relationship id are copied, so the copy carries the same identifiers as this sheet.
            copy.parentRelationship = parentRelationship;
            copy.name = name;
            copy.ID = ID;
            copy.relationshipID = relationshipID;
            // Header/footer settings and both media objects are cloned without null checks, so
            // they must be set on this sheet before Clone is called.
            copy.headerFooterSettings = headerFooterSettings.Clone();

            if (pageMargins != null)
            {
                copy.pageMargins = pageMargins.Clone();
            }

            copy.headerFooterMedia = headerFooterMedia.Clone();
            copy.htmlPublishingMedia = htmlPublishingMedia.Clone();

            if (this.drawingsObjects != null)
            {
                copy.drawingsObjects = this.drawingsObjects.Clone();
            }

            return copy;
        }
        
        internal override Sheet CreateCopy()
        {
            // Lets code holding a Sheet reference get a ChartSheet copy through the base type.
            return Clone();
        }        

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>The sheet xml.</returns>
        public override string ToString()
        {
            // Every call replaces the relationship collection with a new empty one, so the
            // relationships used during Parse are no longer held by this sheet after it is
            // serialized.
            parentRelationship = new RelationshipCollection();
            // The XML is built by appending strings, and the order of the appends is the order of
            // the elements in the output; strings from the string table supply the fixed markup.
            string x = StringTable.Get(24629);

            x += StringTable.Get(87420);

            // The properties element is left out whenever IsEmpty judges its XML empty.
            if (ChartSheetProperties.IsEmpty(properties.ToString()) == false)
            {
                x += properties.ToString();
            }

            // Open and close tags are written only around a non-empty list, so an empty views list
            // produces no container at all.
            if (views != null && views.Count > 0)
            {
                x += StringTable.Get(86750);

                for (int i = 0; i < views.Count; i++)
                {
                    x += views[i].ToString();
                }

                x += StringTable.Get(86697);
            }

            if (protection != null)
            {
                x += protection.ToString();
            }

            // As with views, the custom views wrapper appears only when the list has entries.
            if (customSheetViews.Count > 0)
            {
                x += StringTable.Get(86715);

                for (int i = 0; i < customSheetViews.Count; i++)
                {
                    x += customSheetViews[i].ToString();
                }

                x += StringTable.Get(86664);
            }

            if (pageMargins != null)
            {
                x += pageMargins.ToString();
            }

            string tempX = pageSetupSettings.ToString();

            // Page setup is written only when its XML is not judged empty, just as header/footer
            // settings are below.
            if (ChartSheetPageSetupSettings.IsEmpty(tempX) == false)
            {
                x += tempX;
            }

            string y = headerFooterSettings.ToString();

            if (Independentsoft.Office.Spreadsheet.HeaderFooterSettings.IsEmpty(y) == false)
            {
                x += y;
            }

            if (drawingsObjects != null)
            {
                // The reference id is the drawing object's hash code as text, so it only matches a
                // relationship that uses the same value for this object.
                x += StringTable.Get(86684) + drawingsObjects.GetHashCode().ToString() + StringTable.Get(26786);
            }
            // A media reference is written only when that media object's List has entries; a media
            // object with an empty list produces nothing.
            if (headerFooterMedia.List.Count > 0)
            {
                x += StringTable.Get(86625) + headerFooterMedia.GetHashCode().ToString() + StringTable.Get(26786);
            }

            if (htmlPublishingMedia.List.Count > 0)
            {
                // HTML publishing media is referenced the same way, with its own hash code as the
                // id.
                x += StringTable.Get(86600) + htmlPublishingMedia.GetHashCode().ToString() + StringTable.Get(26786);
            }            

            // Closes the root element opened at the start.
            x += StringTable.Get(86613);

            return x;
        }
    }
}

/*
 * Builds a read-only view of working hours from a WorkingHours XML element, read forward-only with
 * an XmlTextReader. The parse loop moves node by node. It hands the TimeZone element to
 * SerializableTimeZone and each WorkingPeriod inside WorkingPeriodArray to WorkingPeriod, and each
 * of these reads its own subtree from the same shared reader. Parsing stops on the WorkingHours
 * end tag or an empty WorkingHours element. Objects made with the public constructor keep a null
 * time zone and an empty period list.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Provides methods that represent working hours for a user.
    /// </summary>
    public class WorkingHours
    {
        /// <summary>
        /// Stays null when no TimeZone child is read.
        /// </summary>
        private SerializableTimeZone  timeZone            = null;
        private IList<WorkingPeriod>  workingPeriods      = new List<WorkingPeriod>();

        /// <summary>
        /// Constructs new working hours.
        /// </summary>
        public WorkingHours()
        {

        }

        /// <summary>
        /// Expects the reader at the WorkingHours element and leaves it on that element's end tag,
        /// or on the element itself when it is empty.
        /// </summary>
        internal WorkingHours(System.Xml.XmlTextReader xmlTextReader)
        {
            Parse(xmlTextReader);
        }

        private void Parse(System.Xml.XmlTextReader xmlTextReader)
        {
            while (true)
            {
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "TimeZone" && xmlTextReader.NamespaceURI == Namespace.Types)
                {
                    timeZone = new SerializableTimeZone(xmlTextReader);
                }
                else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "WorkingPeriodArray" && xmlTextReader.NamespaceURI == Namespace.Types)
                {
                    // Walks the array's children. An empty WorkingPeriodArray element breaks on
                    // the first pass and leaves the list empty; either way control then falls
                    // through to the outer end check and Read.
                    while (true)
                    {
                        if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "WorkingPeriod" && xmlTextReader.NamespaceURI == Namespace.Types)
                        {
                            // The WorkingPeriod constructor reads through its own end tag, so the
                            // following Read moves past it; periods are added in document order.
                            WorkingPeriod workingPeriod = new WorkingPeriod(xmlTextReader);
                            workingPeriods.Add(workingPeriod);
                        }
                        else if (xmlTextReader.LocalName == "WorkingPeriodArray" && xmlTextReader.NamespaceURI == Namespace.Types)
                        {
                            if (xmlTextReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlTextReader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        xmlTextReader.Read();
                    }
                }

                // Checked after every branch, so an empty element or the end tag ends parsing
                // without reading past the WorkingHours subtree.
                if (xmlTextReader.LocalName == "WorkingHours" && xmlTextReader.NamespaceURI == Namespace.Types)
                {
                    if (xmlTextReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlTextReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                xmlTextReader.Read();
            }
        }

        /// <summary>
        /// Gets the current time zone data for the attendee.
        /// </summary>
        public SerializableTimeZone TimeZone
        {
            get { return timeZone; }
        }

        /// <summary>
        /// Gets the days and hours of work for the attendee.
        /// </summary>
        public IList<WorkingPeriod> WorkingPeriods
        {
            // Returns the stored list itself, so changes made by callers change this object.
            get { return workingPeriods; }
        }

    }//end WorkingHours
}//end Independentsoft.Exchange

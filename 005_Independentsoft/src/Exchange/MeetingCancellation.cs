/*
 * Builds a meeting-cancellation object by reading its XML form from an XmlTextReader and filling
 * the fields it inherits from MeetingMessage. The internal constructor calls Parse. Parse walks
 * the reader node by node and compares each start element's local name, and its namespace
 * aa.ecv(16557), against a long chain of names. A matching element is turned into a string, a
 * bool, an int, a typed object or a list entry and stored in one field. Container elements are
 * read by inner loops that run until their own end tag. Extended properties are matched against
 * known MAPI tags and ids to fill extra fields, and each one is also kept in qj. The walk ends at
 * the end tag, or self-closing tag, named aa.ecv(2921).
 */
namespace Independentsoft.Exchange
{
    /// <summary>
    /// Adds no public members. Its work is the parsing constructor, which fills state declared on
    /// the base types so that callers read it through the inherited properties.
    /// </summary>
    public class MeetingCancellation : MeetingMessage
    {
        /// <summary>
        /// Private, so outside code can only get an instance through the internal constructor that
        /// takes a reader.
        /// </summary>
        private MeetingCancellation()
        {
        }

        /// <summary>
        /// The reader must be at or before the message element. When the constructor returns, Parse
        /// has moved it onto the end (or self-closing) node named aa.ecv(2921), so the caller keeps
        /// reading from that point.
        /// </summary>
        internal MeetingCancellation(System.Xml.XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads one message from the reader's current position and returns when it meets the
        /// terminating element, so calling it twice on the same reader would read two separate
        /// messages. It assigns each field at most once per matching element; if the same element
        /// appears twice, the later value overwrites the earlier one, and list fields such as oc,
        /// oe and bjx grow with each entry.
        /// </summary>
        private void Parse(System.Xml.XmlTextReader reader)
        {
            // Each pass tests the current node against every known name, then checks for the end
            // of the message, then moves forward one node. This means every descendant is visited,
            // not only direct children, so an element nested inside an unrecognised element can
            // still match one of the names below.
            while (true)
            {
                // XmlReader.IsStartElement calls MoveToContent first, so whitespace, comments and
                // processing instructions are skipped before the name test. End tags and text
                // nodes fail this test and fall through to the end check.
                if (reader.IsStartElement())
                {
                    // Every branch requires the same namespace, aa.ecv(16557). An element with a
                    // matching local name in any other namespace matches no branch, and the loop
                    // steps into it and goes on.
                    if (reader.LocalName == aa.ecv(18144) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // The constructor gets the same element name that was just matched. blf
                        // (aa.ecv(33976)) and ox (aa.ecv(18374)) use this same ItemId pattern with
                        // their own names, so one type serves several identifier elements.
                        nv = new ItemId(reader, aa.ecv(18144));
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18151) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        nw = new FolderId(reader, aa.ecv(18151));
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18166) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // ReadString returns the concatenated text content of the element. An
                        // empty element gives an empty string, and nx is set to that empty string
                        // rather than left null.
                        nx = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(22534) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        ny = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18112) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        nz = new MimeContent(reader);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18140) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // The text is read into a local first so that empty content can be
                        // skipped. A call such as d.arq is made only when there is at least one
                        // character; otherwise oa keeps its earlier value.
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            oa = d.arq(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18216) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // ob must be set before any PR_HTML extended property is processed further
                        // down, because that branch looks at ob to decide where the HTML text
                        // comes from.
                        ob = new Body(reader);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18221) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // The inner loop starts on the container's start tag. It collects
                        // attachment entries until that container's end tag or, for a self-closing
                        // container, stops at once. For example, with an empty container the first
                        // pass matches no entry name, then sees the container name with
                        // IsEmptyElement true and breaks.
                        while (true)
                        {
                            // The two attachment kinds are told apart only by element name, and
                            // any other child inside the container is stepped over without being
                            // stored.
                            if (reader.IsStartElement() && reader.LocalName == aa.ecv(18233) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                FileAttachmentInfo file = new FileAttachmentInfo(reader);
                                // File and item attachments go into the same oc list in document
                                // order, so a reader of oc has to check each entry's runtime type.
                                oc.Add(file);
                            }
                            else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18184) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                ItemAttachmentInfo item = new ItemAttachmentInfo(reader);
                                oc.Add(item);
                            }

                            // The break happens while the reader is still on the container's own
                            // end or empty node. The outer loop's Read then moves past it. Without
                            // the IsEmptyElement test, a self-closing container would never
                            // produce an end node to stop on.
                            if (reader.LocalName == aa.ecv(18221) && reader.NamespaceURI == aa.ecv(16557) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            // This advances one node at a time. An entry whose constructor has
                            // already moved the reader is then tested again from wherever that
                            // constructor left it.
                            reader.Read();
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18183) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            // Int32.Parse uses the current culture. Non-numeric text or a value
                            // outside the Int32 range throws, and the exception leaves Parse with
                            // the remaining elements unread.
                            od = System.Int32.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18204) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // Same container pattern as the attachments, but each child aa.ecv(18199)
                        // contributes its text as a plain string to oe. Empty children add empty
                        // strings, since no length check is made here.
                        while (true)
                        {
                            if (reader.IsStartElement() && reader.LocalName == aa.ecv(18199) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                string recipient = reader.ReadString();
                                oe.Add(recipient);
                            }

                            if (reader.LocalName == aa.ecv(18204) && reader.NamespaceURI == aa.ecv(16557) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18286) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            of = d.ark(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18297) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();
                        // Unlike the d calls, f.ddh receives the text even when it is empty, so
                        // whatever f.ddh does with an empty string decides og for an empty
                        // element. The same holds for pc, bjo, bjw, oo and pj.
                        og = f.ddh(value);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18249) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            // Boolean.Parse accepts only "true" or "false", in any letter case and
                            // with surrounding whitespace. Text such as "1" or "0" throws
                            // FormatException. Empty text is skipped, so oh keeps its earlier
                            // value.
                            oh = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(19392) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        oi = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18264) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();
                        pc = f.ddh(value);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18262) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            pd = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18340) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            pe = System.Int32.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(34730) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();
                        bjo = f.ddh(value);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(34747) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // bjp is a plain text field and is stored without conversion or an
                        // emptiness check.
                        bjp = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(34741) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            bjq = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(34689) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            bjr = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(34713) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            bjs = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(34706) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            bjt = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(34795) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            bju = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(31257) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // Header entries sit inside their own container, and each child
                        // aa.ecv(31328) becomes one InternetMessageHeader in bjv. The stop test
                        // matches only the container name, so header entries themselves never end
                        // the loop.
                        while (true)
                        {
                            if (reader.IsStartElement() && reader.LocalName == aa.ecv(31328) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                InternetMessageHeader item = new InternetMessageHeader();
                                // The attribute is read before ReadString because ReadString moves
                                // the reader off the start tag. After that, GetAttribute would no
                                // longer see this element's attributes. If the attribute is
                                // absent, Name is null.
                                item.Name = reader.GetAttribute(aa.ecv(31350));
                                item.Value = reader.ReadString();
                                bjv.Add(item);
                            }

                            if (reader.LocalName == aa.ecv(31257) && reader.NamespaceURI == aa.ecv(16557) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(34808) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();
                        bjw = f.ddh(value);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(34805) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // Response objects of eleven element kinds are collected into the single
                        // list bjx in document order. Each kind is built by its own type's reader
                        // constructor, and an unrecognised child is skipped. The loop ends on this
                        // container's end or self-closing tag, the same way as the other
                        // containers.
                        while (true)
                        {
                            if (reader.IsStartElement() && reader.LocalName == aa.ecv(31443) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                AcceptItem item = new AcceptItem(reader);
                                bjx.Add(item);
                            }
                            else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2978) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                TentativelyAcceptItem item = new TentativelyAcceptItem(reader);
                                bjx.Add(item);
                            }
                            else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2952) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                DeclineItem item = new DeclineItem(reader);
                                bjx.Add(item);
                            }
                            else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2891) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                ReplyItem item = new ReplyItem(reader);
                                bjx.Add(item);
                            }
                            else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2887) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                ForwardItem item = new ForwardItem(reader);
                                bjx.Add(item);
                            }
                            else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2899) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                ReplyAllItem item = new ReplyAllItem(reader);
                                bjx.Add(item);
                            }
                            else if (reader.IsStartElement() && reader.LocalName == aa.ecv(25559) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                CancelItem item = new CancelItem(reader);
                                bjx.Add(item);
                            }
                            else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2948) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                RemoveItem item = new RemoveItem(reader);
                                bjx.Add(item);
                            }
                            else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2975) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                SuppressReadReceipt item = new SuppressReadReceipt(reader);
                                bjx.Add(item);
                            }
                            else if (reader.IsStartElement() && reader.LocalName == aa.ecv(3043) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                PostReplyItem item = new PostReplyItem(reader);
                                bjx.Add(item);
                            }
                            else if (reader.IsStartElement() && reader.LocalName == aa.ecv(30842) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                AcceptSharingInvitation item = new AcceptSharingInvitation(reader);
                                bjx.Add(item);
                            }

                            // Only the container name aa.ecv(34805) ends this loop, so a child
                            // whose constructor leaves the reader on its own end tag just
                            // continues the loop with the next Read.
                            if (reader.LocalName == aa.ecv(34805) && reader.NamespaceURI == aa.ecv(16557) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(34757) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        bjy = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(34783) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        bjz = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(23514) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // bka, bki, blc and bld each hold a single Mailbox read straight from a
                        // matching element, unlike bkb, bkc, bkd and bkn, which hold lists.
                        bka = new Mailbox(reader);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(31297) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // The lists bkb, bkc, bkd and bkn all use the same child name
                        // aa.ecv(31326). The container element that encloses them decides which
                        // list a Mailbox lands in, so the container check in each loop is what
                        // keeps the lists apart.
                        while (true)
                        {
                            if (reader.IsStartElement() && reader.LocalName == aa.ecv(31326) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                Mailbox item = new Mailbox(reader);
                                // A container with two child mailboxes adds two entries here.
                                // Because the list is never cleared, a repeated container appends
                                // to the entries already collected.
                                bkb.Add(item);
                            }

                            if (reader.LocalName == aa.ecv(31297) && reader.NamespaceURI == aa.ecv(16557) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(31318) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // This is the same mailbox-list loop as above, with container
                        // aa.ecv(31318) feeding bkc.
                        while (true)
                        {
                            if (reader.IsStartElement() && reader.LocalName == aa.ecv(31326) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                Mailbox item = new Mailbox(reader);
                                bkc.Add(item);
                            }

                            if (reader.LocalName == aa.ecv(31318) && reader.NamespaceURI == aa.ecv(16557) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(31395) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // This is the same mailbox-list loop again, with container aa.ecv(31395)
                        // feeding bkd.
                        while (true)
                        {
                            if (reader.IsStartElement() && reader.LocalName == aa.ecv(31326) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                Mailbox item = new Mailbox(reader);
                                bkd.Add(item);
                            }

                            if (reader.LocalName == aa.ecv(31395) && reader.NamespaceURI == aa.ecv(16557) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(31409) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            bke = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(31384) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            bkf = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(33833) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        bkg = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(5776) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        bkh = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(23493) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        bki = new Mailbox(reader);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2718) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // bkj, like the other plain string fields, keeps an empty string for an
                        // empty element and stays null if the element never appears.
                        bkj = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(33851) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            bkk = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(32505) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            bkl = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(22539) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        bkm = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(33842) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // This is the same mailbox-list loop, with container aa.ecv(33842) feeding
                        // bkn.
                        while (true)
                        {
                            if (reader.IsStartElement() && reader.LocalName == aa.ecv(31326) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                Mailbox item = new Mailbox(reader);
                                bkn.Add(item);
                            }

                            if (reader.LocalName == aa.ecv(33842) && reader.NamespaceURI == aa.ecv(16557) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(31459) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        blc = new Mailbox(reader);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(31486) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        bld = new Mailbox(reader);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(33976) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // blf is built the same way as nv, with the matched name passed on to
                        // ItemId.
                        blf = new ItemId(reader, aa.ecv(33976));
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(33921) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            blg = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(33949) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            blh = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(34025) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            bli = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(26983) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            // d.asq is reached only for non-empty text, as with the other d calls.
                            blj = d.asq(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18319) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            ou = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18332) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        ow = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18425) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        ov = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18374) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        ox = new ItemId(reader, aa.ecv(18374));
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18389) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        oy = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17442) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // Unlike ob, which uses Body's one-argument constructor, oz and pp pass
                        // the matched element name into Body.
                        oz = new Body(reader, aa.ecv(17442));
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17469) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // EffectiveRights, Flag and RetentionTag read their own elements from the
                        // reader. ph and pi come from two different element names, aa.ecv(17520)
                        // and aa.ecv(17482).
                        oj = new EffectiveRights(reader);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17421) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        om = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17438) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();
                        oo = f.ddh(value);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17519) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        pf = new Flag(reader);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17508) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        pg = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17520) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        ph = new RetentionTag(reader);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17482) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        pi = new RetentionTag(reader);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17477) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();
                        pj = f.ddh(value);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17491) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        pk = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17579) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            // pl and pm both go through d.anu, only for non-empty text, from two
                            // different element names.
                            pl = d.anu(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17599) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            pm = d.anu(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17550) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            pn = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17562) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            po = System.Boolean.Parse(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17643) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        pp = new Body(reader, aa.ecv(17643));
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17636) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        string value = reader.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            // pq uses d.anw, again only when the text is non-empty.
                            pq = d.anw(value);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == aa.ecv(17605) && reader.NamespaceURI == aa.ecv(16557))
                    {
                        // Each extended property is parsed first and then examined. Its
                        // PropertyPath is either a PropertyTag, matched by tag and type, or a
                        // PropertyId, matched by id, property set and type. Paths of any other
                        // form are only stored in qj.
                        ExtendedProperty property = new ExtendedProperty(reader);

                        if (property.PropertyPath is PropertyTag)
                        {
                            PropertyTag tag = (PropertyTag)property.PropertyPath;

                            // Both Tag and Type must equal the known constant. A property with a
                            // matching tag but a different type falls through every branch and is
                            // only added to qj.
                            if (tag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && tag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
                            {
                                // ok, ol, op, os, pa, bkp and bkt receive property.Value
                                // unchanged, including null or empty values.
                                ok = property.Value;
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && tag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                            {
                                ol = property.Value;
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && tag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                            {
                                op = property.Value;
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_HTML.Tag && tag.Type == MapiPropertyTag.PR_HTML.Type)
                            {
                                // If an HTML-typed Body element was parsed earlier, its text is
                                // used and the property value is ignored. If ob is still null,
                                // because no Body element came before this property or it is not
                                // HTML, the property value is decoded instead. So the result
                                // depends on element order in the input.
                                if (ob != null && ob.Type == BodyType.Html)
                                {
                                    oq = ob.Text;
                                }
                                else
                                {
                                    string value = property.Value;

                                    if (value != null && value.Length > 0)
                                    {
                                        // Convert.FromBase64String throws FormatException for text
                                        // that is not valid Base64. The decoded bytes are read as
                                        // UTF-8; for example, "PGI+" decodes to the bytes of
                                        // "<b>".
                                        byte[] buffer = System.Convert.FromBase64String(value);
                                        oq = System.Text.Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                                    }
                                }
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_BODY.Tag && tag.Type == MapiPropertyTag.PR_BODY.Type)
                            {
                                os = property.Value;
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_COMMENT.Tag && tag.Type == MapiPropertyTag.PR_COMMENT.Type)
                            {
                                pa = property.Value;
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_LAST_VERB_EXECUTED.Tag && tag.Type == MapiPropertyTag.PR_LAST_VERB_EXECUTED.Type)
                            {
                                string value = property.Value;

                                if (value != null && value.Length > 0)
                                {
                                    // As with the element branches, the d conversions here run
                                    // only when the value has at least one character.
                                    bko = d.aqe(value);
                                }
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_MESSAGE_FLAGS.Tag && tag.Type == MapiPropertyTag.PR_MESSAGE_FLAGS.Type)
                            {
                                string value = property.Value;

                                if (value != null && value.Length > 0)
                                {
                                    // UInt32.Parse needs a non-negative integer no greater than
                                    // 4294967295. A value such as "-1" or any non-numeric text
                                    // throws. The parsed number is passed to d.awi to set blb.
                                    System.UInt32 flags = System.UInt32.Parse(value);
                                    blb = d.awi(flags);
                                }
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_IN_REPLY_TO_ID.Tag && tag.Type == MapiPropertyTag.PR_IN_REPLY_TO_ID.Type)
                            {
                                bkp = property.Value;
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_FLAG_STATUS.Tag && tag.Type == MapiPropertyTag.PR_FLAG_STATUS.Type)
                            {
                                string value = property.Value;

                                if (value != null && value.Length > 0)
                                {
                                    bkq = d.auy(value);
                                }
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_FLAG_ICON.Tag && tag.Type == MapiPropertyTag.PR_FLAG_ICON.Type)
                            {
                                string value = property.Value;

                                if (value != null && value.Length > 0)
                                {
                                    bkr = d.avc(value);
                                }
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_FLAG_COMPLETE.Tag && tag.Type == MapiPropertyTag.PR_FLAG_COMPLETE.Type)
                            {
                                string value = property.Value;
                                // bks, bkx and bky go through f.ddh without an emptiness check, as
                                // do the f.ddh element branches above.
                                bks = f.ddh(value);
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_DEFERRED_DELIVERY_TIME.Tag && tag.Type == MapiPropertyTag.PR_DEFERRED_DELIVERY_TIME.Type)
                            {
                                string value = property.Value;
                                bkx = f.ddh(value);
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_DEFERRED_SEND_TIME.Tag && tag.Type == MapiPropertyTag.PR_DEFERRED_SEND_TIME.Type)
                            {
                                string value = property.Value;
                                bky = f.ddh(value);
                            }
                        }
                        else if (property.PropertyPath is PropertyId)
                        {
                            PropertyId id = (PropertyId)property.PropertyPath;

                            // Named properties are matched on all three of id,
                            // StandardPropertySet.Common and type. The same id with another set or
                            // another type is not mapped, and is only kept in qj.
                            if (id.Id == 0x8530 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.String)
                            {
                                bkt = property.Value;
                            }
                            else if (id.Id == 0x8514 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.Boolean)
                            {
                                // Here the emptiness test is written against property.Value
                                // directly, so bku keeps its earlier value when the value is null
                                // or empty. Otherwise Boolean.Parse applies the same true/false
                                // rule as the element fields.
                                if (property.Value != null && property.Value.Length > 0)
                                {
                                    bku = System.Boolean.Parse(property.Value);
                                }
                            }
                        }

                        // Each extended property is added to qj whether or not it also filled a
                        // typed field. This keeps the raw list complete, including properties that
                        // matched no branch.
                        qj.Add(property);
                    }
                }

                // This test runs after every pass, whether or not a branch matched. The message
                // ends when the reader sits on the end node of aa.ecv(2921), or on that element's
                // start tag when it is self-closing. Parse leaves the reader on that node without
                // reading past it.
                if (reader.LocalName == aa.ecv(2921) && reader.NamespaceURI == aa.ecv(16557) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // This moves to the next node in document order. It steps into elements that
                // matched no branch, and past the end node that a branch left the reader on.
                reader.Read();
            }
        }
    }
}

/*
 * Walks a Document's content tree depth-first and hands each element to a ContentVisitor as a
 * ContentLocation. GetStoryRoots gathers the body and, as the scope flags ask, the master-page
 * headers and footers. Walk then feeds each root through WalkList and WalkElement, which recurse
 * through per-type child lists and named child properties; types with no mapping fall back to the
 * element's own GetContentElements. Each location carries its container and index, the nearest
 * enclosing Paragraph or Heading as text host, the enclosing AttributedText location and the
 * story. A false return from Visit stops the whole walk, and EndTextHost follows each text host's
 * subtree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Odf.Charts;
using Independentsoft.Office.Odf.Drawing;
using Independentsoft.Office.Odf.Styles;
using NavigatedOdfTextBox = Independentsoft.Office.Odf.Drawing.TextBox;
using NavigatedOdfFrame = Independentsoft.Office.Odf.Drawing.Frame;
using NavigatedOdfGroup = Independentsoft.Office.Odf.Drawing.Group;

namespace Independentsoft.Office.Odf
{
	// Single content walker: the whole document content tree via the
	// engine's concrete getters. Routes on the actual element type.
	internal class ContentNavigator
	{
		/// <summary>
		/// Roots are walked in list order, and a false result from any root ends the walk without
		/// visiting the roots after it.
		/// </summary>
		internal static void Walk(Document document, SearchScope scope, ContentVisitor visitor)
		{
			IList<ContentStoryRoot> roots = GetStoryRoots(document, scope);

			for (int i = 0; i < roots.Count; i++)
			{
				bool more;

				if (roots[i].Content != null)
				{
					// A list root passes the list itself as container, so each top-level element's
					// location carries a usable index into it.
					more = WalkList(roots[i].Content, null, null, roots[i], roots[i].Story, scope, visitor);
				}
				else if (roots[i].Element != null)
				{
					// A single-element root, such as a chart body, has no container, so its
					// location gets a null container and index -1.
					more = WalkElement(roots[i].Element, null, -1, null, null, roots[i], roots[i].Story, scope, visitor);
				}
				else
				{
					// A root with neither content nor element counts as walked and the loop goes
					// on to the next root.
					more = true;
				}

				if (!more)
					return;
			}
		}

		// The document's story roots in walk order: the body first, then -
		// for a scope that asks for them - each master page's header
		// variants, then its footer variants.
		internal static IList<ContentStoryRoot> GetStoryRoots(Document document, SearchScope scope)
		{
			IList<ContentStoryRoot> roots = new List<ContentStoryRoot>();

			// The Headers flag alone turns on header roots and the Footers flag alone turns on
			// footer roots; either one makes the master pages be read.
			bool wantsHeadersAndFooters = (scope & SearchScope.Headers) == SearchScope.Headers;
			bool wantsFooters = (scope & SearchScope.Footers) == SearchScope.Footers;

			if ((scope & SearchScope.Body) == SearchScope.Body)
			{
				IList body = GetBodyContent(document);
				if (body != null)
				{
					roots.Add(new ContentStoryRoot(body, ContentStory.Body, document));
				}
				else if (document is Chart && ((Chart)document).Body != null)
				{
					// A Chart's Body is a single ChartBody element, not
					// an IList - wrap it as a single-element root.
					roots.Add(new ContentStoryRoot(((Chart)document).Body, ContentStory.Body, document));
				}
			}

			// Headers and footers come only from the common styles' master pages, so a document
			// without them yields at most the body root.
			if ((wantsHeadersAndFooters || wantsFooters)
				&& document.CommonStyles != null
				&& document.CommonStyles.MasterStyles != null)
			{
				IList<MasterPage> masterPages = document.CommonStyles.MasterStyles.MasterPages;

				if (masterPages != null)
				{
					// Roots are added per master page: with Headers|Footers and master pages A and
					// B, the order is A's three headers, then A's three footers, then B's headers,
					// then B's footers.
					foreach (MasterPage masterPage in masterPages)
					{
						if (masterPage == null)
							continue;

						if (wantsHeadersAndFooters)
						{
							AddHeader(roots, masterPage.Header);
							AddHeader(roots, masterPage.LeftPageHeader);
							AddHeader(roots, masterPage.FirstPageHeader);
						}

						if (wantsFooters)
						{
							AddFooter(roots, masterPage.Footer);
							AddFooter(roots, masterPage.LeftPageFooter);
							AddFooter(roots, masterPage.FirstPageFooter);
						}
					}
				}
			}

			return roots;
		}

		// A Spreadsheet yields its tables.
		private static IList GetBodyContent(Document document)
		{
			// A TextDocument with no Body yields null, and a type that is neither TextDocument nor
			// Spreadsheet also yields null, which lets GetStoryRoots try a Chart's Body instead.
			if (document is TextDocument)
			{
				TextDocument textDocument = (TextDocument)document;
				return textDocument.Body == null ? null : (IList)textDocument.Body.Content;
			}

			if (document is Spreadsheet)
			{
				return (IList)((Spreadsheet)document).Tables;
			}

			return null;
		}

		private static void AddHeader(IList<ContentStoryRoot> roots, Header header)
		{
			// A header with null Content is left out and is never recorded as an owner.
			if (header == null || header.Content == null)
				return;

			// A header already added as a root is not added again.
			for (int i = 0; i < roots.Count; i++)
			{
				if (roots[i].Owner == header)
					return;
			}

			roots.Add(new ContentStoryRoot((IList)header.Content, ContentStory.Header, header));
		}

		private static void AddFooter(IList<ContentStoryRoot> roots, Footer footer)
		{
			if (footer == null || footer.Content == null)
				return;

			// The same owner check runs across every root already collected, body and headers
			// included, before a footer is added.
			for (int i = 0; i < roots.Count; i++)
			{
				if (roots[i].Owner == footer)
					return;
			}

			roots.Add(new ContentStoryRoot((IList)footer.Content, ContentStory.Footer, footer));
		}

		private static bool WalkList(IList list, IContentElement textHost, ContentLocation attributedTextLocation, ContentStoryRoot root, ContentStory story, SearchScope scope, ContentVisitor visitor)
		{
			// A null list is treated as empty, and items that are not IContentElement are passed
			// over without a visit.
			if (list == null)
				return true;

			// Index by index rather than foreach: the container may have grown
			// while the visitor worked on an earlier element, and a live
			// enumerator would throw on the next MoveNext.
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] is IContentElement && !WalkElement((IContentElement)list[i], list, i, textHost, attributedTextLocation, root, story, scope, visitor))
					return false;
			}

			return true;
		}

		private static bool WalkElement(IContentElement element, IList container, int index, IContentElement textHost, ContentLocation attributedTextLocation, ContentStoryRoot root, ContentStory story, SearchScope scope, ContentVisitor visitor)
		{
			// The story is worked out before the scope check, and an element that fails that check
			// returns true, so its siblings are still walked while its whole subtree is skipped.
			ContentStory currentStory = GetStory(element, story);

			if (!IsInScope(element, scope))
				return true;

			ContentLocation location = new ContentLocation(container, index, element, textHost, currentStory, root);
			location.AttributedTextLocation = attributedTextLocation;

			// Visits are pre-order: the element is seen before any of its children, and a false
			// result here also skips its EndTextHost call.
			if (!visitor.Visit(location))
				return false;

			// The text-host / attributed context this element asserts for
			// its children.
			IContentElement childTextHost = textHost;
			ContentLocation childAttributedLocation = attributedTextLocation;

			// Entering a Paragraph or Heading clears the attributed context, so text inside a
			// paragraph that is itself inside an AttributedText carries no attributed location.
			if (IsTextHost(element))
			{
				childTextHost = element;
				childAttributedLocation = null;
			}
			else if (element is AttributedText)
			{
				// A nested AttributedText replaces the outer one as the attributed context for its
				// descendants.
				childAttributedLocation = location;
			}

			IList<IList> childLists = GetChildLists(element);
			IList<IContentElement> childElements = GetChildElements(element);
			bool more = true;

			// The fallback runs only when both lookups return null; a List has both, so its Items
			// list is walked first and its Header after.
			if (childLists == null && childElements == null)
			{
				more = WalkUnknownElement(element, childTextHost, childAttributedLocation, root, currentStory, visitor);
			}
			else
			{
				if (childLists != null)
				{
					// Lists are walked in the order GetChildLists added them, and the loop stops
					// as soon as one of them returns false.
					for (int i = 0; i < childLists.Count && more; i++)
						more = WalkList(childLists[i], childTextHost, childAttributedLocation, root, currentStory, scope, visitor);
				}

				if (childElements != null)
				{
					for (int i = 0; i < childElements.Count && more; i++)
						more = WalkElement(childElements[i], null, -1, childTextHost, childAttributedLocation, root, currentStory, scope, visitor);
				}
			}

			// Notify the visitor that a text host's subtree has been walked.
			if (IsTextHost(element))
				visitor.EndTextHost(element);

			return more;
		}

		// An element with no mapping in the type tables below: visit its
		// direct children as reported by the element itself, without
		// descending further.
		private static bool WalkUnknownElement(IContentElement element, IContentElement textHost, ContentLocation attributedTextLocation, ContentStoryRoot root, ContentStory story, ContentVisitor visitor)
		{
			// These children get neither the IsInScope filter nor a story change; they keep the
			// parent's story, and their own children are not visited.
			IList<IContentElement> children = element.GetContentElements();

			if (children == null)
				return true;

			IContentElement currentTextHost = textHost;

			for (int i = 0; i < children.Count; i++)
			{
				IContentElement child = children[i];

				if (child == null)
					continue;

				ContentLocation location;
				IContentElement parentHost = currentTextHost;

				// For children [P1, span, P2, span2], P1 and P2 get the outer textHost, span gets
				// P1 and span2 gets P2, and P1 is ended right after P2 is visited.
				if (IsTextHost(child))
				{
					// A text host among the children becomes the host of
					// the children that follow it.
					location = new ContentLocation(null, -1, child, textHost, story, root);
					currentTextHost = child;
				}
				else
				{
					location = new ContentLocation(null, -1, child, currentTextHost, story, root);
					// Only non-host children receive the attributed context; a text-host child's
					// location leaves it unset.
					location.AttributedTextLocation = attributedTextLocation;
				}

				if (!visitor.Visit(location))
					return false;

				// A new text host closes the one found among the earlier
				// children.
				if (IsTextHost(child) && parentHost != null && parentHost != textHost)
				{
					visitor.EndTextHost(parentHost);
				}
			}

			// This closes the last text host found among the children; an early return false above
			// skips it.
			if (currentTextHost != null && currentTextHost != textHost)
				visitor.EndTextHost(currentTextHost);

			return true;
		}

		internal static bool IsTextHost(IContentElement element)
		{
			// Only these two types start a new text-host context; every other element inherits the
			// host of its parent.
			return element is Paragraph || element is Heading;
		}

		private static bool IsInScope(IContentElement element, SearchScope scope)
		{
			// Checks run in order and the first match decides; an element of any unlisted type is
			// always in scope.
			if (element is Note)
				return (scope & SearchScope.Notes) == SearchScope.Notes;

			if (element is Annotation)
				return (scope & SearchScope.Annotations) == SearchScope.Annotations;

			if (element is NavigatedOdfTextBox)
				return (scope & SearchScope.TextBoxes) == SearchScope.TextBoxes;

			// A Frame is a Shape, but is not gated as one.
			if (element is Shape && !(element is NavigatedOdfFrame))
				return (scope & SearchScope.Shapes) == SearchScope.Shapes;

			return true;
		}

		private static ContentStory GetStory(IContentElement element, ContentStory story)
		{
			// The same type tests as IsInScope, so the story an element starts matches the flag
			// that gated it; a Note inside a text box gets the Note story, and its children
			// inherit it.
			if (element is Note) return ContentStory.Note;
			if (element is Annotation) return ContentStory.Annotation;
			if (element is NavigatedOdfTextBox) return ContentStory.TextBox;
			if (element is Shape && !(element is NavigatedOdfFrame)) return ContentStory.Shape;

			return story;
		}

		private static IList<IList> GetChildLists(IContentElement element)
		{
			// The first matching type wins, so the order of the tests matters wherever one listed
			// type derives from another. A property that is null adds a null entry, and WalkList
			// treats it as empty.
			IList<IList> lists = new List<IList>();

			if (element is Paragraph)
			{
				Paragraph paragraph = (Paragraph)element;
				lists.Add((IList)paragraph.Content);
			}
			else if (element is Heading)
			{
				Heading heading = (Heading)element;
				lists.Add((IList)heading.Content);
			}
			else if (element is AttributedText)
			{
				AttributedText attributedText = (AttributedText)element;
				lists.Add((IList)attributedText.Content);
			}
			else if (element is Hyperlink)
			{
				Hyperlink hyperlink = (Hyperlink)element;
				lists.Add((IList)hyperlink.Content);
			}
			else if (element is Ruby)
			{
				Ruby ruby = (Ruby)element;
				lists.Add((IList)ruby.Content);
			}
			else if (element is Bookmark)
			{
				Bookmark bookmark = (Bookmark)element;
				lists.Add((IList)bookmark.Content);
			}
			else if (element is BookmarkStart)
			{
				BookmarkStart bookmarkStart = (BookmarkStart)element;
				lists.Add((IList)bookmarkStart.Content);
			}
			else if (element is BookmarkEnd)
			{
				BookmarkEnd bookmarkEnd = (BookmarkEnd)element;
				lists.Add((IList)bookmarkEnd.Content);
			}
			else if (element is MetaDataText)
			{
				MetaDataText metaDataText = (MetaDataText)element;
				lists.Add((IList)metaDataText.Content);
			}
			else if (element is Note)
			{
				Note note = (Note)element;
				lists.Add((IList)note.Content);
			}
			else if (element is Annotation)
			{
				Annotation annotation = (Annotation)element;
				lists.Add((IList)annotation.Content);
			}
			else if (element is Section)
			{
				Section section = (Section)element;
				lists.Add((IList)section.Content);
			}
			else if (element is List)
			{
				List list = (List)element;
				lists.Add((IList)list.Items);
			}
			else if (element is ListItem)
			{
				ListItem listItem = (ListItem)element;
				lists.Add((IList)listItem.Content);
			}
			else if (element is ListHeader)
			{
				ListHeader listHeader = (ListHeader)element;
				lists.Add((IList)listHeader.Content);
			}
			else if (element is IndexBody)
			{
				IndexBody indexBody = (IndexBody)element;
				lists.Add((IList)indexBody.Content);
			}
			else if (element is IndexTitle)
			{
				IndexTitle indexTitle = (IndexTitle)element;
				lists.Add((IList)indexTitle.Content);
			}
			// A table's three row-bearing accessors and its own shape
			// list all carry content.
			else if (element is Table)
			{
				Table spreadsheetTable = (Table)element;

				// Table lists are walked in this order: header rows, table rows, rows, then
				// shapes.
				lists.Add((IList)spreadsheetTable.HeaderRows);
				lists.Add((IList)spreadsheetTable.TableRows);
				lists.Add((IList)spreadsheetTable.Rows);
				lists.Add((IList)spreadsheetTable.Shapes);
			}
			else if (element is Row)
			{
				lists.Add((IList)((Row)element).Cells);
			}
			else if (element is Cell)
			{
				lists.Add((IList)((Cell)element).Content);
			}
			else if (element is ChangedRegion)
			{
				lists.Add((IList)((ChangedRegion)element).Content);
			}
			else if (element is Deletion)
			{
				lists.Add((IList)((Deletion)element).Content);
			}
			else if (element is NavigatedOdfFrame)
			{
				lists.Add((IList)((NavigatedOdfFrame)element).Content);
			}
			else if (element is NavigatedOdfTextBox)
			{
				lists.Add((IList)((NavigatedOdfTextBox)element).Content);
			}
			else if (element is NavigatedOdfGroup)
			{
				lists.Add((IList)((NavigatedOdfGroup)element).Content);
			}
			else if (element is Caption)
			{
				lists.Add((IList)((Caption)element).Content);
			}
			else if (element is Circle)
			{
				lists.Add((IList)((Circle)element).Content);
			}
			else if (element is Connector)
			{
				lists.Add((IList)((Connector)element).Content);
			}
			else if (element is Ellipse)
			{
				lists.Add((IList)((Ellipse)element).Content);
			}
			else if (element is Image)
			{
				lists.Add((IList)((Image)element).Content);
			}
			else if (element is Line)
			{
				lists.Add((IList)((Line)element).Content);
			}
			else if (element is Measure)
			{
				lists.Add((IList)((Measure)element).Content);
			}
			else if (element is Path)
			{
				lists.Add((IList)((Path)element).Content);
			}
			else if (element is Polygon)
			{
				lists.Add((IList)((Polygon)element).Content);
			}
			else if (element is Polyline)
			{
				lists.Add((IList)((Polyline)element).Content);
			}
			else if (element is RegularPolygon)
			{
				lists.Add((IList)((RegularPolygon)element).Content);
			}
			else if (element is Rectangle)
			{
				lists.Add((IList)((Rectangle)element).Content);
			}
			else
			{
				// No content list of this element's own: null lets
				// WalkElement use GetChildElements or, failing that, the
				// element's own children.
				return null;
			}

			return lists;
		}

		// Elements whose content lives in named child properties rather
		// than child lists.
		private static IList<IContentElement> GetChildElements(IContentElement element)
		{
			IList<IContentElement> children = new List<IContentElement>();

			// Lists are handled in GetChildLists as well, so this supplies only the header that
			// comes after the items.
			if (element is List)
			{
				List list = (List)element;
				if (list.Header != null) children.Add(list.Header);
			}
			else if (element is TableOfContents)
			{
				TableOfContents tableOfContents = (TableOfContents)element;
				if (tableOfContents.IndexBody != null) children.Add(tableOfContents.IndexBody);
			}
			else if (element is IndexOfIllustrations)
			{
				IndexOfIllustrations indexOfIllustrations = (IndexOfIllustrations)element;
				if (indexOfIllustrations.IndexBody != null) children.Add(indexOfIllustrations.IndexBody);
			}
			else if (element is ChartBody)
			{
				ChartBody body = (ChartBody)element;
				// Chart children are walked in this order: title, subtitle, legend, plot area,
				// table; absent parts are skipped.
				if (body.Title != null) children.Add(body.Title);
				if (body.Subtitle != null) children.Add(body.Subtitle);
				if (body.Legend != null) children.Add(body.Legend);
				if (body.PlotArea != null) children.Add(body.PlotArea);
				if (body.Table != null) children.Add(body.Table);
			}
			else
			{
				// null signals "no known child elements", distinct from an
				// empty result for a known element whose children are absent.
				return null;
			}

			return children;
		}
	}
}

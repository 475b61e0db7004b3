/*
 * Converts laid-out text, images, links and a heading outline into a PDF byte stream. Layout code
 * fills a LayoutState whose PdfWriter holds PdfPage objects; each page accumulates content
 * operators in a StringBuilder and records which images and link rectangles it uses. Images are
 * registered once through PdfWriter.AddImage, which returns the 1-based index that pages then
 * cite. WriteTo runs last: it numbers every object up front, then streams the objects in that same
 * order while recording byte offsets for the cross-reference table and trailer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Independentsoft.Office;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Odf.Drawing;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
	public partial class TextDocument : Document
	{
		private partial class LayoutSettings
		{
			public double DefaultFontSize;

			public double DefaultTabStop;

			/// <summary>
			/// Default font size is 12 and default tab stop is 36, in the same units as every other
			/// layout value in this class.
			/// </summary>
			public LayoutSettings()
			{
				DefaultFontSize = 12.0;
				DefaultTabStop = 36.0;
			}
		}

		/// <summary>
		/// Pairs a text box with the position at which the layout placed it.
		/// </summary>
		private class PlacedTextBox
		{
			public TextBox TextBox;

			public double Position;

			public PlacedTextBox(TextBox textBox, double position)
			{
				TextBox = textBox;
				Position = position;
			}
		}

		private class PageItem
		{
			public int Number;

			public double Left;

			public double Top;

			public string Text;

			public double Height;

			public string StyleName;

			public PageItem()
			{
			}
		}

		/// <summary>
		/// One bookmark for WriteTo: Level sets nesting relative to neighbouring entries, PageIndex
		/// selects the target page, and Top gives the vertical position on that page.
		/// </summary>
		private class OutlineEntry
		{
			public string Title;

			public int Level;

			public int PageIndex;

			public double Top;

			public OutlineEntry()
			{
			}
		}

		/// <summary>
		/// Rectangle edges are written to the link annotation in the order Left, Bottom, Right,
		/// Top, with Uri as the link target.
		/// </summary>
		private class LinkAnnotation
		{
			public double Left;

			public double Bottom;

			public double Right;

			public double Top;

			public string Uri;

			public LinkAnnotation()
			{
			}
		}

		/// <summary>
		/// Mutable layout context shared by the layout pass: current writer and page, page geometry
		/// and margins, cursor position, column state and lists collected along the way.
		/// </summary>
		private class LayoutState
		{
			public PdfWriter Writer;

			public PdfPage Page;

			public int PageIndex;

			public double PageWidth;

			public double PageHeight;

			public double MarginLeft;

			public double MarginRight;

			public double MarginTop;

			public double MarginBottom;

			public double ContentWidth;

			public double ContentHeight;

			public double CursorX;

			public double FooterHeight;

			public double CursorY;

			public List<MasterPage> MasterPages;

			public List<im> Footnotes;

			public MasterPage CurrentMasterPage;

			public double FootnoteHeight;

			public List<im> PendingItems;

			public List<PageItem> Items;

			public List<OutlineEntry> Outlines;

			public List<PlacedTextBox> TextBoxes;

			public int ColumnIndex;

			public int ColumnCount;

			/// <summary>
			/// Space kept free at the foot of a page. A 10-unit gap is added only when at least one
			/// footnote is pending. Example: footer 20, footnote height 30 and one footnote give 20
			/// + 30 + 10 = 60; with no footnotes the result is 20 + 30 = 50.
			/// </summary>
			public double ReservedBottom => FooterHeight + FootnoteHeight + ((Footnotes.Count > 0) ? 10 : 0);

			/// <summary>
			/// Every list starts empty and non-null, so ReservedBottom can read Footnotes.Count
			/// without a null check.
			/// </summary>
			public LayoutState()
			{
				MasterPages = new List<MasterPage>();
				Footnotes = new List<im>();
				PendingItems = new List<im>();
				Items = new List<PageItem>();
				Outlines = new List<OutlineEntry>();
				TextBoxes = new List<PlacedTextBox>();
			}
		}

		/// <summary>
		/// ObjectNumber and MaskObjectNumber are assigned only inside WriteTo. MaskObjectNumber
		/// stays 0 when there is no mask, and WriteTo checks for that.
		/// </summary>
		private class PdfImage
		{
			public int ObjectNumber;

			public int MaskObjectNumber;

			public bool IsJpeg;

			public byte[] Data;

			public byte[] MaskData;

			public int Width;

			public int Height;

			public string ColorSpace;

			public PdfImage()
			{
				// This default is the same value AddImage uses for three-component JPEGs and for
				// decoded images.
				ColorSpace = jv.vtr(63782);
			}
		}

		/// <summary>
		/// One output page. Drawing calls append operator text to a private buffer in call order,
		/// so later calls paint over earlier ones. WriteTo reads the buffer back through
		/// GetContent.
		/// </summary>
		private class PdfPage
		{
			public double Width;

			public double Height;

			public List<int> ImageIndices;

			public List<LinkAnnotation> Links;

			private StringBuilder content;

			public bool HasContent => content.Length > 0;

			public PdfPage(double width, double height)
			{
				Width = width;
				Height = height;
				ImageIndices = new List<int>();
				Links = new List<LinkAnnotation>();
				content = new StringBuilder();
			}

			public string GetContent()
			{
				return content.ToString();
			}

			/// <summary>
			/// Color is emitted only when it is non-empty. Otherwise the previously set fill color
			/// stays in effect. Text is inserted as given, without any escaping here.
			/// </summary>
			public void AppendText(string text, string fontName, double fontSize, double x, double y, string color, double spacing)
			{
				content.Append(jv.vtr(63804));
				content.Append(jv.vtr(27454) + fontName + jv.vtr(32472) + FormatNumber(fontSize) + jv.vtr(63792));
				if (!string.IsNullOrEmpty(color))
				{
					content.Append(color + jv.vtr(63755));
				}
				// Spacing at or below 0.01 is treated as none, so near-zero values add no
				// operator.
				if (spacing > 0.01)
				{
					content.Append(FormatNumber(spacing) + jv.vtr(63758));
				}
				content.Append(FormatNumber(x) + jv.vtr(32472) + FormatNumber(y) + jv.vtr(63745));
				content.Append(jv.vtr(63748) + text + jv.vtr(63770));
				content.Append(jv.vtr(63772));
			}

			public void AppendLine(double x1, double y1, double x2, double y2, string color, double width)
			{
				content.Append(color + jv.vtr(63760));
				content.Append(FormatNumber(width) + jv.vtr(63211));
				content.Append(FormatNumber(x1) + jv.vtr(32472) + FormatNumber(y1) + jv.vtr(63215));
				content.Append(FormatNumber(x2) + jv.vtr(32472) + FormatNumber(y2) + jv.vtr(63203));
				content.Append(jv.vtr(63207));
			}

			public void AppendRectangle(double x, double y, double width, double height, string color)
			{
				content.Append(color + jv.vtr(63760));
				content.Append(jv.vtr(226749));
				content.Append(FormatNumber(x) + jv.vtr(32472) + FormatNumber(y) + jv.vtr(32472) + FormatNumber(width) + jv.vtr(32472) + FormatNumber(height) + jv.vtr(63221));
				content.Append(jv.vtr(63207));
			}

			public void FillRectangle(double x, double y, double width, double height, string color)
			{
				content.Append(color + jv.vtr(63755));
				content.Append(FormatNumber(x) + jv.vtr(32472) + FormatNumber(y) + jv.vtr(32472) + FormatNumber(width) + jv.vtr(32472) + FormatNumber(height) + jv.vtr(63221));
				content.Append(jv.vtr(63176));
			}

			/// <summary>
			/// Records the image index once per page, even if it is drawn several times, so the
			/// page resource dictionary lists it only once. The name written into the content is
			/// built the same way as the resource key in WriteTo, and the two must match.
			/// </summary>
			public void AppendImage(int imageIndex, double x, double y, double width, double height)
			{
				if (!ImageIndices.Contains(imageIndex))
				{
					ImageIndices.Add(imageIndex);
				}
				content.Append(jv.vtr(63181));
				content.Append(FormatNumber(width) + jv.vtr(63170) + FormatNumber(height) + jv.vtr(32472) + FormatNumber(x) + jv.vtr(32472) + FormatNumber(y) + jv.vtr(63172));
				content.Append(jv.vtr(63199) + imageIndex.ToString() + jv.vtr(63186));
				content.Append(jv.vtr(63189));
			}

			/// <summary>
			/// Invariant culture keeps the decimal separator independent of the machine locale,
			/// which the output syntax requires.
			/// </summary>
			private static string FormatNumber(double value)
			{
				return value.ToString(jv.vtr(63915), CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Collects pages, images, outline and metadata, and serializes them as a single PDF
		/// document in WriteTo.
		/// </summary>
		private class PdfWriter
		{
			public List<PdfPage> Pages;

			private List<PdfImage> images;

			/// <summary>
			/// Keyed by array reference, since byte[] uses reference equality. Passing the same
			/// array again returns the cached index, but an equal copy in a different array is
			/// decoded again.
			/// </summary>
			private Dictionary<byte[], int> imageCache;

			/// <summary>
			/// Order matters: entry j becomes object j + 1 and is exposed to every page under a
			/// resource name built from j + 1.
			/// </summary>
			private static readonly string[] FontDefinitions = new string[]
			{
				jv.vtr(61749),
				jv.vtr(61699),
				jv.vtr(61724),
				jv.vtr(52962),
				jv.vtr(52980),
				jv.vtr(52928),
				jv.vtr(52957),
				jv.vtr(52904),
				jv.vtr(52927),
				jv.vtr(52919),
				jv.vtr(52866),
				jv.vtr(52882)
			};

			public List<OutlineEntry> Outlines;

			public string Title;

			public string Author;

			public string Subject;

			public string Keywords;

			public string Creator;

			public PdfWriter()
			{
				Pages = new List<PdfPage>();
				images = new List<PdfImage>();
				imageCache = new Dictionary<byte[], int>();
			}

			/// <summary>
			/// Returns the 1-based position of the new entry in images, or -1 when the data is
			/// empty, the format is not handled, decoding fails or an exception is thrown.
			/// </summary>
			public int AddImage(byte[] data)
			{
				if (data == null || data.Length == 0)
				{
					return -1;
				}
				// Failed results are cached too, so a bad image is not decoded twice.
				if (imageCache.TryGetValue(data, out var cached))
				{
					return cached;
				}
				int result = -1;
				string format = TextDocument.qql(data);
				try
				{
					if (format == jv.vtr(7031))
					{
						// These starting values stay in place if qqm does not set them. Components
						// 4 and 1 select other color spaces, and any other count uses the default.
						int width = 1;
						int height = 1;
						int components = 3;
						TextDocument.qqm(data, ref width, ref height, ref components);
						string colorSpace;
						switch (components)
						{
							case 4:
								colorSpace = jv.vtr(63146);
								break;
							case 1:
								colorSpace = jv.vtr(63143);
								break;
							default:
								colorSpace = jv.vtr(63782);
								break;
						}
						images.Add(new PdfImage
						{
							IsJpeg = true,
							Data = data,
							Width = width,
							Height = height,
							ColorSpace = colorSpace
						});
						// The index is the list count after Add, so the first image is 1. Page
						// content and resource lookups rely on this 1-based numbering.
						result = images.Count;
					}
					else if (format == jv.vtr(6977) || format == jv.vtr(7001) || format == jv.vtr(6981))
					{
						int width;
						int height;
						byte[] pixels = null;
						byte[] alpha = null;
						bool decoded;
						if (format == jv.vtr(6977))
						{
							decoded = TextDocument.qqp(data, out width, out height, out pixels, out alpha);
						}
						else if (format == jv.vtr(7001))
						{
							decoded = TextDocument.qqt(data, out width, out height, out pixels);
						}
						else
						{
							decoded = TextDocument.qqv(data, out width, out height, out pixels, out alpha);
						}
						// Decoded formats are stored as compressed pixel buffers. If qqo returns
						// null for the pixels, no image is added and the result stays -1. The
						// alpha buffer becomes a mask only when it is present.
						if (decoded && pixels != null && width > 0 && height > 0)
						{
							byte[] compressed = TextDocument.qqo(pixels);
							if (compressed != null)
							{
								images.Add(new PdfImage
								{
									IsJpeg = false,
									Data = compressed,
									Width = width,
									Height = height,
									ColorSpace = jv.vtr(63782),
									MaskData = ((alpha != null) ? TextDocument.qqo(alpha) : null)
								});
								result = images.Count;
							}
						}
					}
				}
				catch
				{
					// Any exception while probing or decoding is reported as -1 instead of
					// propagating to the layout code.
					result = -1;
				}
				imageCache[data] = result;
				return result;
			}

			/// <summary>
			/// Object numbers are assigned in exactly the order objects are written later. The
			/// offsets table therefore fills completely, and each cross-reference entry points at
			/// the matching object.
			/// </summary>
			public void WriteTo(Stream stream)
			{
				// Code page 28591 is Latin-1, one byte per character, so byte counts from
				// WriteString match the text written and offsets stay exact.
				Encoding encoding = Encoding.GetEncoding(28591);
				int nextObject = 1;
				int firstFontObject = nextObject;
				// Example: 12 fonts take objects 1–12. One image with a mask takes 13 and 14. One
				// page with one link takes content 15, page 16 and link 17. With no outlines,
				// pages, info and catalog become 18, 19 and 20.
				nextObject += FontDefinitions.Length;
				foreach (PdfImage image in images)
				{
					image.ObjectNumber = nextObject++;
					if (image.MaskData != null)
					{
						image.MaskObjectNumber = nextObject++;
					}
				}
				int[] contentObjects = new int[Pages.Count];
				int[] pageObjects = new int[Pages.Count];
				int[][] linkObjects = new int[Pages.Count][];
				for (int i = 0; i < Pages.Count; i++)
				{
					contentObjects[i] = nextObject++;
					pageObjects[i] = nextObject++;
					linkObjects[i] = new int[Pages[i].Links.Count];
					for (int j = 0; j < Pages[i].Links.Count; j++)
					{
						linkObjects[i][j] = nextObject++;
					}
				}
				bool hasOutlines = Outlines != null && Outlines.Count > 0;
				int outlineRootObject = 0;
				int[] outlineObjects = null;
				if (hasOutlines)
				{
					outlineRootObject = nextObject++;
					outlineObjects = new int[Outlines.Count];
					for (int i = 0; i < Outlines.Count; i++)
					{
						outlineObjects[i] = nextObject++;
					}
				}
				int pagesObject = nextObject++;
				int infoObject = nextObject++;
				int catalogObject = nextObject++;
				int lastObject = nextObject - 1;
				// Sized lastObject + 1 so objects can be indexed by number directly. Slot 0 is
				// unused.
				long[] offsets = new long[lastObject + 1];
				long position = 0L;
				byte[] header = encoding.GetBytes(jv.vtr(63164));
				stream.Write(header, 0, header.Length);
				position += header.Length;
				// Written as raw bytes rather than through the encoding. Position is advanced by
				// hand, like every other write.
				byte[] binaryMarker = new byte[6] { 37, 226, 227, 207, 211, 10 };
				stream.Write(binaryMarker, 0, binaryMarker.Length);
				position += binaryMarker.Length;
				for (int i = 0; i < FontDefinitions.Length; i++)
				{
					int objectNumber = firstFontObject + i;
					offsets[objectNumber] = position;
					string fontText = objectNumber.ToString() + jv.vtr(63114) + FontDefinitions[i] + jv.vtr(63096);
					position += WriteString(stream, encoding, fontText);
				}
				foreach (PdfImage image in images)
				{
					offsets[image.ObjectNumber] = position;
					StringBuilder imageBuilder = new StringBuilder();
					imageBuilder.Append(image.ObjectNumber.ToString() + jv.vtr(63057) + image.Width.ToString() + jv.vtr(62976) + image.Height.ToString() + jv.vtr(63006) + image.ColorSpace + jv.vtr(63471) + (image.IsJpeg ? jv.vtr(63428) : jv.vtr(63432)));
					if (image.MaskData != null && image.MaskObjectNumber > 0)
					{
						imageBuilder.Append(jv.vtr(63442) + image.MaskObjectNumber.ToString() + jv.vtr(63401));
					}
					imageBuilder.Append(jv.vtr(63404) + image.Data.Length.ToString() + jv.vtr(63418));
					position += WriteString(stream, encoding, imageBuilder.ToString());
					stream.Write(image.Data, 0, image.Data.Length);
					position += image.Data.Length;
					position += WriteString(stream, encoding, jv.vtr(63414));
					if (image.MaskData != null && image.MaskObjectNumber > 0)
					{
						offsets[image.MaskObjectNumber] = position;
						string maskText = image.MaskObjectNumber.ToString() + jv.vtr(63057) + image.Width.ToString() + jv.vtr(62976) + image.Height.ToString() + jv.vtr(63387) + image.MaskData.Length.ToString() + jv.vtr(63418);
						position += WriteString(stream, encoding, maskText);
						stream.Write(image.MaskData, 0, image.MaskData.Length);
						position += image.MaskData.Length;
						position += WriteString(stream, encoding, jv.vtr(63414));
					}
				}
				for (int i = 0; i < Pages.Count; i++)
				{
					PdfPage page = Pages[i];
					byte[] content = encoding.GetBytes(page.GetContent());
					byte[] compressed = TextDocument.qqo(content);
					// Compressed content is used only when it is strictly smaller than the raw
					// operators. The filter entry is added to the header only in that case.
					bool isCompressed = compressed != null && compressed.Length < content.Length;
					byte[] contentData = (isCompressed ? compressed : content);
					offsets[contentObjects[i]] = position;
					string contentHeader = contentObjects[i].ToString() + jv.vtr(63312) + contentData.Length.ToString() + (isCompressed ? jv.vtr(63269) : "") + jv.vtr(63418);
					position += WriteString(stream, encoding, contentHeader);
					stream.Write(contentData, 0, contentData.Length);
					position += contentData.Length;
					position += WriteString(stream, encoding, jv.vtr(63414));
					offsets[pageObjects[i]] = position;
					StringBuilder pageBuilder = new StringBuilder();
					pageBuilder.Append(pageObjects[i].ToString() + jv.vtr(63247));
					pageBuilder.Append(jv.vtr(63239) + pagesObject.ToString() + jv.vtr(62703));
					pageBuilder.Append(jv.vtr(62689) + FormatNumber(page.Width) + jv.vtr(32472) + FormatNumber(page.Height) + jv.vtr(62705));
					pageBuilder.Append(jv.vtr(62710) + contentObjects[i].ToString() + jv.vtr(62703));
					pageBuilder.Append(jv.vtr(62659));
					for (int j = 0; j < FontDefinitions.Length; j++)
					{
						// Resource names use j + 1, matching the font numbering implied by
						// FontDefinitions order.
						pageBuilder.Append(jv.vtr(62635) + (j + 1).ToString() + jv.vtr(32472) + (firstFontObject + j).ToString() + jv.vtr(62703));
					}
					pageBuilder.Append(jv.vtr(62632));
					if (page.ImageIndices.Count > 0)
					{
						pageBuilder.Append(jv.vtr(62636));
						foreach (int imageIndex in page.ImageIndices)
						{
							// Only indices that AddImage could have returned are listed. Anything
							// outside 1..images.Count is skipped, because the lookup uses
							// imageIndex - 1.
							if (imageIndex >= 1 && imageIndex <= images.Count)
							{
								pageBuilder.Append(jv.vtr(63199) + imageIndex.ToString() + jv.vtr(32472) + images[imageIndex - 1].ObjectNumber.ToString() + jv.vtr(62703));
							}
						}
						pageBuilder.Append(jv.vtr(62632));
					}
					pageBuilder.Append(jv.vtr(62632));
					// The annotation array is emitted only when the page has links. The link
					// objects themselves follow immediately after the page object.
					if (linkObjects[i].Length != 0)
					{
						pageBuilder.Append(jv.vtr(62655));
						foreach (int linkObject in linkObjects[i])
						{
							pageBuilder.Append(linkObject.ToString() + jv.vtr(62703));
						}
						pageBuilder.Append(jv.vtr(62705));
					}
					pageBuilder.Append(jv.vtr(62645));
					position += WriteString(stream, encoding, pageBuilder.ToString());
					for (int j = 0; j < page.Links.Count; j++)
					{
						LinkAnnotation link = page.Links[j];
						offsets[linkObjects[i][j]] = position;
						// Link URIs, like the outline titles and metadata strings below, pass
						// through qqi before being embedded.
						string uri = TextDocument.qqi(link.Uri);
						string linkText = linkObjects[i][j].ToString() + jv.vtr(62594) + FormatNumber(link.Left) + jv.vtr(32472) + FormatNumber(link.Bottom) + jv.vtr(32472) + FormatNumber(link.Right) + jv.vtr(32472) + FormatNumber(link.Top) + jv.vtr(62588) + uri + jv.vtr(62503);
						position += WriteString(stream, encoding, linkText);
					}
				}
				if (hasOutlines)
				{
					// Rebuilds a tree from the flat outline list. Parent, sibling and child links
					// are held in parallel arrays, with -1 meaning none.
					int count = Outlines.Count;
					int[] parent = new int[count];
					int[] previous = new int[count];
					int[] next = new int[count];
					int[] first = new int[count];
					int[] last = new int[count];
					int[] descendants = new int[count];
					for (int i = 0; i < count; i++)
					{
						parent[i] = -1;
						previous[i] = -1;
						next[i] = -1;
						first[i] = -1;
						last[i] = -1;
					}
					List<int> stack = new List<int>();
					int firstRoot = -1;
					int lastRoot = -1;
					for (int i = 0; i < count; i++)
					{
						int level = Outlines[i].Level;
						// The stack holds the current ancestor chain. Entries at the same or a
						// deeper level are popped, so the parent is the nearest earlier entry with
						// a smaller level. Example: levels 1, 2, 2, 1 give entry 0 as a root,
						// entries 1 and 2 as its linked children, and entry 3 as the next root
						// after 0.
						while (stack.Count > 0 && Outlines[stack[stack.Count - 1]].Level >= level)
						{
							stack.RemoveAt(stack.Count - 1);
						}
						if (stack.Count > 0)
						{
							int parentIndex = stack[stack.Count - 1];
							parent[i] = parentIndex;
							if (first[parentIndex] == -1)
							{
								first[parentIndex] = i;
							}
							else
							{
								previous[i] = last[parentIndex];
								next[last[parentIndex]] = i;
							}
							last[parentIndex] = i;
						}
						else
						{
							if (firstRoot == -1)
							{
								firstRoot = i;
							}
							else
							{
								previous[i] = lastRoot;
								next[lastRoot] = i;
							}
							lastRoot = i;
						}
						stack.Add(i);
						// Each new entry increments the count of every ancestor, so in the example
						// above entry 0 ends with 2 descendants.
						int ancestor = parent[i];
						while (ancestor != -1)
						{
							descendants[ancestor]++;
							ancestor = parent[ancestor];
						}
					}
					offsets[outlineRootObject] = position;
					// The root count is the total number of entries, not just top-level ones.
					string rootText = outlineRootObject.ToString() + jv.vtr(62519) + outlineObjects[firstRoot].ToString() + jv.vtr(62485) + outlineObjects[lastRoot].ToString() + jv.vtr(62945) + count.ToString() + jv.vtr(62972);
					position += WriteString(stream, encoding, rootText);
					for (int i = 0; i < count; i++)
					{
						offsets[outlineObjects[i]] = position;
						OutlineEntry entry = Outlines[i];
						// A PageIndex outside the page range falls back to the first page object.
						int targetPage = ((entry.PageIndex >= 0 && entry.PageIndex < pageObjects.Length) ? pageObjects[entry.PageIndex] : pageObjects[0]);
						StringBuilder itemBuilder = new StringBuilder();
						itemBuilder.Append(outlineObjects[i].ToString() + jv.vtr(62920) + TextDocument.qqi(entry.Title) + jv.vtr(62941));
						itemBuilder.Append(jv.vtr(62930) + ((parent[i] == -1) ? outlineRootObject : outlineObjects[parent[i]]).ToString() + jv.vtr(62703));
						if (previous[i] != -1)
						{
							itemBuilder.Append(jv.vtr(62889) + outlineObjects[previous[i]].ToString() + jv.vtr(62703));
						}
						if (next[i] != -1)
						{
							itemBuilder.Append(jv.vtr(62882) + outlineObjects[next[i]].ToString() + jv.vtr(62703));
						}
						if (first[i] != -1)
						{
							itemBuilder.Append(jv.vtr(62907) + outlineObjects[first[i]].ToString() + jv.vtr(62703));
							itemBuilder.Append(jv.vtr(62899) + outlineObjects[last[i]].ToString() + jv.vtr(62703));
							itemBuilder.Append(jv.vtr(62900) + descendants[i].ToString() + jv.vtr(32472));
						}
						itemBuilder.Append(jv.vtr(62860) + targetPage.ToString() + jv.vtr(62852) + FormatNumber(entry.Top + 14.0) + jv.vtr(62868));
						position += WriteString(stream, encoding, itemBuilder.ToString());
					}
				}
				offsets[pagesObject] = position;
				StringBuilder pagesBuilder = new StringBuilder();
				pagesBuilder.Append(pagesObject.ToString() + jv.vtr(62842));
				for (int i = 0; i < Pages.Count; i++)
				{
					pagesBuilder.Append(pageObjects[i].ToString() + jv.vtr(62703));
				}
				pagesBuilder.Append(jv.vtr(62811) + Pages.Count.ToString() + jv.vtr(62972));
				position += WriteString(stream, encoding, pagesBuilder.ToString());
				offsets[infoObject] = position;
				StringBuilder infoBuilder = new StringBuilder();
				infoBuilder.Append(infoObject.ToString() + jv.vtr(62801));
				if (!string.IsNullOrEmpty(Title))
				{
					infoBuilder.Append(jv.vtr(62766) + TextDocument.qqi(Title) + jv.vtr(62941));
				}
				if (!string.IsNullOrEmpty(Author))
				{
					infoBuilder.Append(jv.vtr(62757) + TextDocument.qqi(Author) + jv.vtr(62941));
				}
				if (!string.IsNullOrEmpty(Subject))
				{
					infoBuilder.Append(jv.vtr(62771) + TextDocument.qqi(Subject) + jv.vtr(62941));
				}
				if (!string.IsNullOrEmpty(Keywords))
				{
					infoBuilder.Append(jv.vtr(62728) + TextDocument.qqi(Keywords) + jv.vtr(62941));
				}
				if (!string.IsNullOrEmpty(Creator))
				{
					infoBuilder.Append(jv.vtr(62724) + TextDocument.qqi(Creator) + jv.vtr(62941));
				}
				// The creation date uses the local clock, formatted with invariant culture.
				infoBuilder.Append(jv.vtr(62736) + DateTime.Now.ToString(jv.vtr(62182), CultureInfo.InvariantCulture) + jv.vtr(62941));
				infoBuilder.Append(jv.vtr(62645));
				position += WriteString(stream, encoding, infoBuilder.ToString());
				offsets[catalogObject] = position;
				// The catalog references the outline root only when outline objects were actually
				// written.
				string catalogText = catalogObject.ToString() + jv.vtr(62199) + pagesObject.ToString() + jv.vtr(63401) + (hasOutlines ? (jv.vtr(62166) + outlineRootObject.ToString() + jv.vtr(63401)) : "") + jv.vtr(62972);
				position += WriteString(stream, encoding, catalogText);
				// The offset of the cross-reference section is captured before writing it, because
				// the trailer must point back to it.
				long xrefPosition = position;
				position = xrefPosition + WriteString(stream, encoding, jv.vtr(62114) + (lastObject + 1).ToString() + jv.vtr(4595));
				position += WriteString(stream, encoding, jv.vtr(62138));
				for (int i = 1; i <= lastObject; i++)
				{
					// Each entry is the object's byte offset, zero-padded to 10 digits as the
					// cross-reference format requires.
					string entryText = offsets[i].ToString(CultureInfo.InvariantCulture).PadLeft(10, '0') + jv.vtr(62093);
					position += WriteString(stream, encoding, entryText);
				}
				string trailerText = jv.vtr(62106) + (lastObject + 1).ToString() + jv.vtr(62056) + catalogObject.ToString() + jv.vtr(62048) + infoObject.ToString() + jv.vtr(62076) + xrefPosition.ToString() + jv.vtr(62017);
				// The return value is ignored because nothing is written after the trailer.
				WriteString(stream, encoding, trailerText);
			}

			private static int WriteString(Stream stream, Encoding encoding, string text)
			{
				byte[] bytes = encoding.GetBytes(text);
				stream.Write(bytes, 0, bytes.Length);
				return bytes.Length;
			}

			private static string FormatNumber(double value)
			{
				return value.ToString(jv.vtr(63915), CultureInfo.InvariantCulture);
			}
		}
	}
}

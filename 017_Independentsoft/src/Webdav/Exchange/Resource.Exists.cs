/*
 * Sends WebDAV PROPFIND requests for a resource address and reads the replies to build property
 * tables, test whether a resource exists or is a collection, and read its size. GetPropertyTable
 * writes the request body and a Depth header, then passes the reply stream to ParseMultiStatus,
 * which yields one string array per response element. BuildTable turns those arrays into a
 * two-dimensional table and can drop the row that stands for the requested address itself. Each
 * request path stores the reply headers in the shared responseHeaders field, and the parameterless
 * public overloads act on resourceAddress.
 */
using Independentsoft.Webdav.Exchange.Methods;
using Independentsoft.Webdav.Exchange.Properties;
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;
using de;

namespace Independentsoft.Webdav.Exchange
{
	public partial class Resource
	{
		/// <summary>
		/// Column 0 of the result holds each entry's name relative to e, and columns 1 to n hold
		/// the values of properties in the same order. deep asks the server for all levels instead
		/// of one.
		/// </summary>
		private string[,] GetPropertyTable(string e, PropertyName[] properties, bool deep)
		{
			if (e == null)
			{
				throw new ArgumentNullException(ch.hgy(159062), ch.hgy(159070));
			}
			if (properties == null)
			{
				throw new ArgumentNullException(ch.hgy(152430), ch.hgy(156074));
			}
			// The address gets a fixed ending and is URL-decoded so that BuildTable compares it in
			// the same form as the hrefs parsed from the reply.
			if (!e.EndsWith(ch.hgy(18587)))
			{
				e += ch.hgy(18587);
			}
			e = WebdavUtil.UrlDecode(e);
			// The extra column is column 0, which holds the href.
			int columns = properties.Length + 1;
			string[,] table = new string[0, 0];
			try
			{
				HttpWebRequest request = CreateWebRequest(PropFindMethod.MethodName, e);
				PropFindMethod method = new PropFindMethod();
				string body = method.GenerateRequestBody(properties);
				request.ContentType = WebdavMethod.ContentType;
				// ContentLength is set only when setContentLength is true and is measured with encoding, the same
				// encoding measure each time; otherwise the request body is sent without a preset
				// length.
				if (setContentLength)
				{
					request.ContentLength = encoding.GetByteCount(body);
				}
				if (deep)
				{
					request.Headers.Add(ch.hgy(155900), EnumParser.ToDepth(Depth.Infinity));
				}
				else
				{
					request.Headers.Add(ch.hgy(155900), EnumParser.ToDepth(Depth.One));
				}
				// The body has to be fully written and the writer disposed, which closes the
				// request stream, before GetResponse is called.
				StreamWriter streamWriter = new StreamWriter(request.GetRequestStream());
				try
				{
					streamWriter.Write(body);
				}
				finally
				{
					if (streamWriter != null)
					{
						((IDisposable)streamWriter).Dispose();
					}
				}
				HttpWebResponse httpWebResponse = (HttpWebResponse)request.GetResponse();
				Stream responseStream = httpWebResponse.GetResponseStream();
				Stream stream = responseStream;
				try
				{
					// Headers are stored before the body is parsed, so they are set even if
					// parsing throws.
					responseHeaders = httpWebResponse.Headers;
					Stream content = GetResponseStream(responseStream);
					// Names with a given prefix are rewritten in place, so the caller's
					// PropertyName objects keep the new name afterwards, and ParseMultiStatus
					// matches element names against the rewritten form.
					for (int i = 0; i < properties.Length; i++)
					{
						if (properties[i].Name.StartsWith(ch.hgy(158911)))
						{
							properties[i].Name = properties[i].Name.Replace(ch.hgy(158911), ch.hgy(158898));
						}
					}
					Stream stream2 = content;
					try
					{
						ArrayList rows = ParseMultiStatus(content, properties);
						table = BuildTable(rows, e, columns);
					}
					finally
					{
						if (stream2 != null)
						{
							((IDisposable)stream2).Dispose();
						}
					}
				}
				finally
				{
					if (stream != null)
					{
						((IDisposable)stream).Dispose();
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			return table;
		}

		/// <summary>
		/// Reads the reply as a stream: a named element at depth 2 fills column 0, start elements
		/// at depth 4 are matched to columns by local name and namespace, and the end of a named
		/// element at depth 1 closes a row.
		/// </summary>
		internal ArrayList ParseMultiStatus(Stream e, PropertyName[] properties)
		{
			// index always receives a new value before it is used, so its starting value is never
			// read.
			int index = 1;
			int columns = properties.Length + 1;
			ArrayList rows = new ArrayList();
			try
			{
				XmlTextReader xmlTextReader = new XmlTextReader(e);
				xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;
				// With no resolver, the reader does not fetch any external entity or DTD.
				xmlTextReader.XmlResolver = null;
				// Cells start as empty strings, so a property missing from a response reads as ""
				// and not null.
				string[] row = new string[columns];
				for (int i = 0; i < columns; i++)
				{
					row[i] = "";
				}
				while (xmlTextReader.Read())
				{
					if (xmlTextReader.IsStartElement(ch.hgy(125946), ch.hgy(120657)) && xmlTextReader.Depth == 2)
					{
						row[0] = WebdavUtil.UrlDecode(xmlTextReader.ReadString());
						xmlTextReader.Skip();
					}
					else if (xmlTextReader.IsStartElement() && xmlTextReader.Depth == 4)
					{
						// ReadInnerXml and Skip both leave the reader on the next node. This loop
						// reads the following sibling property directly, and an extra Read here
						// would pass over one property.
						do
						{
							string localName = xmlTextReader.LocalName;
							string namespaceUri = xmlTextReader.NamespaceURI;
							bool found = false;
							for (int i = 0; i < properties.Length; i++)
							{
								if (properties[i].Name == localName && properties[i].Namespace == namespaceUri)
								{
									index = i + 1;
									found = true;
									break;
								}
							}
							if (found)
							{
								string text = xmlTextReader.ReadInnerXml();
								// When the value begins with a fixed marker, its first nine and
								// last three characters are removed. For example, a 20-character
								// value keeps its middle 8 characters.
								if (text.StartsWith(ch.hgy(157496)))
								{
									text = text.Substring(9);
									text = text.Substring(0, text.Length - 3);
								}
								row[index] = text;
							}
							else
							{
								xmlTextReader.Skip();
							}
						}
						while (xmlTextReader.IsStartElement() && xmlTextReader.Depth == 4);
					}
					else if (xmlTextReader.LocalName == ch.hgy(155765) && xmlTextReader.NamespaceURI == ch.hgy(120657) && xmlTextReader.NodeType == XmlNodeType.EndElement && xmlTextReader.Depth == 1)
					{
						// The finished row is added to rows and a fresh row is started, so each
						// response element gives exactly one row.
						rows.Add(row);
						row = new string[columns];
						for (int i = 0; i < columns; i++)
						{
							row[i] = "";
						}
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			return rows;
		}

		/// <summary>
		/// An empty list returns a 0×0 table before entries[0,0] is read. Address checks are
		/// case-insensitive because both sides are lower-cased.
		/// </summary>
		internal string[,] BuildTable(ArrayList e, string address, int columns)
		{
			address = address.ToLower();
			int count = e.Count;
			if (count == 0)
			{
				return new string[0, 0];
			}
			string[,] entries = new string[count, columns];
			for (int i = 0; i < count; i++)
			{
				string[] row = (string[])e[i];
				for (int j = 0; j < columns; j++)
				{
					entries[i, j] = row[j];
				}
			}
			int selfIndex = 0;
			bool removeSelf = false;
			bool startsWithAddress = false;
			int prefixLength = address.Length;
			string first = entries[0, 0];
			if (!first.EndsWith(ch.hgy(18587)))
			{
				first += ch.hgy(18587);
			}
			// If the first href starts with the address, hrefs are treated as full addresses. The
			// cut is then the address length, and the entry for the address itself is any href
			// that the address starts with.
			if (first.ToLower().StartsWith(address))
			{
				startsWithAddress = true;
			}
			if (startsWithAddress)
			{
				for (int i = 0; i < count; i++)
				{
					// When several hrefs match, the last one found becomes selfIndex.
					if (address.StartsWith(entries[i, 0].ToLower()))
					{
						selfIndex = i;
						removeSelf = true;
					}
				}
			}
			else
			{
				// Otherwise the cut starts at the first href's length. An href shorter than that
				// sets the cut to 0 and marks that row as self. Self is removed only if the
				// address ends with some href that has the fixed ending added.
				prefixLength = entries[0, 0].Length;
				for (int i = 0; i < count; i++)
				{
					string href = entries[i, 0];
					if (href.Length < prefixLength)
					{
						prefixLength = 0;
						selfIndex = i;
					}
					if (!href.EndsWith(ch.hgy(18587)))
					{
						href += ch.hgy(18587);
					}
					if (address.EndsWith(href.ToLower()))
					{
						removeSelf = true;
					}
				}
			}
			string[,] result;
			if (removeSelf)
			{
				// Dropping the self row leaves one row fewer. For example, 5 responses give 4
				// rows.
				result = new string[e.Count - 1, columns];
			}
			else
			{
				result = new string[e.Count, columns];
			}
			int target = 0;
			for (int i = 0; i < count; i++)
			{
				if (removeSelf && i == selfIndex)
				{
					continue;
				}
				// With a cut of 20, an href of 27 characters keeps its last 7 characters. One
				// fixed character is then trimmed from each end if present.
				string name = entries[i, 0].Substring(prefixLength);
				if (name.EndsWith(ch.hgy(18587)))
				{
					name = name.Substring(0, name.Length - 1);
				}
				if (name.StartsWith(ch.hgy(18587)))
				{
					name = name.Substring(1);
				}
				result[target, 0] = name;
				for (int j = 1; j < columns; j++)
				{
					result[target, j] = entries[i, j];
				}
				target++;
			}
			return result;
		}

		public long GetSize()
		{
			return GetSize(resourceAddress);
		}

		/// <summary>
		/// Fetches one named property through GetProperty and converts its value with
		/// Convert.ToInt64, so text that is not numeric throws FormatException.
		/// </summary>
		public long GetSize(string address)
		{
			PropertyName propertyName = new PropertyName(ch.hgy(125647));
			Property property = GetProperty(address, propertyName);
			return Convert.ToInt64(property.Value);
		}

		public bool Exists()
		{
			return Exists(resourceAddress);
		}

		public bool Exists(string address)
		{
			return CheckExists(address);
		}

		/// <summary>
		/// A successful Depth zero PROPFIND for one property means the resource exists, and its
		/// body is never read. A WebException that carries a response with status 404 or 409 closes
		/// that response and returns false. Any other failure is rethrown.
		/// </summary>
		private bool CheckExists(string e)
		{
			bool exists = true;
			if (e == null)
			{
				throw new ArgumentNullException(ch.hgy(159062), ch.hgy(159070));
			}
			PropertyName[] array = new PropertyName[1]
			{
				DavProperty.HRef
			};
			try
			{
				HttpWebRequest httpWebRequest = CreateWebRequest(PropFindMethod.MethodName, e);
				PropFindMethod method = new PropFindMethod();
				string body = method.GenerateRequestBody(array);
				httpWebRequest.ContentType = WebdavMethod.ContentType;
				httpWebRequest.Headers.Add(ch.hgy(155900), EnumParser.ToDepth(Depth.Zero));
				if (setContentLength)
				{
					httpWebRequest.ContentLength = encoding.GetByteCount(body);
				}
				StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream());
				try
				{
					streamWriter.Write(body);
				}
				finally
				{
					if (streamWriter != null)
					{
						((IDisposable)streamWriter).Dispose();
					}
				}
				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				Stream responseStream = httpWebResponse.GetResponseStream();
				Stream stream = responseStream;
				try
				{
					responseHeaders = httpWebResponse.Headers;
				}
				finally
				{
					if (stream != null)
					{
						((IDisposable)stream).Dispose();
					}
				}
			}
			catch (WebException exception)
			{
				if (exception.Response == null)
				{
					throw;
				}
				HttpStatusCode statusCode = ((HttpWebResponse)exception.Response).StatusCode;
				if (statusCode != HttpStatusCode.NotFound && statusCode != HttpStatusCode.Conflict)
				{
					throw;
				}
				exception.Response.Close();
				exists = false;
			}
			catch (Exception)
			{
				throw;
			}
			return exists;
		}

		public bool IsCollection()
		{
			return IsCollection(resourceAddress);
		}

		public bool IsCollection(string address)
		{
			return CheckIsCollection(address);
		}

		/// <summary>
		/// Sends a Depth zero request for the resource type and returns true at the first node in
		/// the reply whose local name and namespace equal two fixed values. It returns false if the
		/// reply contains no such node.
		/// </summary>
		private bool CheckIsCollection(string e)
		{
			if (e == null)
			{
				throw new ArgumentNullException(ch.hgy(159062), ch.hgy(159070));
			}
			bool result = false;
			PropertyName propertyName = new PropertyName(DavProperty.ResourceType.Name, DavProperty.ResourceType.Namespace);
			PropertyName[] array = new PropertyName[1];
			array[0] = propertyName;
			try
			{
				HttpWebRequest httpWebRequest = CreateWebRequest(PropFindMethod.MethodName, e);
				PropFindMethod propFindMethod = new PropFindMethod();
				string s = propFindMethod.GenerateRequestBody(array);
				httpWebRequest.ContentType = WebdavMethod.ContentType;
				httpWebRequest.Headers.Add(ch.hgy(155900), EnumParser.ToDepth(Depth.Zero));
				if (setContentLength)
				{
					httpWebRequest.ContentLength = encoding.GetByteCount(s);
				}
				StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream());
				try
				{
					streamWriter.Write(s);
				}
				finally
				{
					if (streamWriter != null)
					{
						((IDisposable)streamWriter).Dispose();
					}
				}
				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				Stream responseStream = httpWebResponse.GetResponseStream();
				Stream stream = responseStream;
				try
				{
					// Stores the reply headers in responseHeaders before the body is read, as the
					// other request paths do.
					gzo_headers(httpWebResponse);
					XmlTextReader xmlTextReader = new XmlTextReader(responseStream);
					xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;
					xmlTextReader.XmlResolver = null;
					while (xmlTextReader.Read())
					{
						if (xmlTextReader.LocalName == ch.hgy(157474) && xmlTextReader.NamespaceURI == ch.hgy(120657))
						{
							result = true;
							break;
						}
					}
				}
				finally
				{
					if (stream != null)
					{
						((IDisposable)stream).Dispose();
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			return result;
		}

		private void gzo_headers(HttpWebResponse response)
		{
			responseHeaders = response.Headers;
		}

		public ActiveLock[] GetLock()
		{
			return GetLock(resourceAddress);
		}

		/// <summary>
		/// Delegates to RetrieveActiveLock with the address unchanged.
		/// </summary>
		public ActiveLock[] GetLock(string address)
		{
			return RetrieveActiveLock(address);
		}
	}
}

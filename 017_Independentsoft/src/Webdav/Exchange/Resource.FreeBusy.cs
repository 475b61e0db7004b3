using Independentsoft.Webdav.Exchange.Sql;
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;
using Independentsoft.Webdav.Exchange.Properties;
using de;

namespace Independentsoft.Webdav.Exchange
{
	/// <summary>
	/// Represent a WebDav resource.
	/// </summary>
	public partial class Resource
	{
		/// <summary>
		/// Parses a WebDAV multistatus reply into a MultiStatus. Responses keep document order, and
		/// an empty reply yields an empty Response array, never null.
		/// </summary>
		private MultiStatus GetMultiStatus(Stream stream)
		{
			string lang = null;
			Response response = null;
			ArrayList psArray = null;

			ArrayList responseArray = new ArrayList();

			MultiStatus multiStatus = new MultiStatus();

			try
			{
				XmlTextReader reader = new XmlTextReader(stream);
				reader.WhitespaceHandling = WhitespaceHandling.None;
				// Setting the resolver to null stops the reader from fetching external DTDs or
				// entities named in the server reply.
				reader.XmlResolver = null;

				while (reader.Read())
				{
					// Only the start element is handled. End tags share the same LocalName and
					// fall through here harmlessly.
					if (reader.LocalName == "contentstate" && reader.NamespaceURI == "urn:schemas-microsoft-com:datatypes")
					{
						if (reader.IsStartElement())
						{
							// The value is expected in a String child, in the same datatypes
							// namespace, directly inside contentstate.
							if (reader.Read() == true && reader.LocalName == "String" && reader.NamespaceURI == "urn:schemas-microsoft-com:datatypes")
							{
								multiStatus.ContentState = reader.ReadString();
								reader.Skip();
							}
						}
					}
					else if (reader.LocalName == "contentrange" && reader.NamespaceURI == "DAV:")
					{
						if (reader.IsStartElement())
						{
							multiStatus.ContentRange = new ContentRange();

							multiStatus.ContentRange.Status = reader.GetAttribute("status", "DAV:");
							// The matching count is optional. A missing or empty attribute leaves
							// Matching at its default. Non-numeric text makes int.Parse throw, and
							// the catch rethrows that to the caller.
							lang = reader.GetAttribute("matching", "DAV:");

							if (lang != null)
							{
								if (lang.Length > 0)
								{
									multiStatus.ContentRange.Matching = int.Parse(lang);
								}
							}

							multiStatus.ContentRange.Value = reader.ReadString();
						}
					}
					else if (reader.LocalName == "response" && reader.NamespaceURI == "DAV:")
					{
						if (reader.IsStartElement())
						{
							response = new Response();

							psArray = new ArrayList();

							// The property loop reads only elements one level below this response
							// element. Once a read lands at a shallower or deeper depth, the loop
							// ends, so the closing response tag is never mistaken for a child.
							int propDepth = reader.Depth + 1;

							if (reader.Read())
							{
								while (reader.Depth == propDepth)
								{
									if (reader.LocalName == "href" && reader.NamespaceURI == "DAV:")
									{
										response.HRef = reader.ReadString();
										reader.Skip();
										continue;
									}
									else if (reader.LocalName == "status" && reader.NamespaceURI == "DAV:")
									{
										response.Status = reader.ReadString();
										reader.Skip();
										continue;
									}
									else if (reader.LocalName == "description" && reader.NamespaceURI == "DAV:")
									{
										response.Description = reader.ReadString();
										reader.Skip();
										continue;
									}
									else if (reader.LocalName == "changetype" && reader.NamespaceURI == "urn:schemas-microsoft-com:datatypes")
									{
										response.ChangeType = EnumParser.ToChangeType(reader.ReadString());
										reader.Skip();
										continue;
									}
									else if (reader.LocalName == "propstat" && reader.NamespaceURI == "DAV:" && reader.IsStartElement())
									{
										PropStat ps = new PropStat();

										// Children of this propstat sit one level deeper. The loop
										// below stops when the reader leaves that depth, which is
										// how it detects the end of the propstat.
										int psDepth = reader.Depth + 1;

										// If the read fails, the stream is exhausted. The continue
										// re-tests the outer depth condition, and that test then
										// fails, so the loop ends.
										if (reader.Read() == false)
										{
											continue;
										}

										while (reader.Depth == psDepth)
										{
											if (reader.LocalName == "prop" && reader.NamespaceURI == "DAV:")
											{
												if (reader.IsStartElement())
												{
													Prop prop = new Prop();
													ArrayList propArray = new ArrayList();

													// Each direct child of prop becomes one Property.
													// ReadInnerXml advances past the whole element, so
													// the loop needs no explicit Skip.
													int propPropDepth = reader.Depth + 1;

													if (reader.Read() == true)
													{
														while (reader.Depth == propPropDepth)
														{
															Property p = new Property();

															p.Name = reader.LocalName;
															p.Namespace = reader.NamespaceURI;
															// This keeps the raw inner markup, not just the
															// text, so structured values survive. For an empty
															// element it yields an empty string, not null.
															p.Value = reader.ReadInnerXml();

															if (p.Value != null)
															{
																// Only non-null values are decoded. WebdavUtil.UnescapeXml is
																// applied once per value.
																p.Value = WebdavUtil.UnescapeXml(p.Value);
															}

															propArray.Add(p);
														}
													}

													Property[] aProp = new Property[propArray.Count];

													for (int p = 0; p < propArray.Count; p++)
													{
														aProp[p] = (Property)propArray[p];
													}

													prop.Property = aProp;
													ps.Prop = prop;

													// ReadInnerXml has already moved the reader past the
													// prop content. Skipping again here would swallow
													// the next sibling, such as status.
													continue;
												}
											}
											else if (reader.LocalName == "status" && reader.NamespaceURI == "DAV:")
											{
												ps.Status = reader.ReadString();
												reader.Skip();

												continue;
											}
											else if (reader.LocalName == "responsedescription" && reader.NamespaceURI == "DAV:")
											{
												ps.ResponseDescription = reader.ReadString();
												reader.Skip();

												continue;
											}

											// Unknown children of propstat are skipped whole so
											// that their descendants never reach the depth test.
											reader.Skip();
										}

										psArray.Add(ps);

										// The reader is already past the propstat, so the Skip at
										// the end of the outer loop must not run.
										continue;
									}


									// Unrecognised children of response, and propstat end tags,
									// are skipped so the depth loop keeps advancing.
									reader.Skip();
								}

								// This runs only when the response had at least one child.
								// Otherwise PropStat stays null on that response.
								PropStat[] aPs = new PropStat[psArray.Count];

								for (int i = 0; i < psArray.Count; i++)
								{
									aPs[i] = (PropStat)psArray[i];
								}

								response.PropStat = aPs;
							}

							responseArray.Add(response);
						}
					}
					else if (reader.LocalName == "responsedescription" && reader.NamespaceURI == "DAV:")
					{
						multiStatus.Description = reader.ReadString();
					}
				}

				Response[] aResponse = new Response[responseArray.Count];

				for (int r = 0; r < responseArray.Count; r++)
				{
					aResponse[r] = (Response)responseArray[r];
				}

				multiStatus.Response = aResponse;
			}
			catch (Exception)
			{
				throw;
			}

			return multiStatus;
		}

		/// <summary>
		/// Gets the free/busy information of specified public folder.
		/// </summary>
		/// <param name="publicFolder">The folder display name or location of the public folder.</param>
		/// <returns>Zero or more free/busy information.</returns>
		public FreeBusy[] GetFreeBusy(string publicFolder)
		{
			return GetFreeBusy(publicFolder, new string[] { });
		}

		/// <summary>
		/// Gets the free/busy information of specified public folder.
		/// </summary>
		/// <param name="publicFolder">The folder display name or location of the public folder.</param>
		/// <param name="group">Display name or email address of target group.</param>
		/// <returns>Zero or more free/busy information.</returns>
		public FreeBusy[] GetFreeBusy(string publicFolder, string group)
		{
			return GetFreeBusy(publicFolder, new string[] { }, new string[] { group });
		}

		/// <summary>
		/// Gets the free/busy information of specified public folder.
		/// </summary>
		/// <param name="publicFolder">The folder display name or location of the public folder.</param>
		/// <param name="mailboxes">Display names or email addresses of target mailboxes.</param>
		/// <returns>Zero or more free/busy information.</returns>
		public FreeBusy[] GetFreeBusy(string publicFolder, string[] mailboxes)
		{
			return GetFreeBusy(publicFolder, mailboxes, new string[] { });
		}

		/// <summary>
		/// Gets the free/busy information of specified public folder.
		/// </summary>
		/// <param name="publicFolder">The folder display name or location of the public folder.</param>
		/// <param name="mailboxes">Display names or email addresses of target mailboxes.</param>
		/// <param name="groups">Display names or email addresses of target groups.</param>
		/// <returns>Zero or more free/busy information.</returns>
		public FreeBusy[] GetFreeBusy(string publicFolder, string[] mailboxes, string[] groups)
		{
			return GetFreeBusyPrivate(publicFolder, mailboxes, groups);
		}

		private FreeBusy[] GetFreeBusyPrivate(string publicFolder, string[] mailboxes, string[] groups)
		{
			if (!publicFolder.EndsWith("/"))
			{
				publicFolder = publicFolder + "/";
			}

			string path = publicFolder + "NON_IPM_SUBTREE/EFORMS%20REGISTRY/OL/";

			// The free/busy folders under that path are listed first. If none match the groups, an
			// empty array is returned without running any search.
			string[] mbox = GetMailboxes(path, groups);

			if (mbox.Length > 0)
			{
				FreeBusy[] aFreeBusy = new FreeBusy[0];

				for (int g = 0; g < mbox.Length; g++)
				{
					// The order of these names fixes the property order in each record. The
					// FreeBusy constructor below reads them by position 0 to 11, so both must
					// change together.
					PropertyName[] propertyNameArray = new PropertyName[12];

					propertyNameArray[0] = ItemProperty.Subject;
					propertyNameArray[1] = new PropertyName("date", Constants.NamespaceProp);
					propertyNameArray[2] = new PropertyName("day", Constants.NamespaceProp);
					propertyNameArray[3] = new PropertyName("num-days", Constants.NamespaceProp);
					propertyNameArray[4] = new PropertyName("status", Constants.NamespaceProp);
					propertyNameArray[5] = new PropertyName("start", Constants.NamespaceProp);
					propertyNameArray[6] = new PropertyName("time", Constants.NamespaceProp);
					propertyNameArray[7] = new PropertyName("time-end", Constants.NamespaceProp);
					propertyNameArray[8] = new PropertyName("out-of-office", Constants.NamespaceProp);
					propertyNameArray[9] = new PropertyName("dst", Constants.NamespaceProp);
					propertyNameArray[10] = new PropertyName("organizer", Constants.NamespaceProp);
					propertyNameArray[11] = new PropertyName("requester", Constants.NamespaceProp);

					Select select = new Select(propertyNameArray);
					From from = new From(mbox[g]);
					Where where = new Where();

					// With no mailboxes, the Where clause gets no conditions from this loop.
					for (int i = 0; i < mailboxes.Length; i++)
					{
						string value;

						int index = mailboxes[i].ToLower().IndexOf("@");

						if (index > -1)
						{
							value = "/Freebusy/" + mailboxes[i].Substring(0, index);
						}
						else
						{
							value = "/Freebusy/" + mailboxes[i];
						}

						Condition condition = new Condition(ItemProperty.Subject, Operator.Equals, value);
						where.Add(condition);
						where.Add(LogicalOperator.OR);
					}

					SqlQuery sqlQuery = new SqlQuery(select, from, where);

					MultiStatus multiStatus = Search(mbox[g], sqlQuery);

					SearchResult searchResult = new SearchResult(multiStatus, propertyNameArray);

					SearchResultRecord[] record = searchResult.Record;

					FreeBusy[] previous = aFreeBusy;
					aFreeBusy = new FreeBusy[previous.Length + record.Length];
					previous.CopyTo(aFreeBusy, 0);

					for (int i = 0; i < record.Length; i++)
					{
						Property[] propertyArray = record[i].Property;

						aFreeBusy[previous.Length + i] = new FreeBusy(propertyArray[0].Value, propertyArray[1].Value, propertyArray[2].Value,
							propertyArray[3].Value, propertyArray[4].Value, propertyArray[5].Value, propertyArray[6].Value,
							propertyArray[7].Value, propertyArray[8].Value, propertyArray[9].Value, propertyArray[10].Value,
							propertyArray[11].Value);
					}
				}

				return aFreeBusy;
			}

			return new FreeBusy[0];
		}

		/// <summary>
		/// Returns the hrefs of folders under the path. With no groups, every folder found is
		/// returned. With groups, only those whose href ends in a group name followed by "/" are
		/// returned, compared case-insensitively. A href that matches several groups is added once
		/// for each match.
		/// </summary>
		private string[] GetMailboxes(string path, string[] groups)
		{
			string[] matchArray = new string[0];

			try
			{
				PropertyName[] propertyNameArray = new PropertyName[2];

				propertyNameArray[0] = DavProperty.ContentClass;
				propertyNameArray[1] = DavProperty.DisplayName;

				Select select = new Select(propertyNameArray);
				From from = new From(path);
				Where where = new Where();

				Condition condition = new Condition(DavProperty.ContentClass, Operator.Equals, ContentClassType.Folder);

				where.Add(condition);

				for (int i = 0; i < groups.Length; i++)
				{
					if (i > 0)
					{
						where.Add(LogicalOperator.OR);
						where.Add(condition);
					}

					where.Add(LogicalOperator.AND);

					// The leading "%" lets the display name have any prefix before the group name.
					// Successive groups are joined with OR, each paired with the folder condition.
					Like like = new Like(DavProperty.DisplayName, "%" + groups[i]);
					where.Add(like);
				}

				SqlQuery sqlQuery = new SqlQuery(select, from, where);

				MultiStatus multiStatus = Search(path, sqlQuery);

				Response[] responseArray = multiStatus.Response;

				if (responseArray != null && responseArray.Length > 0)
				{
					// no filter
					if (groups.Length == 0)
					{
						matchArray = new string[responseArray.Length];

						for (int j = 0; j < responseArray.Length; j++)
						{
							matchArray[j] = responseArray[j].HRef;
						}
					}
					else
					{
						ArrayList list = new ArrayList();

						for (int j = 0; j < responseArray.Length; j++)
						{
							for (int i = 0; i < groups.Length; i++)
							{
								string match = groups[i];

								match = match + "/";
								// These steps turn the group name into the form it takes at the
								// end of a URL-encoded href. "*" and an encoded "%25" both become
								// "%", and "%5b" is prefixed with "%5c", before the suffix test.
								match = match.Replace("*", "%");

								match = match.Replace("%25", "%");

								match = match.Replace("%5b", "%5c%5b");

								string href = responseArray[j].HRef.ToLower();

								// Both sides are lowercased, so the comparison ignores case,
								// including in encoded escapes such as "%5B".
								match = match.ToLower();

								if (href.EndsWith(match) == true)
								{
									list.Add(responseArray[j].HRef);
								}
							}
						}

						matchArray = new string[list.Count];

						for (int j = 0; j < matchArray.Length; j++)
						{
							matchArray[j] = (string)list[j];
						}
					}


					return matchArray;
				}

				return new string[0];
			}
			catch (WebException)
			{
				// Any WebException from the search is reported as a server that cannot supply
				// free/busy data. The original exception is not kept.
				throw new ApplicationException("Cannot get free/busy information. You need Exchange 2007 SP1 on Server 2008 to get free/busy information");
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Sets a property on an WebDAV resource. If set operation fails, resource remains with property unchanged.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="propertyValue">Value of the property.</param>
		/// <returns>Multistatus object.</returns>
		public MultiStatus SetProperty(string propertyName, string propertyValue)
		{
			return SetProperty(resourceAddress, propertyName, propertyValue);
		}

		/// <summary>
		/// Sets a property on an WebDAV resource. If set operation fails, resource remains with property unchanged.
		/// </summary>
		/// <param name="address">URL or URI address of resource.</param>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="propertyValue">Value of the property.</param>
		/// <returns>Multistatus object.</returns>
		public MultiStatus SetProperty(string address, string propertyName, string propertyValue)
		{
			// With this overload, the property is always placed in the "DAV:" namespace.
			Property property = new Property(propertyName, "DAV:", propertyValue);

			return SetProperty(address, property);
		}

		/// <summary>
		/// Sets a property on an WebDAV resource. If set operation fails, resource remains with property unchanged.
		/// </summary>
		/// <param name="address">URL or URI address of resource.</param>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="propertyNamespace">Namespace of the property.</param>
		/// <param name="propertyValue">Value of the property.</param>
		/// <returns>Multistatus object.</returns>
		public MultiStatus SetProperty(string address, string propertyName, string propertyNamespace, string propertyValue)
		{
			Property property = new Property(propertyName, propertyNamespace, propertyValue);
			return SetProperty(address, property);

		}

		/// <summary>
		/// Removes via a PROPPATCH request the properties identified by 'remove' from the webdav resource.
		/// </summary>
		/// <param name="propertyName">The name of the property to remove.</param>
		/// <returns>The multistatus object.</returns>
		public MultiStatus RemoveProperty(string propertyName)
		{
			return RemoveProperty(resourceAddress, propertyName);
		}

		/// <summary>
		/// Removes via a PROPPATCH request the properties identified by 'remove' from the webdav resource.
		/// </summary>
		/// <param name="address">URL or URI address of resource.</param>
		/// <param name="propertyName">The name of the property to remove.</param>
		/// <returns>The multistatus object.</returns>
		public MultiStatus RemoveProperty(string address, string propertyName)
		{
			// With this overload, the property name is always taken to be in the "DAV:" namespace.
			PropertyName propName = new PropertyName(propertyName, "DAV:");

			return RemoveProperty(address, propName);
		}

		/// <summary>
		/// Removes via a PROPPATCH request the properties identified by 'remove' from the webdav resource.
		/// </summary>
		/// <param name="address">URL or URI address of resource.</param>
		/// <param name="propertyName">The name of the property to remove.</param>
		/// <param name="propertyNamespace">The namespace of the property to remove.</param>
		/// <returns>The multistatus object.</returns>
		public MultiStatus RemoveProperty(string address, string propertyName, string propertyNamespace)
		{
			Property property = new Property(propertyName, propertyNamespace);

			return RemoveProperty(address, property);
		}

		/// <summary>
		/// Removes via a PROPPATCH request the properties identified by 'remove' from the webdav resource.
		/// </summary>
		/// <param name="propertyName">The name of the property to remove.</param>
		/// <returns>The multistatus object.</returns>
		public MultiStatus RemoveProperty(PropertyName propertyName)
		{
			return RemoveProperty(resourceAddress, propertyName);
		}

		/// <summary>
		/// Removes via a PROPPATCH request the properties identified by 'remove' from the webdav resource.
		/// </summary>
		/// <param name="propertyName">The array of properties to remove.</param>
		/// <returns>The multistatus object.</returns>
		public MultiStatus RemoveProperty(PropertyName[] propertyName)
		{
			return RemoveProperty(resourceAddress, propertyName);
		}

		/// <summary>
		/// Removes via a PROPPATCH request the properties identified by 'remove' from the webdav resource.
		/// </summary>
		/// <param name="address">URL or URI address of resource.</param>
		/// <param name="propertyName">The name of the property to remove.</param>
		/// <returns>The multistatus object.</returns>
		public MultiStatus RemoveProperty(string address, PropertyName[] propertyName)
		{
			// Each name is wrapped in a Property, and the resulting array has the same length and
			// order as the input. An empty array yields an empty removal request.
			Property[] aProperty = new Property[propertyName.Length];

			for (int i = 0; i < aProperty.Length; i++)
			{
				aProperty[i] = new Property(propertyName[i]);
			}

			return RemoveProperty(address, aProperty);
		}

		/// <summary>
		/// Removes via a PROPPATCH request the properties identified by 'remove' from the webdav resource.
		/// </summary>
		/// <param name="address">URL or URI address of resource.</param>
		/// <param name="propertyName">The name to remove.</param>
		/// <returns>The multistatus object.</returns>
		public MultiStatus RemoveProperty(string address, PropertyName propertyName)
		{
			Property property = new Property(propertyName);

			return RemoveProperty(address, property);
		}

		/// <summary>
		/// Removes via a PROPPATCH request the properties identified by 'remove' from the webdav resource.
		/// </summary>
		/// <param name="address">URL or URI address of resource.</param>
		/// <param name="property">The array of properties to remove.</param>
		/// <returns>The multistatus object.</returns>
		public MultiStatus RemoveProperty(string address, Property[] property)
		{
			return InternalPropPatch(address, property);
		}

		/// <summary>
		/// Removes via a PROPPATCH request the properties identified by 'remove' from the webdav resource.
		/// </summary>
		/// <param name="property">The array of properties to remove.</param>
		/// <returns>The multistatus object.</returns>
		public MultiStatus RemoveProperty(Property[] property)
		{
			return InternalPropPatch(resourceAddress, property);
		}

		/// <summary>
		/// Removes via a PROPPATCH request the properties identified by 'remove' from the webdav resource.
		/// </summary>
		/// <param name="address">URL or URI address of resource.</param>
		/// <param name="property">The property to remove.</param>
		/// <returns>The multistatus object.</returns>
		public MultiStatus RemoveProperty(string address, Property property)
		{
			// A single property is wrapped in a one-element array so that every removal path ends
			// in RemovePropertyPrivate.
			Property[] propertyArray = new Property[1];
			propertyArray[0] = property;

			return InternalPropPatch(address, propertyArray);
		}
	}
}

using System;
using System.Collections;
using System.IO;
using System.Net;
using Independentsoft.Webdav;
using Independentsoft.Webdav.Exchange.Methods;
using Independentsoft.Webdav.Exchange.ContentClass;
using Independentsoft.Webdav.Exchange.Sql;
using Independentsoft.Webdav.Exchange.Properties;

namespace Independentsoft.Webdav.Exchange
{
	public partial class Resource
	{
		[Obsolete("Don't use this method; use GetFreeBusy method instead")]
		public bool IsAttendeeFree(DateTime startDate, DateTime endDate)
		{
			// When no mailbox is configured, there is nothing to check against, so the overload
			// without a mailbox throws.
			if (session.UserMailbox == null)
			{
				throw new ArgumentException("No user mailbox nor attendee mailbox.");
			}

			return IsAttendeeFree(session.UserMailbox, startDate, endDate);
		}

		[Obsolete("Don't use this method; use GetFreeBusy method instead")]
		public bool IsAttendeeFree(Mailbox mailbox, DateTime startDate, DateTime endDate)
		{
			// The mailbox root is used as the address for both the mailbox lookup and the search.
			return InnerIsAttendeeFree(mailbox.Root, startDate, endDate);
		}

		[Obsolete("Don't use this method; use GetFreeBusy method instead")]
		public bool IsAttendeeFree(string attendeeMailboxURL, DateTime startDate, DateTime endDate)
		{
			return InnerIsAttendeeFree(attendeeMailboxURL, startDate, endDate);
		}

		private bool InnerIsAttendeeFree(string attendeeMailboxURL, DateTime startDate, DateTime endDate)
		{
			if (attendeeMailboxURL == null)
			{
				throw new ArgumentNullException("attendeeMailboxURL");
			}

			Mailbox userMailbox = GetMailbox(attendeeMailboxURL);

			// Both bounds are converted to UTC before formatting, so the trailing "Z" in the
			// format string matches the value. A DateTime of unspecified kind is treated as local
			// time by ToUniversalTime.
			startDate = startDate.ToUniversalTime();
			endDate = endDate.ToUniversalTime();

			// The compact UTC form without separators keeps the calendar query free of
			// locale-specific date formatting. For example, 2024-03-05 14:30 UTC becomes
			// "20240305T143000Z".
			String startDateString = startDate.ToString("yyyyMMddTHHmmssZ");
			String endDateString = endDate.ToString("yyyyMMddTHHmmssZ");

			PropertyName[] names = new PropertyName[3];
			names[0] = new PropertyName("start", "urn:schemas:calendar:");
			names[1] = new PropertyName("dtend", "urn:schemas:calendar:");
			names[2] = new PropertyName("busystatus", "urn:schemas:calendar:");
			Select select = new Select(names);

			From from = new From(userMailbox.Calendar);

			Where where = new Where();

			Condition condition = new Condition(names[0], Operator.Equals, "True");

			Condition condition1 = new Condition(names[0], Operator.LessThenOrEquals, startDateString);
			Condition condition2 = new Condition(names[1], Operator.GreatThen, startDateString);

			Condition condition3 = new Condition(names[0], Operator.LessThen, endDateString);
			Condition condition4 = new Condition(names[1], Operator.GreatThenOrEquals, endDateString);

			Condition condition5 = new Condition(names[0], Operator.GreatThenOrEquals, startDateString);
			Condition condition6 = new Condition(names[1], Operator.LessThenOrEquals, endDateString);

			where.Add(condition);
			where.Add(LogicalOperator.AND);

			where.Add("(");

			where.Add(condition1);
			where.Add(LogicalOperator.AND);

			where.Add(condition2);
			where.Add(LogicalOperator.OR);

			where.Add(condition3);
			where.Add(LogicalOperator.AND);

			where.Add(condition4);
			where.Add(LogicalOperator.OR);

			where.Add(condition5);
			where.Add(LogicalOperator.AND);

			where.Add(condition6);

			where.Add(")");

			SqlQuery sqlQuery = new SqlQuery(select, from, where);

			MultiStatus result = Search(attendeeMailboxURL, sqlQuery);

			// The attendee counts as free only when the search returns no matching calendar
			// entries. Any single match means busy.
			if (result.Response.Length == 0)
			{
				return true;
			}

			return false;
		}

		private void InnerSaveAttachment(Independentsoft.Webdav.Exchange.ContentClass.Item item, ArrayList attachment)
		{
			InnerSaveAttachment(item.Address, attachment);
		}

		private void InnerSaveAttachment(ArrayList attachment)
		{
			InnerSaveAttachment(Address, attachment);
		}

		private void InnerSaveAttachment(string url, ArrayList attachment)
		{
			InnerSaveAttachmentPrivate(url, attachment);
		}

		private void InnerSaveAttachmentPrivate(string url, ArrayList attachment)
		{
			int index = 1;

			if (url == null)
			{
				throw new ArgumentNullException("address");
			}

			if (attachment == null)
			{
				throw new ArgumentNullException("attachment");
			}
		
			// A trailing slash is ensured because each attachment URL is built by appending the
			// file name directly to this base.
			if (url.EndsWith("/") == false)
			{
				url = url + "/";
			}

			Stream fileStream = null;

			for (int i = 0; i < attachment.Count; i++)
			{
				// Each entry is an object array. Element 0 is a path, a URL or a Stream. Element 1
				// is an optional name, which is read only for streams.
				object[] o = (object[])attachment[i];

				if (o[0] != null)
				{
					try
					{
						string file;
						String fileName;
						FileInfo fi;

						if (o[0] is string)
						{
							file = (string)o[0];

							// For http and https sources, the attachment name is the text after
							// the last slash, and the content is read through GetInputStream.
							if (file.StartsWith("http://") || file.StartsWith("https://"))
							{
								fileStream = GetInputStream(file);
								fileName = file.Substring(file.LastIndexOf("/") + 1);
							}
							else
							{
								fi = new FileInfo(file);
								fileName = fi.Name;
								fileStream = System.IO.File.OpenRead(file);
							}
						}
						else if (o[0] is Stream)
						{
							fileStream = (Stream)o[0];

							if (o[1] != null)
							{
								fileName = (string)o[1];
							}
							else
							{
								// Unnamed streams get names like "attachment1" and "attachment2".
								// The counter grows only for streams without a name, so path-based
								// entries do not affect the numbering.
								fileName = "attachment" + index++;
							}
						}
						else
						{
							// Entries of any other type are skipped without error. The finally
							// block still runs, but fileStream may still refer to an earlier
							// entry's stream at that point.
							continue;
						}


						string newURL = url + fileName;
						HttpWebRequest request = CreateWebRequest("PUT", newURL);

						using (Stream inputStream = request.GetRequestStream())
						{
							// Each source stream is disposed once it has been copied, including
							// streams the caller passed in. Callers must not expect to reuse them
							// afterwards.
							using (fileStream)
							{
								// The body is copied in 4096-byte chunks. A read of 0 ends the
								// loop, so an empty source uploads an empty body.
								byte[] buffer = new byte[4096];
								int byteCount;

								while ((byteCount = fileStream.Read(buffer, 0, buffer.Length)) > 0)
								{
									inputStream.Write(buffer, 0, byteCount);
								}
							}
						}

						// The response is read even though its body is unused, so the server's
						// headers are captured and the request completes before the next
						// attachment.
						using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
						{
							using (Stream responseStream = response.GetResponseStream())
							{
								responseHeaders = response.Headers;
							}

						}
					}
					catch (Exception)
					{
						throw;
					}
					finally
					{
						if (fileStream != null)
						{
							fileStream.Close();
						}
					}
				}
			}
		}

		private bool InnerCreateAppointment(Independentsoft.Webdav.Exchange.ContentClass.Task task, bool save)
		{
			string href;
			string id;
			bool success = false;
			Property sensitivity = null;
			Property messageClass = null;
			Property method = null;
			Property[] properties = null;

			string url = task.Address;

			// With save set, the task is saved at its own address. Otherwise a new item is created
			// and the address is taken from the first response entry.
			if (save == true)
			{
				SaveItem(task);
				href = url;
			}
			else
			{
				MultiStatus multiStatus = CreateItem(task);
				// A null response list means creation gave no address to work from, so the method
				// reports failure instead of throwing.
				if (multiStatus.Response == null)
				{
					return false;
				}

				href = multiStatus.Response[0].HRef;
			}

			id = href + "/";

			// The item is copied to the same address plus a trailing slash, and the copy is what
			// gets retyped and submitted. The original saved or created item stays where it was.
			Copy(href, id, true);

			// These three properties turn the copied item into a calendar request message before
			// it is submitted. The variable name does not match the property it holds, which is
			// the content class.
			sensitivity = new Property(ItemProperty.ContentClass.Name, ItemProperty.ContentClass.Namespace, "urn:content-classes:calendarmessage");
			messageClass = new Property(ItemProperty.MessageClass.Name, ItemProperty.MessageClass.Namespace, "IPM.Appointment");
			method = new Property(AppointmentProperty.Method.Name, AppointmentProperty.Method.Namespace, "REQUEST");
			properties = new Property[3];
			properties[0] = method;
			properties[1] = messageClass;
			properties[2] = sensitivity;
			
			SetProperty(id, properties);

			// Moving the copy into the mail submission location is what sends it. The return value
			// reflects only this move, not the earlier copy or property update.
			success = Move(id, Mailbox.MailSubmission, true);
			
			return success;
		}

		/// <summary>
		/// Downloads the specified resource and saves it to the specfied file.
		/// </summary>
		/// <param name="address">The Uri for the resource to be downloaded.</param>
		/// <param name="fileName">The name of the file to which the resource will be saved.</param>
		/// <returns>A FileDownload object contains information about download operation.</returns>
		public FileDownload DownloadFile(string address, string fileName)
		{
			// 8192 bytes is the default transfer buffer size used by all overloads that do not
			// take one.
			return DownloadFile(address, fileName, 8192);
		}

		/// <summary>
		/// Downloads the specified resource and saves it to the specfied file.
		/// </summary>
		/// <param name="address">The Uri for the resource to be downloaded.</param>
		/// <param name="fileName">The name of the file to which the resource will be saved.</param>
		/// <param name="resourceTag">The resource tag of the resource to be downloaded.</param>
		/// <returns>A FileDownload object contains information about download operation.</returns>
		public FileDownload DownloadFile(string address, string fileName, string resourceTag)
		{
			return DownloadFile(address,  fileName, resourceTag, null);

		}

		/// <summary>
		/// Downloads the specified resource and saves it to the specfied file.
		/// </summary>
		/// <param name="address">The Uri for the resource to be downloaded.</param>
		/// <param name="fileName">The name of the file to which the resource will be saved.</param>
		/// <param name="resourceTag">The resource tag of the resource to be downloaded.</param>
		/// <param name="replicationUID">Value of replication UID.</param>
		/// <returns>A FileDownload object contains information about download operation.</returns>
		public FileDownload DownloadFile(string address, string fileName, string resourceTag, string replicationUID)
		{
			return DownloadFile(address, fileName, 8192, resourceTag, replicationUID);
		}

		/// <summary>
		/// Downloads the specified resource and saves it to the specfied file.
		/// </summary>
		/// <param name="address">The Uri for the resource to be downloaded.</param>
		/// <param name="fileName">The name of the file to which the resource will be saved.</param>
		/// <param name="bufferSize">The size of the buffer to used during transfer.</param>
		/// <param name="resourceTag">The resource tag of the resource to be downloaded.</param>
		/// <param name="replicationUID">Value of replication UID.</param>
		/// <returns>A FileDownload object contains information about download operation.</returns>
		public FileDownload DownloadFile(string address, string fileName, int bufferSize, string resourceTag, string replicationUID)
		{
			return InnerDownloadFile(address, fileName, bufferSize, resourceTag, replicationUID);
		}

		/// <summary>
		/// Downloads the specified resource and saves it to the specfied file.
		/// </summary>
		/// <param name="address">The Uri for the resource to be downloaded.</param>
		/// <param name="fileName">The name of the file to which the resource will be saved.</param>
		/// <param name="bufferSize">The size of the buffer to used during transfer.</param>
		/// <returns>A FileDownload object contains information about download operation.</returns>
		public FileDownload DownloadFile(string address, string fileName, int bufferSize)
		{
			return InnerDownloadFile(address, fileName, bufferSize, null, null);
		}


		private FileDownload InnerDownloadFile(string address, string fileName, int bufferSize, string resourceTag, string replicationUID)
		{
			if (address == null)
			{
				throw new ArgumentNullException("address");
			}

			if (fileName == null)
			{
				throw new ArgumentNullException("fileName");
			}

			// A buffer size of zero passes this check. Only negative values are rejected here.
			if (bufferSize < 0)
			{
				throw new ArgumentOutOfRangeException("bufferSize out of range");
			}

			HttpWebRequest request = CreateWebRequest(GetMethod.MethodName, address);
			string tag = null;

			if (resourceTag != null)
			{
				// Following the WebDAV If header syntax, the tag becomes "(<tag>)" and the
				// replication UID is appended as a second list, for example "(<a>)(<b>)". The UID
				// is ignored when no resource tag is given.
				tag = "(<" + resourceTag + ">)";

				if (replicationUID != null)
				{
					tag = tag + "(<" + replicationUID + ">)";
				}
			}

			// The If header is added only when a resource tag exists, so an untagged download has
			// no condition.
			if (tag != null)
			{
				request.Headers.Add("If", tag);
			}

            FileDownload fd = new FileDownload(bufferSize);
            fd.DownloadAsync(request, fileName, downloadProgress);
            return fd;
		}

		/// <summary>
		/// Downloads the specified resource and saves it to the specfied stream.
		/// </summary>
		/// <param name="address">The Uri for the resource to be downloaded.</param>
		/// <param name="output">The steam to which the resource will be saved.</param>
		/// <returns>A FileDownload object contains information about download operation.</returns>
		public FileDownload DownloadFile(string address, Stream output)
		{
			return DownloadFile(address, output, 8192);
		}

		/// <summary>
		/// Downloads the specified resource and saves it to the specfied stream.
		/// </summary>
		/// <param name="address">The Uri for the resource to be downloaded.</param>
		/// <param name="output">The steam to which the resource will be saved.</param>
		/// <param name="bufferSize">The size of the buffer to used during transfer.</param>
		/// <returns>A FileDownload object contains information about download operation.</returns>
		public FileDownload DownloadFile(string address, Stream output, int bufferSize)
		{
			if (address == null)
			{
				throw new ArgumentNullException("address");
			}

			if (bufferSize < 0)
			{
				throw new ArgumentOutOfRangeException("bufferSize out of range");
			}

			HttpWebRequest request = CreateWebRequest("GET", address);

			// The Brief header is set to "t" here, while the file-based download path does not set
			// it.
			request.Headers.Add("Brief", "t");

			FileDownload fileDownload = new FileDownload(bufferSize);

			fileDownload.DownloadAsync(request, output, downloadProgress);

            return fileDownload;
		}

		/// <summary>
		/// Uploads the specified file to the specified resource.
		/// </summary>
		/// <param name="address">The Uri for the resource to upload.</param>
		/// <param name="fileName">The name of the file to upload.</param>
		/// <returns>A FileUpload object contains information about upload operation.</returns>
		public FileUpload UploadFile(string address, string fileName)
		{
			return UploadFile(address, fileName, 8192);
		}

		/// <summary>
		/// Uploads the specified file to the specified resource.
		/// </summary>
		/// <param name="address">The Uri for the resource to upload.</param>
		/// <param name="fileName">The name of the file to upload.</param>
		/// <param name="overwrite">Indicates whether the file should  be overwritten by the uploaded file.</param>
		/// <returns>A FileUpload object contains information about upload operation.</returns>
		public FileUpload UploadFile(string address, string fileName, bool overwrite)
		{
			return UploadFile(address, fileName, 8192, overwrite);
		}

		/// <summary>
		/// Uploads the specified file to the specified resource.
		/// </summary>
		/// <param name="address">The Uri for the resource to upload.</param>
		/// <param name="fileName">The name of the file to upload.</param>
		/// <param name="bufferSize">The size of the buffer to used during transfer.</param>
		/// <param name="overwrite">Indicates whether the file should  be overwritten by the uploaded file.</param>
		/// <returns>A FileUpload object contains information about upload operation.</returns>
		public FileUpload UploadFile(string address, string fileName, int bufferSize, bool overwrite)
		{
			return InnerUploadFile(address, fileName, bufferSize, overwrite, null, null);
		}

		/// <summary>
		/// Uploads the specified file to the specified resource.
		/// </summary>
		/// <param name="address">The Uri for the resource to upload.</param>
		/// <param name="fileName">The name of the file to upload.</param>
		/// <param name="resourceTag">The resource tag of the resource being updated.</param>
		/// <returns>A FileUpload object contains information about upload operation.</returns>
		public FileUpload UploadFile(string address, string fileName, string resourceTag)
		{
			return UploadFile(address, fileName, 8192, resourceTag);
		}

		/// <summary>
		/// Uploads the specified file to the specified resource.
		/// </summary>
		/// <param name="address">The Uri for the resource to upload.</param>
		/// <param name="fileName">The name of the file to upload.</param>
		/// <param name="bufferSize">The size of the buffer to used during transfer.</param>
		/// <param name="resourceTag">The resource tag of the resource being updated.</param>
		/// <returns>A FileUpload object contains information about upload operation.</returns>
		public FileUpload UploadFile(string address, string fileName, int bufferSize, string resourceTag)
		{
			return UploadFile(address, fileName, bufferSize, resourceTag, null);
		}

		/// <summary>
		/// Uploads the specified file to the specified resource.
		/// </summary>
		/// <param name="address">The Uri for the resource to upload.</param>
		/// <param name="fileName">The name of the file to upload.</param>
		/// <param name="resourceTag">The resource tag of the resource being updated.</param>
		/// <param name="replicationUID">Value of replication UID.</param>
		/// <returns>A FileUpload object contains information about upload operation.</returns>
		public FileUpload UploadFile(string address, string fileName, string resourceTag, string replicationUID)
		{
			return UploadFile(address, fileName, 8192, resourceTag, replicationUID);
		}

		/// <summary>
		/// Uploads the specified file to the specified resource.
		/// </summary>
		/// <param name="address">The Uri for the resource to upload.</param>
		/// <param name="fileName">The name of the file to upload.</param>
		/// <param name="bufferSize">The size of the buffer to used during transfer.</param>
		/// <param name="resourceTag">The resource tag of the resource being updated.</param>
		/// <param name="replicationUID">Value of replication UID.</param>
		/// <returns>A FileUpload object contains information about upload operation.</returns>
		public FileUpload UploadFile(string address, string fileName, int bufferSize, string resourceTag, string replicationUID)
		{
			// The resource-tag overloads always pass overwrite as true.
			return InnerUploadFile(address, fileName, bufferSize, true, resourceTag, replicationUID);
		}

		/// <summary>
		/// Uploads the specified file to the specified resource.
		/// </summary>
		/// <param name="address">The Uri for the resource to upload.</param>
		/// <param name="fileName">The name of the file to upload.</param>
		/// <param name="bufferSize">The size of the buffer to used during transfer.</param>
		/// <returns>A FileUpload object contains information about upload operation.</returns>
		public FileUpload UploadFile(string address, string fileName, int bufferSize)
		{
			return InnerUploadFile(address, fileName, bufferSize, true, null, null);
		}

		private FileUpload InnerUploadFile(string address, string fileName, int bufferSize, bool overwrite, string resourceTag, string replicationUID)
		{
            HttpWebRequest request = null;
			string tag;
	
			try
			{
				// These checks sit inside the try only to rethrow. The exceptions reach the caller
				// unchanged.
				if (address == null)
				{
					throw new ArgumentNullException("address"); 
				}
			
				if (fileName == null)
				{
					throw new ArgumentNullException("fileName"); 
				}
		
				if (bufferSize < 0)
				{
					throw new ArgumentOutOfRangeException("bufferSize out of range"); 
				}

				request = CreateWebRequest(PutMethod.MethodName, address);

				tag = null;

				if (resourceTag != null)
				{
					tag = "(<" + resourceTag + ">)";

					if (replicationUID != null)
					{
						tag = tag + "(<" + replicationUID + ">)";
					}
				}

				// When overwriting is not allowed, the request asks the server to allow a rename
				// rather than replace the existing resource.
				if (overwrite == false)
				{
					request.Headers.Add("Allow-Rename", "t");
				}

				if (tag != null)
				{
					request.Headers.Add("If", tag);
				}

				FileUpload uploadFile = new FileUpload(bufferSize);
				uploadFile.UploadAsync(request, fileName, uploadProgress, setContentLength);
                return uploadFile;
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Gets a stream used to read the resource from the URL currently configured for the Resource.
		/// </summary>
		public Stream GetInputStream()
		{
			return GetInputStream(resourceAddress);
		}

		/// <summary>
		/// Gets a stream used to read the resource from the specified URL.
		/// </summary>
		/// <param name="address">The Uri for the resource to access.</param>
		public Stream GetInputStream(string address)
		{
			return GetInputStream(address, null, null);
		}

		/// <summary>
		/// Gets a stream used to read the resource from the specified URL.
		/// </summary>
		/// <param name="address">The Uri for the resource to access.</param>
		/// <param name="resourceTag">The resource tag of the resource being updated.</param>
		public Stream GetInputStream(string address, string resourceTag)
		{
			return GetInputStream(address, resourceTag, null);
		}

		/// <summary>
		/// Gets a stream used to read the resource from the specified URL.
		/// </summary>
		/// <param name="address">The Uri for the resource to access.</param>
		/// <param name="resourceTag">The resource tag of the resource being updated.</param>
		/// <param name="replicationUID">Value of replication UID.</param>
		public Stream GetInputStream(string address, string resourceTag, string replicationUID)
		{
			if (address == null)
			{
				throw new ArgumentNullException("address"); 
			}

			HttpWebRequest request = CreateWebRequest("GET", address);

			string tag = null;

			if (resourceTag != null)
			{
				tag = "(<" + resourceTag + ">)";

				if (replicationUID != null)
				{
					tag = tag + "(<" + replicationUID + ">)";
				}
			}

			request.Headers.Add("Brief", "t");

			if (tag != null)
			{
				request.Headers.Add("If", tag);
			}

			// The response itself is not disposed here. The caller owns the returned stream and
			// must close it to release the connection.
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();

			// The response headers are kept after each request so the most recent headers can be
			// read later.
			responseHeaders = response.Headers;

			return response.GetResponseStream();
		}

		/// <summary>
		/// Downloads the specified resource and saves it to the specfied file.
		/// </summary>
		/// <param name="address">The Uri for the resource to be downloaded.</param>
		/// <param name="fileName">The name of the file to which the resource will be saved.</param>
		public void Download(string address, string fileName)
		{
			Download(address, fileName, 8192);
		}

		/// <summary>
		/// Downloads the specified resource and saves it to the specfied file.
		/// </summary>
		/// <param name="address">The Uri for the resource to be downloaded.</param>
		/// <param name="fileName">The name of the file to which the resource will be saved.</param>
		/// <param name="bufferSize">The size of the buffer to used during transfer.</param>
		public void Download(string address, string fileName, int bufferSize)
		{
			// FileMode.Create truncates an existing file, so a failed download can leave behind an
			// empty or partial file.
			using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
			{
				Download(address, fileStream, bufferSize);
			}
		}

		/// <summary>
		/// Downloads the specified resource and saves it to the specfied stream.
		/// </summary>
		/// <param name="address">The Uri for the resource to be downloaded.</param>
		/// <param name="stream">The steam to which the resource will be saved.</param>
		public void Download(string address, Stream stream)
		{
			Download(address, stream, 8192);
		}
	}
}

/*
 * Fetches a drive item's content converted to another file format through a GET on the item's
 * entity URI plus "/content?format=", and returns it either as a byte array or as a MemoryStream.
 * The public overloads only forward to two private workers, which share the same steps: validate,
 * build the URI, send, read the body or hand the response to CheckErrors, and dispose the response
 * and then the request in finally blocks. If CheckErrors returns without throwing, both workers
 * return null. A copy overload at the end forwards with null for its two extra arguments.
 */
using System;
using BCL = System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Xml.Serialization;
#pragma warning disable CS1591
using System.Threading.Tasks;
using Independentsoft.Graph.Files;
namespace  Independentsoft.Graph
{
public partial class GraphClient
{
public async Task<byte[]> ConvertDriveItem(string itemId, string responseFormat)
{
return await ConvertDriveItem(itemId, responseFormat, null).ConfigureAwait(false);
}
public async Task<byte[]> ConvertDriveItem(string itemId, string responseFormat, ResourceId driveResourceId=null)
{
return await ConvertDriveItemContent(itemId, responseFormat, driveResourceId).ConfigureAwait(false);
}
public async Task<Stream> ConvertDriveItemAsStream(string itemId, string responseFormat)
{
return await ConvertDriveItemAsStream(itemId, responseFormat, null).ConfigureAwait(false);
}
public async Task<Stream> ConvertDriveItemAsStream(string itemId, string responseFormat, ResourceId driveResourceId=null)
{
return await ConvertDriveItemContentAsStream(itemId, responseFormat, driveResourceId).ConfigureAwait(false);
}
private async Task<Stream> ConvertDriveItemContentAsStream(string itemId, string responseFormat, ResourceId driveResourceId)
{
HttpRequestMessage request = null;
if(itemId == null)
{
throw new ArgumentNullException("itemId");
}
if(responseFormat == null)
{
throw new ArgumentNullException("responseFormat");
}
// Every dot is removed, so ".pdf" becomes "pdf" and "a.b" becomes "ab".
responseFormat = responseFormat.Replace(".", "");
string uri = GetEntityUri(driveResourceId, itemId) + "/content?format=" + responseFormat;
try
{
request = new HttpRequestMessage(HttpMethod.Get, uri);
HttpResponseMessage response = null;
try
{
response = await SendRequestAsync(request).ConfigureAwait(false);
if(response.IsSuccessStatusCode)
{
// The whole body is copied into an array before the response is disposed, so the returned stream
// stays readable afterwards.
return new MemoryStream(await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false));
}
await CheckErrors(response, uri, null).ConfigureAwait(false);
}
finally
{
if(response != null)
{
response.Dispose();
response = null;
}
	}
}
finally
{
if(request != null)
{
request.Dispose();
request = null;
}
}
// Reached only after a non-success status when CheckErrors did not throw.
return null;
}
private async Task<byte[]> ConvertDriveItemContent(string itemId, string responseFormat, ResourceId driveResourceId)
{
HttpRequestMessage request = null;
if(itemId == null)
{
throw new ArgumentNullException("itemId");
}
if(responseFormat == null)
{
throw new ArgumentNullException("responseFormat");
}
responseFormat = responseFormat.Replace(".", "");
string uri = GetEntityUri(driveResourceId, itemId) + "/content?format=" + responseFormat;
// Stays null unless the status code is a success.
byte[] streamData = null;
try
{
request = new HttpRequestMessage(HttpMethod.Get, uri);
HttpResponseMessage response = null;
try
{
response = await SendRequestAsync(request).ConfigureAwait(false);
if(response.IsSuccessStatusCode)
{
streamData = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
}
else
{
await CheckErrors(response, uri, null).ConfigureAwait(false);
}
}
finally
{
if(response != null)
{
response.Dispose();
response = null;
}
	}
}
finally
{
if(request != null)
{
request.Dispose();
request = null;
}
}
return streamData;
}
public async Task<string> CopyDriveItem(string itemId, string name)
{
// Passes null for both extra arguments of the four-argument overload.
return await CopyDriveItem(itemId, name, null, null).ConfigureAwait(false);
}
}
}

/*
 * Downloads a OneDrive item from the Graph service, either as raw content or as its metadata. Each
 * public overload forwards to a private worker. That worker rejects a null name, builds the item
 * address through GetDriveItemUri and sends a GET through SendAsync. On a non-success status it
 * hands the response, address and a null third argument to ThrowExceptionAsync. Content requests
 * append /content to the address and return the body as a byte array or as a buffered stream,
 * while the metadata request parses the JSON body into a DriveItem.
 */
using Independentsoft.Json.Parser;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Independentsoft.Graph.Files;

namespace Independentsoft.Graph
{
    public partial class GraphClient 
    {
        public async Task<byte[]> GetDriveItemAsByteArray(string oneDriveItemName)
        {
            // Casting null to ResourceId selects the two-argument overload, so the one-argument
            // form is the same call with a null object type.
            return await GetDriveItemAsByteArray(oneDriveItemName, (ResourceId)null).ConfigureAwait(false);
        }

        public async Task<byte[]> GetDriveItemAsByteArray(string oneDriveItemName, ResourceId objectType)
        {
            return await GetDriveItemInternalAsByteArray(oneDriveItemName, objectType).ConfigureAwait(false);
        }

        private async Task<byte[]> GetDriveItemInternalAsByteArray(string oneDriveItemName, ResourceId objectType)
        {
            if (oneDriveItemName == null)
            {
                throw new ArgumentNullException("oneDriveItemName");
            }

            // The /content suffix asks for the item's bytes instead of its JSON description, which
            // GetDriveItemInternal fetches from the bare address.
            string uri = GetDriveItemUri(objectType, oneDriveItemName) + "/content";
            byte[] result = null;

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // The whole body is read into memory at once, so a large item is held in
                        // full in the returned array.
                        result = await httpResponse.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    }
                    else
                    {
                        await ThrowExceptionAsync(httpResponse, uri, null).ConfigureAwait(false);
                    }
                }

            }

            return result;
        }

        public async Task<Stream> GetDriveItemAsStream(string oneDriveItemName)
        {
            return await GetDriveItemAsStream(oneDriveItemName, (ResourceId)null).ConfigureAwait(false);
        }

        public async Task<Stream> GetDriveItemAsStream(string oneDriveItemName, ResourceId objectType)
        {
            return await GetDriveItemInternalAsStream(oneDriveItemName, objectType).ConfigureAwait(false);
        }

        private async Task<Stream> GetDriveItemInternalAsStream(string oneDriveItemName, ResourceId objectType)
        {
            if (oneDriveItemName == null)
            {
                throw new ArgumentNullException("oneDriveItemName");
            }
            
            string uri = GetDriveItemUri(objectType, oneDriveItemName) + "/content";

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // The body is copied into a MemoryStream before the using blocks dispose
                        // the response, so the returned stream stays readable after the response
                        // is gone and the caller becomes responsible for disposing it.
                        MemoryStream memoryStream = new MemoryStream();
                        await httpResponse.Content.CopyToAsync(memoryStream).ConfigureAwait(false);
                        // Copying leaves the position at the end of the data; rewinding to zero
                        // lets the caller read from the first byte instead of getting an immediate
                        // end of stream.
                        memoryStream.Position = 0;
                        return memoryStream;
                    }
                    else
                    {
                        await ThrowExceptionAsync(httpResponse, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return null;
        }

        public async Task<DriveItem> GetDriveItem(string oneDriveItemName)
        {
            return await GetDriveItem(oneDriveItemName, (ResourceId)null).ConfigureAwait(false);
        }

        public async Task<DriveItem> GetDriveItem(string oneDriveItemName, ResourceId objectType)
        {
            return await GetDriveItemInternal(oneDriveItemName, objectType).ConfigureAwait(false);
        }

        private async Task<DriveItem> GetDriveItemInternal(string oneDriveItemName, ResourceId objectType)
        {
            if (oneDriveItemName == null)
            {
                throw new ArgumentNullException("oneDriveItemName");
            }
            
            string uri = GetDriveItemUri(objectType, oneDriveItemName);
            DriveItem driveItem = null;

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream admins = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parsed root is cast directly, so a JSON body whose root is a
                            // value other than an object raises an InvalidCastException here
                            // rather than producing null.
                            JsonObject value = (JsonObject)(new JsonParser(new StreamReader(admins)).Parse());

                            // A null parse result leaves driveItem null, and that null is what the
                            // method returns to the caller.
                            if (value != null)
                            {
                                driveItem = new DriveItem(value);
                            }
                        }
                    }
                    else
                    {
                        await ThrowExceptionAsync(httpResponse, uri, null).ConfigureAwait(false);
                    }
                }

            }

            return driveItem;
        }
    }
}

using System;
using System.IO;
using System.Text;
using Independentsoft.Webdav;

// Does what a caller of the WebDAV library does, against a WebDAV server (start one with
// tests/IndependentsoftWebdav.Tests/start-apache2.sh). Usage: Example.exe [server-url]
class Program
{
	static void Main(string[] args)
	{
		string server = args.Length > 0 ? args[0] : "http://127.0.0.1:8765/";
		if (!server.EndsWith("/")) server += "/";
		string folder = server + "example-" + DateTime.Now.Ticks + "/";
		string file = folder + "hello.txt";

		Resource resource = new Resource();

		Console.WriteLine("DAV classes:   " + string.Join(" ", resource.GetSupportedDavLevel(server)));
		Console.WriteLine("Create folder: " + resource.CreateFolder(folder));

		resource.Upload(file, new MemoryStream(Encoding.UTF8.GetBytes("Hello, WebDAV!")));
		Console.WriteLine("Uploaded:      " + file + " (" + resource.GetSize(file) + " bytes, exists " + resource.Exists(file) + ")");

		MemoryStream downloaded = new MemoryStream();
		resource.Download(file, downloaded);
		Console.WriteLine("Downloaded:    " + Encoding.UTF8.GetString(downloaded.ToArray()));

		resource.SetProperty(file, "author", "urn:example", "Example program");
		Console.WriteLine("Property:      author = " + resource.GetProperty(file, new PropertyName("author", "urn:example")).Value);

		Console.WriteLine("Copy:          " + resource.Copy(file, folder + "copy.txt"));
		Console.WriteLine("Move:          " + resource.Move(folder + "copy.txt", folder + "moved.txt"));

		Console.WriteLine("List:");
		foreach (ResourceInfo info in resource.List(folder, new[] { DavProperty.GetContentLength, DavProperty.GetLastModified }))
		{
			Console.WriteLine("  " + info.Address + "  " + info.Properties[DavProperty.GetContentLength].Value + " bytes, " + info.Properties[DavProperty.GetLastModified].Value);
		}

		ActiveLock activeLock = resource.Lock(file, Depth.Zero, 120);
		Console.WriteLine("Lock:          " + activeLock);
		Console.WriteLine("Locks found:   " + resource.GetLock(file).Length);
		Console.WriteLine("Refresh:       " + resource.RefreshLock(file, 300, activeLock.Token[0]).Timeout);
		Console.WriteLine("Unlock:        " + resource.Unlock(file, activeLock));

		Console.WriteLine("Delete:        " + resource.Delete(folder));
		Console.WriteLine("Exists:        " + resource.Exists(folder));
	}
}

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Independentsoft.Webdav;
using Xunit;

namespace IndependentsoftWebdav.Tests
{
	/// <summary>
	/// One test per job of Resource, against apache2 mod_dav.
	/// </summary>
	public class ResourceTests : IClassFixture<ApacheFixture>
	{
		private readonly ApacheFixture server;

		public ResourceTests(ApacheFixture server)
		{
			this.server = server;
		}

		[Fact]
		public void CreateFolderMakesACollection()
		{
			string folder = server.NewFolder() + "sub/";
			Resource resource = new Resource();

			Assert.True(resource.CreateFolder(folder));
			Assert.True(resource.IsCollection(folder));
			Assert.Throws<WebException>(() => resource.CreateFolder(folder));
		}

		[Fact]
		public void UploadThenDownloadGivesTheSameBytes()
		{
			string file = server.NewFolder() + "a.txt";
			Resource resource = new Resource();
			byte[] content = Encoding.UTF8.GetBytes(new string('x', 20000) + "end");

			resource.Upload(file, new MemoryStream(content), 4096);
			MemoryStream downloaded = new MemoryStream();
			resource.Download(file, downloaded, 1000);

			Assert.Equal(content, downloaded.ToArray());
			Assert.Equal(content.Length, resource.GetSize(file));
			Assert.False(resource.IsCollection(file));
		}

		[Fact]
		public void UploadWithContentRangeSendsOnlyThatRange()
		{
			string file = server.Put(server.NewFolder() + "range.txt", "0123456789");
			string local = Path.GetTempFileName();
			File.WriteAllText(local, "abcdefghij");

			new Resource().Upload(file, local, new ContentRange(2, 6, 10));

			Assert.Equal("01cdef6789", server.Get(file));
			File.Delete(local);
		}

		[Fact]
		public void AsyncUploadAndDownloadReportCompletion()
		{
			string file = server.NewFolder() + "async.bin";
			string local = Path.GetTempFileName();
			string copy = Path.GetTempFileName();
			File.WriteAllBytes(local, Enumerable.Range(0, 30000).Select(i => (byte)i).ToArray());

			Resource resource = new Resource();
			ManualResetEvent uploaded = new ManualResetEvent(false);
			Exception error = null;
			resource.UploadProgress += (s, e) => { error = error ?? e.Exception; if (e.IsComplete || e.Exception != null) uploaded.Set(); };
			resource.UploadFile(file, local, 4096);
			Assert.True(uploaded.WaitOne(10000));
			Assert.Null(error);
			// Completion is reported before the server's reply is read.
			for (int i = 0; i < 50 && !resource.Exists(file); i++) Thread.Sleep(100);

			ManualResetEvent downloaded = new ManualResetEvent(false);
			long progress = 0;
			resource.DownloadProgress += (s, e) => { error = error ?? e.Exception; progress = e.Progress; if (e.IsComplete || e.Exception != null) downloaded.Set(); };
			resource.DownloadFile(file, copy, 4096);
			Assert.True(downloaded.WaitOne(10000));
			Thread.Sleep(200);

			Assert.Null(error);
			Assert.Equal(30000, progress);
			Assert.Equal(File.ReadAllBytes(local), File.ReadAllBytes(copy));
			File.Delete(local);
			File.Delete(copy);
		}

		[Fact]
		public void ListGivesTheMembersButNotTheFolder()
		{
			string folder = server.NewFolder();
			server.Put(folder + "one.txt", "1");
			new Resource().CreateFolder(folder + "sub/");
			server.Put(folder + "sub/two.txt", "22");
			Resource resource = new Resource(folder);

			string[] flat = resource.List();
			string[] deep = resource.List(true);

			Assert.Equal(new[] { folder + "one.txt", folder + "sub/" }, flat.OrderBy(s => s));
			Assert.Equal(new[] { folder + "one.txt", folder + "sub/", folder + "sub/two.txt" }, deep.OrderBy(s => s));
		}

		[Fact]
		public void ListWithPropertiesKeepsFoundPropertiesOnly()
		{
			string folder = server.NewFolder();
			server.Put(folder + "one.txt", "abc");
			PropertyName missing = new PropertyName("missing", "urn:test");

			ResourceInfo[] list = new Resource().List(folder, new[] { DavProperty.GetContentLength, missing });

			ResourceInfo item = Assert.Single(list);
			Assert.Equal(folder + "one.txt", item.Address);
			Assert.Equal("3", item.Properties[DavProperty.GetContentLength].Value);
			Assert.Null(item.Properties[missing]);

#pragma warning disable 618
			string[,] table = new Resource().ListWithProperties(folder, new[] { DavProperty.GetContentLength });
#pragma warning restore 618
			Assert.Equal(1, table.GetLength(0));
			Assert.Equal(new[] { "one.txt", "3" }, new[] { table[0, 0], table[0, 1] });
		}

		[Fact]
		public void CopyAndMove()
		{
			string folder = server.NewFolder();
			server.Put(folder + "a.txt", "A");
			server.Put(folder + "b.txt", "B");
			Resource resource = new Resource();

			Assert.True(resource.Copy(folder + "a.txt", folder + "c.txt"));
			Assert.Throws<WebException>(() => resource.Copy(folder + "a.txt", folder + "b.txt"));
			Assert.True(resource.Copy(folder + "a.txt", folder + "b.txt", true));
			Assert.True(resource.Move(folder + "c.txt", folder + "d.txt"));

			Assert.Equal("A", server.Get(folder + "b.txt"));
			Assert.Equal("A", server.Get(folder + "d.txt"));
			Assert.False(resource.Exists(folder + "c.txt"));
		}

		[Fact]
		public void DeleteRemovesTheResource()
		{
			string folder = server.NewFolder();
			server.Put(folder + "a.txt", "A");
			Resource resource = new Resource(folder + "a.txt");

			Assert.True(resource.Exists());
			Assert.True(resource.Delete());
			Assert.False(resource.Exists());
			Assert.True(resource.Delete(folder));
			Assert.False(resource.Exists(folder));
		}

		[Fact]
		public void SetGetAndRemoveProperty()
		{
			string file = server.Put(server.NewFolder() + "p.txt", "p");
			Resource resource = new Resource(file);
			PropertyName color = new PropertyName("color", "urn:test");

			MultiStatus set = resource.SetProperty(file, "color", "urn:test", "blue & green");
			Assert.Contains("200", set.Response[0].PropStat[0].Status);
			Assert.Equal("blue &amp; green", resource.GetProperty(color).Value);
			Assert.Contains(resource.GetProperties(), p => p.Name == "color" && p.Namespace == "urn:test");
			Assert.Contains(resource.GetPropertyNames(), n => n.Name == "color" && n.Namespace == "urn:test");

			resource.RemoveProperty(file, color);
			Assert.DoesNotContain(resource.GetProperties(), p => p.Name == "color");
		}

		[Fact]
		public void ChangePropertySetsAndRemovesInOneRequest()
		{
			string file = server.Put(server.NewFolder() + "p.txt", "p");
			Resource resource = new Resource(file);
			resource.SetProperty(file, "old", "urn:test", "1");

			resource.ChangeProperty(new[] { new Property("new", "urn:other", "2") }, new[] { new PropertyName("old", "urn:test") });

			string[] xml = resource.GetPropertiesAsXml();
			Assert.Contains(xml, x => x.Contains("new") && x.Contains("urn:other") && x.Contains(">2<"));
			Assert.DoesNotContain(xml, x => x.Contains("old"));
		}

		[Fact]
		public void LockRefreshAndUnlock()
		{
			string file = server.Put(server.NewFolder() + "l.txt", "l");
			Resource resource = new Resource(file);

			ActiveLock granted = resource.Lock(file, Depth.Zero, 300);
			Assert.Equal(LockScope.Exclusive, granted.Scope);
			Assert.Equal(LockType.Write, granted.Type);
			Assert.InRange(granted.GetTimeoutAsSeconds(), 299, 300);
			Assert.StartsWith("opaquelocktoken:", granted.Token[0]);

			ActiveLock found = Assert.Single(resource.GetLock());
			Assert.Equal(granted.Token[0], found.Token[0]);
			Assert.Throws<WebException>(() => resource.Delete());

			Assert.True(resource.IsLocked());

			ActiveLock refreshed = resource.RefreshLock(600, granted.Token[0]);
			Assert.InRange(refreshed.GetTimeoutAsSeconds(), 599, 600);
			Assert.InRange(resource.RefreshLock(refreshed).GetTimeoutAsSeconds(), 598, 600);

			Assert.True(resource.Unlock(file, granted.Token[0]));
			Assert.Empty(resource.GetLock());
			Assert.False(resource.IsLocked());
			Assert.True(resource.Delete());
		}

		[Fact]
		public void UnlockByAddressReleasesEveryLock()
		{
			string file = server.Put(server.NewFolder() + "l.txt", "l");
			Resource resource = new Resource(file);
			resource.Lock(new ActiveLock(LockScope.Shared, Depth.Zero, 60, "me"));
			resource.Lock(new ActiveLock(LockScope.Shared, Depth.Zero, 60, "you"));
			Assert.Equal(2, resource.GetLock().Length);

			Assert.True(resource.Unlock());
			Assert.Empty(resource.GetLock());
		}

		[Fact]
		public void SupportedLocksAndCapabilities()
		{
			Resource resource = new Resource(server.BaseUrl);

			Assert.Contains("2", resource.GetSupportedDavLevel().SelectMany(s => s.Split(',')).Select(s => s.Trim()));
			Assert.Contains("PROPFIND", resource.GetAllowedMethods().SelectMany(s => s.Split(',')).Select(s => s.Trim()));
			Assert.NotNull(resource.Options()["DAV"]);
			LockEntry[] entries = resource.GetSupportedLock();
			Assert.Contains(entries, e => e.Scope == LockScope.Exclusive && e.Type == LockType.Write);
			Assert.Contains(entries, e => e.Scope == LockScope.Shared && e.Type == LockType.Write);
		}

		[Fact]
		public void MultiStatusKeepsEachResponseAndPropStat()
		{
			string folder = server.NewFolder();
			server.Put(folder + "f.txt", "12345");
			PropertyName missing = new PropertyName("missing", "urn:test");

			MultiStatus members = new Resource().GetProperties(folder, Depth.One);
			MultiStatus named = new Resource().GetProperties(folder + "f.txt", new[] { DavProperty.GetContentLength, missing }, Depth.Zero);

			Assert.Equal(2, members.Response.Length);
			Assert.Contains(members.Response, r => r.HRef.EndsWith("/f.txt"));
			Response file = Assert.Single(named.Response);
			PropStat ok = Assert.Single(file.PropStat, p => p.Status.Contains(" 200 "));
			PropStat notFound = Assert.Single(file.PropStat, p => p.Status.Contains(" 404 "));
			Assert.Equal("5", Assert.Single(ok.Prop.Property).Value);
			Assert.Equal("urn:test", Assert.Single(notFound.Prop.Property).Namespace);
		}
	}
}

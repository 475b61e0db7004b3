using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Independentsoft.Webdav;

namespace IndependentsoftWebdav.Tests
{
	/// <summary>
	/// Starts Debian's apache2 with mod_dav/mod_dav_fs from webdav-apache2.conf on 127.0.0.1 and a
	/// free port, with its own ServerRoot, PidFile and DocumentRoot in a temp dir; stops it by its
	/// own process id.
	/// </summary>
	public sealed class ApacheFixture : IDisposable
	{
		private readonly Process process;
		private readonly string root;
		private int folders;

		public string BaseUrl { get; }

		public ApacheFixture()
		{
			root = Path.Combine(Path.GetTempPath(), "webdav-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(root, "dav"));
			// apache2 started as root serves as nobody, which must be able to write here.
			Run("chmod", "777 \"" + root + "\" \"" + Path.Combine(root, "dav") + "\"");

			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();

			string conf = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "webdav-apache2.conf");
			ProcessStartInfo info = new ProcessStartInfo("/usr/sbin/apache2", "-f \"" + conf + "\" -DFOREGROUND") { UseShellExecute = false };
			info.EnvironmentVariables["WEBDAV_ROOT"] = root;
			info.EnvironmentVariables["WEBDAV_PORT"] = port.ToString();
			process = Process.Start(info);
			BaseUrl = "http://127.0.0.1:" + port + "/";

			for (int i = 0; i < 100; i++)
			{
				try
				{
					using (TcpClient client = new TcpClient("127.0.0.1", port))
					{
						return;
					}
				}
				catch (SocketException)
				{
					if (process.HasExited)
					{
						break;
					}

					Thread.Sleep(100);
				}
			}

			throw new InvalidOperationException("apache2 did not start; see " + Path.Combine(root, "error.log"));
		}

		/// <summary>
		/// A new empty collection for one test, made with a plain MKCOL.
		/// </summary>
		public string NewFolder()
		{
			string url = BaseUrl + "t" + Interlocked.Increment(ref folders) + "/";
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = "MKCOL";
			request.GetResponse().Close();
			return url;
		}

		/// <summary>
		/// Puts a small file with a plain PUT and returns its address.
		/// </summary>
		public string Put(string url, string text)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = "PUT";
			request.ContentLength = bytes.Length;
			using (Stream stream = request.GetRequestStream())
			{
				stream.Write(bytes, 0, bytes.Length);
			}
			request.GetResponse().Close();
			return url;
		}

		public string Get(string url)
		{
			using (WebResponse response = WebRequest.Create(url).GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
			{
				return reader.ReadToEnd();
			}
		}

		public void Dispose()
		{
			if (!process.HasExited)
			{
				Run("kill", "-TERM " + process.Id);

				if (!process.WaitForExit(10000))
				{
					process.Kill();
				}
			}

			try
			{
				Directory.Delete(root, true);
			}
			catch (IOException)
			{
			}
		}

		private static void Run(string file, string arguments)
		{
			using (Process p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }))
			{
				p.WaitForExit();
			}
		}
	}
}

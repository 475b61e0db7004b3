using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Independentsoft.Exchange;
using Xunit;

/// <summary>Starts the stand-in Exchange server (stubs/ExchangeServer) on a free port of 127.0.0.1 and stops it by its process id.</summary>
public sealed class ServerFixture : IDisposable
{
    private readonly Process process;

    public ServerFixture() : this("")
    {
    }

    /// <summary>With "user password", the stand-in answers 401 to requests without these Basic credentials.</summary>
    internal ServerFixture(string credentials)
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExchangeServer.exe");
        bool mono = Type.GetType("Mono.Runtime") != null;
        ProcessStartInfo start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + Port + " " + credentials) { UseShellExecute = false, RedirectStandardOutput = true };
        process = Process.Start(start);
        process.StandardOutput.ReadLine();

        for (int i = 0; i < 100; i++)
        {
            try
            {
                using (new TcpClient("127.0.0.1", Port)) { return; }
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
    }

    public int Port { get; private set; }

    public Service NewService()
    {
        return new Service("http://127.0.0.1:" + Port + "/EWS/Exchange.asmx");
    }

    /// <summary>The last request the stand-in received, as the client sent it.</summary>
    public string LastRequest()
    {
        using (WebClient client = new WebClient())
        {
            return client.DownloadString("http://127.0.0.1:" + Port + "/");
        }
    }

    public void Dispose()
    {
        try { Process.GetProcessById(process.Id).Kill(); } catch (ArgumentException) { }
    }
}

[CollectionDefinition("exchange")]
public sealed class ServerCollection : ICollectionFixture<ServerFixture>
{
}

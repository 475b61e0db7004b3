using System;
using System.Net;
using System.Net.Sockets;
using ExchangeWebdavServer;
using Independentsoft.Webdav.Exchange;
using Xunit;

/// <summary>Starts the Exchange WebDAV stand-in in this process on a free port of 127.0.0.1.</summary>
public sealed class ServerFixture : IDisposable
{
    public ServerFixture()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        Server = new StubExchangeServer(port);
        Server.Start();
    }

    public StubExchangeServer Server { get; private set; }

    public Resource NewResource()
    {
        return new Resource(new WebdavSession(Server.MailboxUrl, new NetworkCredential("user", "password")));
    }

    public void Dispose()
    {
        Server.Dispose();
    }
}

[CollectionDefinition("server")]
public sealed class ServerCollection : ICollectionFixture<ServerFixture>
{
}

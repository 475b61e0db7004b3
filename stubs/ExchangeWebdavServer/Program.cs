// Stand-in for an Exchange WebDAV server (the real one cannot be had): starts StubExchangeServer on
// 127.0.0.1. The port comes from --port N or the EXCHANGE_WEBDAV_PORT environment variable.
using System;
using System.Threading;

namespace ExchangeWebdavServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string port = Environment.GetEnvironmentVariable("EXCHANGE_WEBDAV_PORT");

            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port")
                {
                    port = args[i + 1];
                }
            }

            if (port == null)
            {
                Console.Error.WriteLine("usage: ExchangeWebdavServer.exe --port N (or set EXCHANGE_WEBDAV_PORT)");
                return 2;
            }

            using (StubExchangeServer server = new StubExchangeServer(int.Parse(port)))
            {
                server.Start();
                Console.WriteLine("Exchange WebDAV stand-in listening on " + server.BaseUrl + " (mailbox " + server.MailboxUrl + ")");
                Thread.Sleep(Timeout.Infinite);
            }

            return 0;
        }
    }
}

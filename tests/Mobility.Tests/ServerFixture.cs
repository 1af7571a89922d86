using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;

namespace Mobility.Tests
{
    // The warehouse server replacement (stubs/WmsServer) with its seed data, in-process on a free port.
    // Its certificate comes from stubs/WmsServer/make-cert.sh, which the README and .ci/run run first.
    public sealed class ServerFixture : IDisposable
    {
        readonly WebApplication server;

        public ServerFixture()
        {
            var root = AppContext.BaseDirectory;
            // Walks up from the test output folder to the folder holding Mobility.sln. If no
            // ancestor holds it, GetDirectoryName reaches null and Path.Combine throws.
            while (!File.Exists(Path.Combine(root, "Mobility.sln")))
                root = Path.GetDirectoryName(root);
            // Port 0 lets the OS pick a free port. The listener is stopped so the server can bind
            // that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = WmsServer.Program.Build(new[] { "--urls", "https://127.0.0.1:" + Port, "--contentRoot", Path.Combine(root, "stubs", "WmsServer") });
            // Blocks until the server listens, so no test connects before it is ready.
            server.StartAsync().Wait();
        }

        public int Port { get; }

        // The server's data, as its answers compute it.
        public WmsServer.WmsState State => (WmsServer.WmsState) server.Services.GetService(typeof (WmsServer.WmsState));

        public void Dispose() => server.StopAsync().Wait();
    }
}

/*
 * Exercises the connection lifecycle of a manikin against a simulator on the local machine. It
 * covers which host strings Connect accepts, what a live connection reports, and how Disconnect
 * and RemoveClient end it. It also covers how Report calls come back through ExceptionReceived,
 * and how discovery and the connection-lost callback react when Simulator.Stop ends the simulator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LordaLor;
using StandIn;
using Xunit;

namespace Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void ConnectsToTheSimulatorOnThisMachineOnly()
        {
            IManikin manikin = Tools.CreateManikin();
            // An empty host, an unresolvable host and a URL-style string all give false instead of
            // throwing; a bare host name connects.
            Assert.False(manikin.Connect("", null));
            Assert.False(manikin.Connect("no-such-host.invalid", null));
            Assert.False(manikin.Connect("tcp://localhost", null));
            Assert.True(manikin.Connect("localhost", null));
            Assert.True(manikin.IsConnected && manikin.CheckConnection());
            Assert.True(System.Net.IPAddress.IsLoopback(manikin.GetServerAddress()));
            // A manikin client is listed with the APPLICATION_READONLY suffix, whereas the
            // baseboard in DeviceTests shows APPLICATION_CONTROL.
            Assert.Contains(manikin.GetClientList(), client => client.EndsWith(":APPLICATION_READONLY"));
            Assert.NotNull(manikin.GetServerTime());
            Assert.Equal("10.0.0.0", manikin.GetVersion());
            manikin.ProcessDataFromServer();

            manikin.Disconnect();
            // After Disconnect both checks are false and the server address is null, yet the same
            // object can connect again.
            Assert.False(manikin.IsConnected || manikin.CheckConnection());
            Assert.Null(manikin.GetServerAddress());
            Assert.True(manikin.Connect("localhost", null));
            manikin.RemoveClient();
            // RemoveClient leaves CheckConnection false.
            Assert.False(manikin.CheckConnection());
        }

        [Fact]
        public void ReportsComeBackThroughExceptionReceived()
        {
            IManikin manikin = Connected.Manikin();
            List<ExceptionData> received = new List<ExceptionData>();
            manikin.ExceptionReceived += received.Add;
            manikin.ReportError("x");
            manikin.ReportTrace("t");
            manikin.ReportException(new InvalidOperationException("boom"), null);
            // There is no wait, so reports arrive synchronously and in call order; the exception's
            // Message becomes the message.
            Assert.Equal(new[] { "x", "t", "boom" }, received.Select(r => r.Message).ToArray());
            // Each Report method has a fixed type and priority: error gives ClientWarning/Error,
            // trace gives DebugMessage/Trace, and exception gives Exception/Exception.
            Assert.Equal(new[] { ExceptionDataType.ClientWarning, ExceptionDataType.DebugMessage, ExceptionDataType.Exception }, received.Select(r => r.Type).ToArray());
            Assert.Equal(new[] { ExceptionDataPriorityType.Error, ExceptionDataPriorityType.Trace, ExceptionDataPriorityType.Exception }, received.Select(r => r.Priority).ToArray());
        }

        [Fact]
        public void DiscoveryListsTheSimulatorUntilItStops()
        {
            List<bool> lost = new List<bool>();
            IManikin manikin = Tools.CreateManikin();
            // Connects by the machine's own host name and passes lost.Add as the lost-connection
            // callback, which is checked after Simulator.Stop.
            Assert.True(manikin.Connect(System.Net.Dns.GetHostName(), lost.Add));
            List<KeyValuePair<DiscoveryEvent, string>> notified = new List<KeyValuePair<DiscoveryEvent, string>>();
            manikin.DiscoveryNotification += (e, name) => notified.Add(new KeyValuePair<DiscoveryEvent, string>(e, name));
            // Discovery starts after the handler is attached, so the Removed notification is
            // captured.
            Assert.True(manikin.StartDiscovery());

            ManikinInfo info = manikin.GetDiscoveryList().Single();
            // ComputerName is the host name up to its first dot, so "pc.lan" gives "pc".
            Assert.Equal(System.Net.Dns.GetHostName().Split('.')[0], info.ComputerName);
            Assert.Equal("10.0.0.0", info.Version);
            Assert.NotEmpty(info.AddressList);

            Simulator.Stop();
            // Stop yields exactly one Removed notification, carrying the discovered Id, before it
            // returns.
            Assert.Equal(new[] { new KeyValuePair<DiscoveryEvent, string>(DiscoveryEvent.Removed, info.Id) }, notified.ToArray());
            // The lost callback fires once, with true.
            Assert.Equal(new[] { true }, lost.ToArray());
            Assert.Empty(manikin.GetDiscoveryList());
            Assert.False(manikin.CheckConnection());
            manikin.StopDiscovery();
            Assert.Empty(manikin.GetDiscoveryList());
        }
    }
}

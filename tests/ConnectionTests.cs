using System;
using System.Linq;
using LordaLor;
using Xunit;

namespace Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void ConnectsToTheSimulatorOnThisMachineOnly()
        {
            IManikin manikin = Tools.CreateManikin();
            Assert.False(manikin.Connect("", null));
            Assert.False(manikin.Connect("no-such-host.invalid", null));
            Assert.True(manikin.Connect("localhost", null));
            Assert.True(manikin.IsConnected && manikin.CheckConnection());
            Assert.True(System.Net.IPAddress.IsLoopback(manikin.GetServerAddress()));
            Assert.Contains(manikin.GetClientList(), client => client.EndsWith(":APPLICATION_READONLY"));
        }
    }
}

/*
 * Covers device-side calls: trend files played from disk with pause, resume, restart and stop,
 * handlers started by path, raw baseboard packets and state flags, and window requests. Trend
 * timing relies on real elapsed time through Thread.Sleep. The trend assertions therefore check
 * lower bounds and the direction of change, not exact values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using LordaLor;
using LordaLor.Baseboard;
using Xunit;

namespace Tests
{
    public class DeviceTests
    {
        [Fact]
        public void TrendsPlayPauseRestartAndStop()
        {
            IManikin manikin = Connected.Manikin();
            string path = Path.Combine(Path.GetTempPath(), "SimulatorApiTests", "rise.trend");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Each line holds a time, a parameter name and a value, separated by semicolons; the
            // last time, 60000, becomes the trend length.
            File.WriteAllLines(path, new[] { "0;HeartRate;80", "60000;HeartRate;120" });
            // A missing file gives -1 instead of throwing, so a valid id is any value above -1.
            Assert.Equal(-1, manikin.AddTrend(path + ".missing"));
            int id = manikin.AddTrend(path);
            Assert.True(id > -1);
            Assert.Equal(60000, manikin.GetTrendLength(id));
            // Adding a trend does not start it.
            Assert.False(manikin.IsTrendRunning(id));

            manikin.StartTrend(id);
            Thread.Sleep(50);
            Assert.True(manikin.IsTrendRunning(id));
            // Running trends are listed by id with the bare file name, without its directory.
            Assert.Contains(manikin.GetRunningTrends(), t => t.Key == id && t.Value == "rise.trend");
            manikin.PauseAllTrends();
            // After 50 ms of play the played length is at least 50.
            int paused = manikin.GetTrendPlayedLength(id);
            Assert.True(paused >= 50);
            Thread.Sleep(50);
            // While paused the played length stays frozen, even across another sleep.
            Assert.Equal(paused, manikin.GetTrendPlayedLength(id));
            manikin.ResumeTrend(id);
            Thread.Sleep(20);
            // Resuming makes the played length grow again.
            Assert.True(manikin.GetTrendPlayedLength(id) > paused);
            manikin.RestartTrend(id);
            // Restart puts the played length back below its paused value.
            Assert.True(manikin.GetTrendPlayedLength(id) < paused);
            manikin.PauseTrend(id);
            manikin.ResumeAllTrends();
            manikin.StopTrend(id);
            // Stopping ends the trend whatever PauseTrend and ResumeAllTrends did before it.
            Assert.False(manikin.IsTrendRunning(id));
            Assert.DoesNotContain(manikin.GetRunningTrends(), t => t.Key == id);
        }

        [Fact]
        public void HandlersStartAndStop()
        {
            IManikin manikin = Connected.Manikin();
            manikin.StartHandler("Monitor\\Alarms");
            // Single also asserts that exactly one handler runs under this name; its key is the id
            // that StopHandler takes.
            KeyValuePair<int, string> handler = manikin.GetRunningHandlers().Single(h => h.Value == "Monitor\\Alarms");
            manikin.StopHandler(handler.Key);
            Assert.DoesNotContain(manikin.GetRunningHandlers(), h => h.Key == handler.Key);
        }

        [Fact]
        public void BaseboardPacketsAndState()
        {
            // The baseboard connects without Initialize, unlike Connected.Manikin.
            IBaseboard baseboard = Tools.CreateBaseboard();
            Assert.True(baseboard.Connect("localhost", null));
            Assert.Contains(baseboard.GetClientList(), client => client.EndsWith(":APPLICATION_CONTROL"));
            baseboard.BaseboardSetReadTimeout(40);
            baseboard.BaseboardWrite(1, 2, new byte[] { 3 });
            baseboard.BaseboardSimulatePackage(7, 8, new byte[] { 9, 10 });
            // Only the simulated packet comes back, not the one written with BaseboardWrite.
            BaseboardPacket packet = baseboard.BaseboardRead().Single();
            Assert.Equal(new byte[] { 7, 8, 9, 10 }, new[] { packet.ClassId, packet.MsgId }.Concat(packet.Data).ToArray());
            // A second read is empty, so a packet is delivered once.
            Assert.Empty(baseboard.BaseboardRead());

            baseboard.BaseboardSetState(BaseboardState.EnableTestClient | BaseboardState.LetOthersSend, true);
            baseboard.BaseboardSetState(BaseboardState.EnableTestClient, false);
            // True sets the given flags and false clears only the flags given: setting both and
            // clearing EnableTestClient leaves LetOthersSend.
            Assert.Equal(BaseboardState.LetOthersSend, baseboard.BaseboardGetState());
        }

        [Fact]
        public void WindowRequestsReachTheSimulator()
        {
            IManikin manikin = Connected.Manikin();
            manikin.ModifyWindowProperties("*", "*", SetWindowPropertyEnum.TRUE, SetWindowPropertyEnum.FALSE, SetWindowPropertyEnum.TOGGLE, SetWindowPropertyEnum.FORCETRUE, SetWindowPropertyEnum.IGNORE);
            manikin.ModifyWindowLayout("*", "layout.xml");
            // The only check is that the connection survives both requests; window state is not
            // read back.
            Assert.True(manikin.CheckConnection());
        }
    }
}

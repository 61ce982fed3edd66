// Stand-in simulator: its trends, handlers, baseboard and client windows, kept as the simulator's state.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using NetRpcLib;

namespace StandIn
{
    public sealed partial class Simulator
    {
        class Trend
        {
            public string Name;
            public int Length;
            public bool Running;
            public readonly Stopwatch Played = new Stopwatch();
        }

        readonly Dictionary<int, Trend> trends = new Dictionary<int, Trend>();
        readonly Dictionary<int, string> handlers = new Dictionary<int, string>();
        readonly Queue<NetDataLib.BaseboardPacket> fromBaseboard = new Queue<NetDataLib.BaseboardPacket>();
        readonly List<NetDataLib.BaseboardPacket> toBaseboard = new List<NetDataLib.BaseboardPacket>();
        readonly Dictionary<string, Dictionary<string, bool[]>> windows = new Dictionary<string, Dictionary<string, bool[]>>();
        readonly Dictionary<string, string> windowLayouts = new Dictionary<string, string>();
        uint baseboardState;
        int baseboardReadTimeout;
        int nextId = 1;

        /// <summary>The length of a trend file in ms: the largest time that starts one of its lines; a folder's longest file.</summary>
        static int trendLength(string path)
        {
            if (Directory.Exists(path))
            {
                return Directory.GetFiles(path).Select(trendLength).DefaultIfEmpty(0).Max();
            }
            int length = 0;
            foreach (string line in File.ReadAllLines(path))
            {
                int time;
                if (int.TryParse(line.Split(';', ' ', '\t')[0], out time))
                {
                    length = Math.Max(length, time);
                }
            }
            return length;
        }

        internal int AddTrend(string uploadedPath)
        {
            lock (sync)
            {
                trends[nextId] = new Trend { Name = Path.GetFileName(uploadedPath), Length = trendLength(uploadedPath) };
                return nextId++;
            }
        }

        void withTrend(int id, Action<Trend> action)
        {
            lock (sync)
            {
                Trend trend;
                if (trends.TryGetValue(id, out trend))
                {
                    action(trend);
                }
            }
        }

        internal void StartTrend(int id)
        {
            withTrend(id, t => { t.Running = true; t.Played.Start(); });
        }

        internal void StopTrend(int id)
        {
            lock (sync)
            {
                trends.Remove(id);
            }
        }

        internal void PauseTrend(int id)
        {
            withTrend(id, t => t.Played.Stop());
        }

        internal void ResumeTrend(int id)
        {
            withTrend(id, t => { if (t.Running) t.Played.Start(); });
        }

        internal void RestartTrend(int id)
        {
            withTrend(id, t => { t.Running = true; t.Played.Restart(); });
        }

        internal void PauseAllTrends()
        {
            foreach (int id in trendIds()) PauseTrend(id);
        }

        internal void ResumeAllTrends()
        {
            foreach (int id in trendIds()) ResumeTrend(id);
        }

        int[] trendIds()
        {
            lock (sync)
            {
                return trends.Keys.ToArray();
            }
        }

        internal int TrendLength(int id)
        {
            int length = 0;
            withTrend(id, t => length = t.Length);
            return length;
        }

        internal int TrendPlayedLength(int id)
        {
            int played = 0;
            withTrend(id, t => played = (int)Math.Min(t.Played.ElapsedMilliseconds, t.Length));
            return played;
        }

        internal bool IsTrendRunning(int id)
        {
            bool running = false;
            withTrend(id, t => running = t.Running);
            return running;
        }

        internal NamedId[] RunningTrends()
        {
            lock (sync)
            {
                return trends.Where(t => t.Value.Running).Select(t => new NamedId { id = t.Key, displayName = t.Value.Name }).ToArray();
            }
        }

        internal void StartHandler(string name)
        {
            lock (sync)
            {
                handlers[nextId++] = name;
            }
        }

        internal void StopHandler(int id)
        {
            lock (sync)
            {
                handlers.Remove(id);
            }
        }

        internal NamedId[] RunningHandlers()
        {
            lock (sync)
            {
                return handlers.Select(h => new NamedId { id = h.Key, displayName = h.Value }).ToArray();
            }
        }

        /// <summary>A packet written to the baseboard goes to the simulator's own software, which keeps it.</summary>
        internal void BaseboardWrite(byte classId, byte msgId, byte[] data)
        {
            lock (sync)
            {
                toBaseboard.Add(new NetDataLib.BaseboardPacket { ClassId = classId, MsgId = msgId, Data = data });
            }
        }

        /// <summary>A packet as if the baseboard had sent it: it waits for the next read.</summary>
        internal void BaseboardSimulatePackage(byte classId, byte msgId, byte[] data)
        {
            lock (sync)
            {
                fromBaseboard.Enqueue(new NetDataLib.BaseboardPacket { ClassId = classId, MsgId = msgId, Data = data });
            }
        }

        internal NetDataLib.BaseboardPacket[] BaseboardRead()
        {
            lock (sync)
            {
                NetDataLib.BaseboardPacket[] waiting = fromBaseboard.ToArray();
                fromBaseboard.Clear();
                return waiting;
            }
        }

        internal void BaseboardSetState(uint state, bool enable)
        {
            lock (sync)
            {
                baseboardState = enable ? baseboardState | state : baseboardState & ~state;
            }
        }

        internal uint BaseboardGetState()
        {
            return baseboardState;
        }

        internal void BaseboardSetReadTimeout(int timeout)
        {
            baseboardReadTimeout = timeout;
        }

        static bool apply(bool old, NetRpcLib.Wcf.SetWindowPropertyEnum change)
        {
            switch (change)
            {
                case NetRpcLib.Wcf.SetWindowPropertyEnum.TRUE:
                case NetRpcLib.Wcf.SetWindowPropertyEnum.FORCETRUE:
                    return true;
                case NetRpcLib.Wcf.SetWindowPropertyEnum.FALSE:
                case NetRpcLib.Wcf.SetWindowPropertyEnum.FORCEFALSE:
                    return false;
                case NetRpcLib.Wcf.SetWindowPropertyEnum.TOGGLE:
                    return !old;
                default:
                    return old;
            }
        }

        /// <summary>Keeps the visible, floating, active, enabled and selected state asked for each client and window.</summary>
        internal void ModifyWindowProperties(string clientId, string windowId, params NetRpcLib.Wcf.SetWindowPropertyEnum[] changes)
        {
            lock (sync)
            {
                Dictionary<string, bool[]> clientWindows;
                if (!windows.TryGetValue(clientId, out clientWindows))
                {
                    windows[clientId] = clientWindows = new Dictionary<string, bool[]>();
                }
                bool[] state;
                if (!clientWindows.TryGetValue(windowId, out state))
                {
                    clientWindows[windowId] = state = new bool[changes.Length];
                }
                for (int i = 0; i < changes.Length; i++)
                {
                    state[i] = apply(state[i], changes[i]);
                }
            }
        }

        internal void ModifyWindowLayout(string clientId, string layoutPath)
        {
            lock (sync)
            {
                windowLayouts[clientId] = layoutPath;
            }
        }
    }
}

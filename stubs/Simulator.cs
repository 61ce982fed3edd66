// Stand-in for the simulator (the host program the Simulator API drives), running in-process "on this machine".
// It plays its part from its data file (simulator.txt) and the calls it gets; see README.
// Stop() is the one control it offers beyond the members the client libraries call; the next client that
// looks for a simulator starts a fresh one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using MDNSServices;
using NetParamLibCS;
using NetRpcLib;

namespace StandIn
{
    internal class SimParameter
    {
        public Simulator Owner;
        public string Name;
        public bool IsModel;
        public VariantType VariantType;
        public double Min;
        public double Max;
        public List<EnumData> Items = new List<EnumData>();
        public object Value;
        public int TriggerCount;
        public string Description;
        public readonly List<Parameter> Mirrors = new List<Parameter>();
    }

    public sealed partial class Simulator
    {
        /// <summary>The discovery type under which the simulator announces itself.</summary>
        internal const string ServiceType = "_saps._tcp.Manikin";

        static readonly object sync = new object();
        static Simulator current;

        readonly Dictionary<string, SimParameter> parameters = new Dictionary<string, SimParameter>();
        readonly Dictionary<string, HashSet<string>> mirroredByClient = new Dictionary<string, HashSet<string>>();
        readonly Dictionary<string, NetDataLib.ClientType> clients = new Dictionary<string, NetDataLib.ClientType>();
        readonly List<NetDataLib.ProcessExceptionDelegate> exceptionHandlers = new List<NetDataLib.ProcessExceptionDelegate>();
        readonly MDNSServiceItem advertisement;
        bool running = true;

        Simulator()
        {
            HostName = Dns.GetHostName().Split('.')[0];
            Directory.CreateDirectory(Root);
            using (StreamReader reader = new StreamReader(typeof(Simulator).Assembly.GetManifestResourceStream("simulator.txt")))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length > 0 && !line.StartsWith("#"))
                    {
                        load(line.Split('|'));
                    }
                }
            }
            advertisement = new MDNSServiceItem
            {
                ServiceType = ServiceType,
                FullName = HostName + "." + ServiceType + ".local",
                HostNameWithoutDomain = HostName,
                Addresses = MDNSServiceItem.LocalAddresses()
            };
            advertisement.TxtDictionary["sessionmaster"] = "";
            advertisement.TxtDictionary["sessionserver"] = HostName;
            advertisement.TxtDictionary["physicalcheck"] = "passed";
            advertisement.TxtDictionary["version"] = typeof(Simulator).Assembly.GetName().Version.ToString();
        }

        /// <summary>The simulator running on this machine, started when first looked for.</summary>
        internal static Simulator Current
        {
            get
            {
                Simulator started = null;
                lock (sync)
                {
                    if (current == null)
                    {
                        current = started = new Simulator();
                    }
                }
                if (started != null)
                {
                    MDNSServiceFactory.Advertise(started.advertisement);
                }
                return current;
            }
        }

        /// <summary>Stops the simulator: its clients lose their connection and discovery no longer lists it.</summary>
        public static void Stop()
        {
            Simulator stopped;
            lock (sync)
            {
                stopped = current;
                current = null;
            }
            if (stopped == null)
            {
                return;
            }
            stopped.running = false;
            MDNSServiceFactory.Withdraw(stopped.advertisement);
            Stopped?.Invoke(stopped);
        }

        /// <summary>Raised when a simulator stops, for the client library to drop its connection.</summary>
        internal static event Action<Simulator> Stopped;

        internal bool IsRunning
        {
            get { return running; }
        }

        internal string HostName { get; private set; }

        /// <summary>The simulator's file system: a folder of this machine (environment variable STANDIN_SIMULATOR_FILES, default under the temp folder).</summary>
        internal static string Root
        {
            get
            {
                return Environment.GetEnvironmentVariable("STANDIN_SIMULATOR_FILES")
                    ?? Path.Combine(Path.GetTempPath(), "StandInSimulator");
            }
        }

        internal static string Local(string remotePath)
        {
            string relative = remotePath.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            return Path.Combine(Root, relative.TrimStart(Path.DirectorySeparatorChar));
        }

        void load(string[] f)
        {
            if (f[0] == "udv")
            {
                variables.Add(new Variable { Name = f[1], Type = (VariableType)Enum.Parse(typeof(VariableType), f[2]), Running = f[5] == "running", Value = f[6] });
                return;
            }
            SimParameter p = new SimParameter
            {
                Owner = this,
                Name = f[1],
                IsModel = f[0] == "model",
                VariantType = (VariantType)Enum.Parse(typeof(VariantType), "VT_TYPE_" + f[2]),
                Min = f[3].Length > 0 ? double.Parse(f[3], CultureInfo.InvariantCulture) : 0,
                Max = f[4].Length > 0 ? double.Parse(f[4], CultureInfo.InvariantCulture) : 0,
                Description = f[7].Length > 0 ? f[7] : null
            };
            foreach (string item in f[5].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] nameValue = item.Split('=');
                p.Items.Add(new EnumData { mEnumName = nameValue[0], mEnumValue = int.Parse(nameValue[1]) });
            }
            p.Value = parse(p, f[6]);
            parameters.Add(p.Name, p);
        }

        static object parse(SimParameter p, string text)
        {
            switch (p.VariantType)
            {
                case VariantType.VT_TYPE_FLOAT:
                    return double.Parse(text, CultureInfo.InvariantCulture);
                case VariantType.VT_TYPE_INT:
                case VariantType.VT_TYPE_ENUM:
                    return int.Parse(text, CultureInfo.InvariantCulture);
                case VariantType.VT_TYPE_BOOL:
                case VariantType.VT_TYPE_EVENT_VALUE:
                    return text.Length > 0 && bool.Parse(text);
                case VariantType.VT_TYPE_TABLE_TIME:
                    return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(pair => pair.Split('='))
                        .Select(pair => new KeyValuePair<int, int>(int.Parse(pair[0]), int.Parse(pair[1])))
                        .ToList();
                default:
                    return text;
            }
        }

        internal Parameter CreateMirror(string clientName, string name, ParameterType type)
        {
            lock (sync)
            {
                SimParameter p;
                if (!parameters.TryGetValue(name, out p) || p.IsModel != (type == ParameterType.VARIABLE))
                {
                    return null;
                }
                Parameter mirror = mirrorOf(p);
                p.Mirrors.Add(mirror);
                HashSet<string> names;
                if (!mirroredByClient.TryGetValue(clientName, out names))
                {
                    mirroredByClient[clientName] = names = new HashSet<string>();
                }
                names.Add(name);
                return mirror;
            }
        }

        static Parameter mirrorOf(SimParameter p)
        {
            switch (p.VariantType)
            {
                case VariantType.VT_TYPE_FLOAT:
                    return p.IsModel ? (Parameter)new ParameterVariableDouble(p) : new ParameterDocValue<double>(p);
                case VariantType.VT_TYPE_INT:
                    return p.IsModel ? (Parameter)new ParameterVariableInteger(p) : new ParameterDocValue<int>(p);
                case VariantType.VT_TYPE_STRING:
                    return p.IsModel ? (Parameter)new ParameterVariableString(p) : new ParameterDocValue<string>(p);
                case VariantType.VT_TYPE_ENUM:
                    return new ParameterVariableEnum(p);
                case VariantType.VT_TYPE_BOOL:
                    return new ParameterDocValue<bool>(p);
                case VariantType.VT_TYPE_EVENT_VALUE:
                    return new ParameterDocEventBool(p);
                case VariantType.VT_TYPE_TABLE_TIME:
                    return new ParameterDocTimeList<int>(p);
                default:
                    return new ParameterDocEvent(p);
            }
        }

        internal string[] ParameterListEntries(string clientName)
        {
            lock (sync)
            {
                HashSet<string> names;
                return mirroredByClient.TryGetValue(clientName, out names) ? names.ToArray() : new string[0];
            }
        }

        /// <summary>Stores a value and notifies every mirror of that parameter.</summary>
        internal void Write(SimParameter p, object value)
        {
            Parameter[] mirrors;
            lock (sync)
            {
                p.Value = value is string || value is List<KeyValuePair<int, int>> ? value : Convert.ChangeType(value, p.Value.GetType(), CultureInfo.InvariantCulture);
                mirrors = p.Mirrors.ToArray();
            }
            foreach (Parameter mirror in mirrors)
            {
                mirror.Notify(false);
            }
        }

        internal void Write(string name, object value)
        {
            Write(parameters[name], value);
        }

        /// <summary>Triggers an event parameter: every mirror's event listeners hear it, then the simulator reacts.</summary>
        internal void Trigger(SimParameter p)
        {
            Parameter[] mirrors;
            lock (sync)
            {
                p.TriggerCount++;
                mirrors = p.Mirrors.ToArray();
            }
            foreach (Parameter mirror in mirrors)
            {
                mirror.Notify(true);
            }
            onTriggered(p.Name);
        }

        internal object Read(string name)
        {
            lock (sync)
            {
                return parameters[name].Value;
            }
        }

        internal void Connect(string clientId, NetDataLib.ClientType type)
        {
            lock (sync)
            {
                clients[clientId] = type;
            }
        }

        internal void Disconnect(string clientId)
        {
            lock (sync)
            {
                clients.Remove(clientId);
            }
        }

        internal NetDataLib.ClientInfo[] Clients()
        {
            lock (sync)
            {
                return clients.Select(c => new NetDataLib.ClientInfo { ClientId = c.Key, ClientType = c.Value }).ToArray();
            }
        }

        internal void AddExceptionHandler(NetDataLib.ProcessExceptionDelegate handler)
        {
            lock (sync)
            {
                if (!exceptionHandlers.Contains(handler))
                {
                    exceptionHandlers.Add(handler);
                }
            }
        }

        /// <summary>Relays a reported exception, warning or trace to every registered exception handler.</summary>
        internal void Relay(NetCommonLib.ExceptionData data)
        {
            NetDataLib.ProcessExceptionDelegate[] handlers;
            lock (sync)
            {
                handlers = exceptionHandlers.ToArray();
            }
            foreach (NetDataLib.ProcessExceptionDelegate handler in handlers)
            {
                handler(data);
            }
        }

        internal string Time()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}

// Stand-in for the maker's NetClientLib: the client's connection to the simulator and the calls it forwards.
// It reaches the stand-in simulator when the server name resolves to an address of this machine; see README.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using NetDataLib;
using NetFileLib.Wcf.Client;
using NetRpcLib;
using StandIn;

namespace NetClientLib
{
    public class NetClientManager
    {
        static readonly NetClientManager instance = new NetClientManager();
        readonly List<Action> bufferedCallbacks = new List<Action>();
        Simulator server;
        string serverAddress;
        Action onReconnect;
        Action<bool, bool> onShutDown;

        NetClientManager()
        {
            Simulator.Stopped += stopped =>
            {
                if (stopped != server)
                {
                    return;
                }
                server = null;
                onShutDown?.Invoke(true, false);
            };
        }

        public static NetClientManager sGet()
        {
            return instance;
        }

        /// <summary>The simulator this client is connected to, or null.</summary>
        internal Simulator Server
        {
            get { return server; }
        }

        static bool isThisMachine(IPAddress address)
        {
            return IPAddress.IsLoopback(address) || NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(nic => nic.GetIPProperties().UnicastAddresses)
                .Any(unicast => unicast.Address.Equals(address));
        }

        /// <summary>Connects to the simulator the specifier's host names; false when that host is not this machine.</summary>
        public bool startClientOrThrow(string serverSpecifier, object credentials, ClientType clientType, FormatterType formatter, bool compress, bool encrypt, int retries, string applicationName)
        {
            IPAddress address;
            try
            {
                address = Dns.GetHostAddresses(new Uri(serverSpecifier).Host).FirstOrDefault(isThisMachine);
            }
            catch (Exception)
            {
                address = null;
            }
            if (address == null)
            {
                return false;
            }
            if (server != null && server != Simulator.Current)
            {
                onReconnect?.Invoke();
            }
            server = Simulator.Current;
            serverAddress = address.ToString();
            server.Connect(ClientInfo.GetOwnId(), clientType);
            return true;
        }

        public void SetOnReconnectCallback(Action callback)
        {
            onReconnect = callback;
        }

        public void SetOnShutDownCallback(Action<bool, bool> callback)
        {
            onShutDown = callback;
        }

        public bool isServerConnectionOk()
        {
            return server != null && server.IsRunning;
        }

        public string getServerAddress()
        {
            return server == null ? null : serverAddress;
        }

        public string GetServerTime()
        {
            return server == null ? null : server.Time();
        }

        public ClientInfo[] getRegisteredClientInfos()
        {
            return server == null ? null : server.Clients();
        }

        public void removeClient(string clientId)
        {
            if (server == null)
            {
                return;
            }
            server.Disconnect(clientId);
            if (clientId == ClientInfo.GetOwnId())
            {
                server = null;
            }
        }

        public void terminateClient()
        {
            removeClient(ClientInfo.GetOwnId());
        }

        /// <summary>Delivers the completion callbacks buffered since the last call.</summary>
        public void processBufferedData(object sender, EventArgs e)
        {
            Action[] callbacks;
            lock (bufferedCallbacks)
            {
                callbacks = bufferedCallbacks.ToArray();
                bufferedCallbacks.Clear();
            }
            foreach (Action callback in callbacks)
            {
                callback();
            }
        }

        public string[] getParameterListEntries(string clientName)
        {
            return Simulator.Current.ParameterListEntries(clientName);
        }

        static bool copy(string from, string to)
        {
            if (!File.Exists(from))
            {
                return false;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(to)));
            try
            {
                File.Copy(from, to, true);
            }
            catch (IOException) // e.g. the file is held open by another program: the transfer fails
            {
                return false;
            }
            return true;
        }

        public bool uploadFileAndWait(string localFileName, string remoteFileName)
        {
            return server != null && copy(localFileName, Simulator.Local(remoteFileName));
        }

        public bool downloadFileAndWait(string remoteFileName, string localFileName)
        {
            return server != null && copy(Simulator.Local(remoteFileName), localFileName);
        }

        public void uploadFile(string localFileName, string remoteFileName, FileTransferClient.FileTransferCompleteDelegate transferComplete, object data)
        {
            bool success = uploadFileAndWait(localFileName, remoteFileName);
            lock (bufferedCallbacks) bufferedCallbacks.Add(() => transferComplete(remoteFileName, data, success));
        }

        public void downloadFile(string remoteFileName, string localFileName, FileTransferClient.FileTransferCompleteDelegate transferComplete, object data)
        {
            bool success = downloadFileAndWait(remoteFileName, localFileName);
            lock (bufferedCallbacks) bufferedCallbacks.Add(() => transferComplete(localFileName, data, success));
        }

        public string[] getFilesInDirectory(string path, bool recursive, string filter)
        {
            string folder = Simulator.Local(path);
            if (server == null || !Directory.Exists(folder))
            {
                return new string[0];
            }
            return Directory.GetFileSystemEntries(folder, string.IsNullOrEmpty(filter) ? "*" : filter, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                .Select(entry => entry.Substring(Simulator.Root.Length).TrimStart(Path.DirectorySeparatorChar))
                .ToArray();
        }

        public void prepareForNewSession()
        {
            server?.PrepareForNewSession();
        }

        public int startScenario(string scenarioName, string user, string profileName, string computerName)
        {
            return server == null ? 2 : server.StartScenario(scenarioName, user, profileName, computerName);
        }

        public int easyGetInt(string id, string defaultValue)
        {
            string value = easyGetGString(id, defaultValue);
            return value.Length == 0 ? 0 : int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public double easyGetDouble(string id, string defaultValue)
        {
            string value = easyGetGString(id, defaultValue);
            return value.Length == 0 ? 0 : double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public bool easyGetBool(string id, string defaultValue)
        {
            string value = easyGetGString(id, defaultValue);
            return value.Length > 0 && bool.Parse(value);
        }

        public string easyGetGString(string id, string defaultValue)
        {
            return server == null ? defaultValue : server.ProfileValue(id, defaultValue);
        }

        public void eventOccurred(EventValue value)
        {
            server?.EventOccurred(value);
        }

        public void drugEventOccurred(UnifiedDrugAdministration administration)
        {
            server?.DrugEventOccurred(administration);
        }

        public void compositeEventOccurred(string compositeId, EventValue[] subEvents)
        {
            server?.CompositeEventOccurred(compositeId, subEvents);
        }

        public void logComment(string text, LogArgument[] arguments)
        {
            server?.LogComment(text, arguments);
        }

        public EventInfo[] getEventInfos(string[] eventIds)
        {
            return server == null ? new EventInfo[0] : server.EventInfos(eventIds);
        }

        public EventInfo[] getAllKnownEventInfos()
        {
            return server == null ? new EventInfo[0] : server.AllKnownEventInfos();
        }

        public string getEventsViewAsXML()
        {
            return server == null ? null : server.EventsViewAsXml();
        }

        public string[] GetUserDefinedVariables()
        {
            return server == null ? null : server.UserDefinedVariableRecords();
        }

        public void SetUserDefinedVariableValue(string name, string value)
        {
            server?.SetUserDefinedVariableValue(name, value);
        }

        public void SetUserDefinedVariableSubscription(string name, bool subscribe)
        {
            server?.SetUserDefinedVariableSubscription(name, subscribe);
        }

        /// <summary>Uploads a trend file or folder to the simulator and adds it; -1 when the path does not exist.</summary>
        public int addTrendFromClient(string path)
        {
            if (server == null || !(File.Exists(path) || Directory.Exists(path)))
            {
                return -1;
            }
            string remote = Simulator.Local(Path.Combine("Trends", Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar))));
            if (Directory.Exists(path))
            {
                Directory.CreateDirectory(remote);
                foreach (string file in Directory.GetFiles(path))
                {
                    copy(file, Path.Combine(remote, Path.GetFileName(file)));
                }
            }
            else
            {
                copy(path, remote);
            }
            return server.AddTrend(remote);
        }

        public void startTrend(int id) { server?.StartTrend(id); }

        public void stopTrend(int id) { server?.StopTrend(id); }

        public void pauseTrend(int id) { server?.PauseTrend(id); }

        public void resumeTrend(int id) { server?.ResumeTrend(id); }

        public void restartTrend(int id) { server?.RestartTrend(id); }

        public void pauseAllTrends() { server?.PauseAllTrends(); }

        public void resumeAllTrends() { server?.ResumeAllTrends(); }

        public int getTrendLength(int id) { return server == null ? 0 : server.TrendLength(id); }

        public int getTrendPlayedLength(int id) { return server == null ? 0 : server.TrendPlayedLength(id); }

        public bool isTrendRunning(int id) { return server != null && server.IsTrendRunning(id); }

        public NamedId[] getRunningTrends() { return server == null ? new NamedId[0] : server.RunningTrends(); }

        public void startHandler(string handlerName) { server?.StartHandler(handlerName); }

        public void stopHandler(int id) { server?.StopHandler(id); }

        public NamedId[] getRunningHandlers() { return server == null ? new NamedId[0] : server.RunningHandlers(); }

        public void BaseboardWrite(byte classId, byte msgId, byte[] data) { server?.BaseboardWrite(classId, msgId, data); }

        public void BaseboardSimulatePackage(byte classId, byte msgId, byte[] data) { server?.BaseboardSimulatePackage(classId, msgId, data); }

        public BaseboardPacket[] BaseboardRead() { return server == null ? new BaseboardPacket[0] : server.BaseboardRead(); }

        public void BaseboardSetState(uint state, bool enable) { server?.BaseboardSetState(state, enable); }

        public uint BaseboardGetState() { return server == null ? 0 : server.BaseboardGetState(); }

        public void BaseboardSetReadTimeout(int timeout) { server?.BaseboardSetReadTimeout(timeout); }

        public void ModifyWindowProperties(string clientId, string windowId, NetRpcLib.Wcf.SetWindowPropertyEnum visible, NetRpcLib.Wcf.SetWindowPropertyEnum floating, NetRpcLib.Wcf.SetWindowPropertyEnum active, NetRpcLib.Wcf.SetWindowPropertyEnum enabled, NetRpcLib.Wcf.SetWindowPropertyEnum selected)
        {
            server?.ModifyWindowProperties(clientId, windowId, visible, floating, active, enabled, selected);
        }

        public void ModifyWindowLayout(string clientId, string windowLayoutXmlFilePath)
        {
            server?.ModifyWindowLayout(clientId, windowLayoutXmlFilePath);
        }
    }
}

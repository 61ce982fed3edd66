// Stand-in for the maker's MDNSServices: discovery of the simulators on this machine's network.
// The only simulator it finds is the stand-in simulator running on this machine; see README.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace MDNSServices
{
    public enum mZalrevelDNSTypes
    {
        _SapsSimManSystemTypeManikin
    }

    public static class HandleService
    {
        public enum ServiceStatus_t
        {
            STATUS_NOT_READY,
            STATUS_READY
        }

        public static ServiceStatus_t getStatus
        {
            get { return ServiceStatus_t.STATUS_READY; }
        }
    }

    public class MDNSServiceArgs : EventArgs
    {
        public string Name;
    }

    public delegate void AddedService(object sender, MDNSServiceArgs e);

    public delegate void ChangedService(object sender, MDNSServiceArgs e);

    public delegate void RemovedService(object sender, string name);

    public class MDNSServiceItemLocation
    {
        public IPAddress IPAddress;
        public NetworkInterface NetworkInterface;
    }

    public class MDNSServiceItem
    {
        public string ServiceType;
        public string FullName;
        public string HostNameWithoutDomain;
        public Dictionary<string, string> TxtDictionary = new Dictionary<string, string>();
        public List<MDNSServiceItemLocation> Addresses = new List<MDNSServiceItemLocation>();

        /// <summary>The IPv4 addresses of this machine with the interfaces that carry them.</summary>
        public static List<MDNSServiceItemLocation> LocalAddresses()
        {
            List<MDNSServiceItemLocation> result = new List<MDNSServiceItemLocation>();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation address in nic.GetIPProperties().UnicastAddresses)
                {
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        result.Add(new MDNSServiceItemLocation { IPAddress = address.Address, NetworkInterface = nic });
                    }
                }
            }
            return result;
        }
    }

    public interface IMDNSService
    {
        event AddedService AddedService;
        event ChangedService ChangedService;
        event RemovedService RemovedService;
        IDictionary<string, MDNSServiceItem> ServiceList { get; }
        void Disconnect();
    }

    public static class MDNSServiceFactory
    {
        static readonly List<Browser> browsers = new List<Browser>();
        static readonly List<MDNSServiceItem> advertised = new List<MDNSServiceItem>();

        public static IMDNSService CreateService(List<string> serviceTypes)
        {
            _ = StandIn.Simulator.Current; // the simulator of this machine is up before anyone looks
            Browser browser = new Browser(serviceTypes);
            lock (browsers)
            {
                foreach (MDNSServiceItem item in advertised.Where(browser.Wants))
                {
                    browser.ServiceList[item.FullName] = item;
                }
                browsers.Add(browser);
            }
            return browser;
        }

        internal static List<MDNSServiceItem> Advertised()
        {
            lock (browsers)
            {
                return new List<MDNSServiceItem>(advertised);
            }
        }

        internal static void Advertise(MDNSServiceItem item)
        {
            List<Browser> interested;
            lock (browsers)
            {
                advertised.Add(item);
                interested = browsers.Where(b => b.Wants(item)).ToList();
                interested.ForEach(b => b.ServiceList[item.FullName] = item);
            }
            interested.ForEach(b => b.OnAdded(item.FullName));
        }

        internal static void Withdraw(MDNSServiceItem item)
        {
            List<Browser> interested;
            lock (browsers)
            {
                advertised.Remove(item);
                interested = browsers.Where(b => b.ServiceList.Remove(item.FullName)).ToList();
            }
            interested.ForEach(b => b.OnRemoved(item.FullName));
        }

        static void close(Browser browser)
        {
            lock (browsers)
            {
                browsers.Remove(browser);
            }
        }

        class Browser : IMDNSService
        {
            readonly List<string> types;
            readonly Dictionary<string, MDNSServiceItem> serviceList = new Dictionary<string, MDNSServiceItem>();

            public Browser(List<string> serviceTypes)
            {
                types = new List<string>(serviceTypes);
            }

            public event AddedService AddedService;
            public event ChangedService ChangedService;
            public event RemovedService RemovedService;

            public IDictionary<string, MDNSServiceItem> ServiceList
            {
                get { return serviceList; }
            }

            public bool Wants(MDNSServiceItem item)
            {
                return types.Contains(item.ServiceType);
            }

            public void OnAdded(string name)
            {
                AddedService?.Invoke(this, new MDNSServiceArgs { Name = name });
            }

            public void OnRemoved(string name)
            {
                RemovedService?.Invoke(this, name);
            }

            public void Disconnect()
            {
                close(this);
                serviceList.Clear();
            }
        }
    }
}

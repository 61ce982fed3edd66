/*
 * Plain property bag with no behaviour: session master and server names, computer name, version, a
 * check string, an id, and address and interface pairs.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
namespace LordaLor
{
    public class ManikinInfo
    {
        public string SessionMaster { get; set; }
        public string SessionServer { get; set; }

        public string ComputerName { get; set; }
        public string Version { get; set; }

        public string PhysicalCheck { get; set; }
        public IEnumerable<Tuple<IPAddress, NetworkInterface>> AddressList { get; set; }
        public string Id { get; set; }

    }
}

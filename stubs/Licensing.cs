// Stand-in for the maker's licence engine (NetLicenses) and the Simbox client's log callback type.
// The licence engine always refuses: no key yields a package id. See README.
using System.Collections.Generic;

namespace Simbox.Client
{
    public static class SimboxManager
    {
        public delegate void LogWriteCallback(string message);
    }
}

namespace NetLicenses
{
    public class Licenses
    {
        static readonly Licenses instance = new Licenses();
        Simbox.Client.SimboxManager.LogWriteCallback log;

        public static void init(string product, double version, Simbox.Client.SimboxManager.LogWriteCallback logWriter)
        {
            instance.log = logWriter;
        }

        public static Licenses @get()
        {
            return instance;
        }

        public IEnumerable<int> packageIdsFromKey(string key)
        {
            if (log != null)
            {
                log("Licence key refused: no licence server is available.");
            }
            return new int[0];
        }
    }
}

namespace NetFileLib.Wcf.Client
{
    public static class FileTransferClient
    {
        public delegate void FileTransferCompleteDelegate(string file, object data, bool success);
    }
}

using System;
using System.Globalization;
using SolbeVan;

namespace SolbeVanHost
{
    // Does a COM host's part for SolbeVan: creates its class, calls it through IRAAdd_HART_EDD_Svcs
    // and hands AddToDatabase a logger that prints each line it is given.
    class Program
    {
        class ConsoleLogger : IRAAdd_HART_EDD_SvcsCallback
        {
            public void WriteLogLine(string Line)
            {
                Console.WriteLine(Line);
            }
        }

        static int Main(string[] args)
        {
            IRAAdd_HART_EDD_Svcs svcs = new TalnoRex_HART_EDD_SvcsClass();
            if (args.Length == 3 && args[0] == "add")
            {
                string executionInfo;
                bool result = svcs.AddToDatabase(args[1], args[2], out executionInfo, new ConsoleLogger());
                Console.WriteLine("AddToDatabase returned " + result);
                Console.Write("executionInfo: " + executionInfo);
                return 0;
            }
            ushort expandedDeviceType;
            byte deviceRevision;
            if (args.Length == 5 && args[0] == "install"
                && ushort.TryParse(args[3], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out expandedDeviceType)
                && byte.TryParse(args[4], out deviceRevision))
            {
                DDFileInstallResponse response;
                svcs.InstallEDDFile(args[1], args[2], expandedDeviceType, deviceRevision, out response);
                Console.WriteLine("InstallEDDFile response: " + response);
                return 0;
            }
            Console.Error.WriteLine("usage: add <zip> <databaseRoot>");
            Console.Error.WriteLine("       install <zip> <databaseRoot> <expandedDeviceTypeHex> <deviceRevision>");
            return 2;
        }
    }
}

/*
 * Drives the SolbeVan COM class from the command line: "add" calls AddToDatabase with a logger
 * that prints each line to the console, and "install" calls InstallEDDFile with a hex device type
 * and a decimal revision. MakeComLogger builds that logger by hand, filling an unmanaged vtable
 * with function pointers to delegates and wrapping the block as a ComLogger runtime callable
 * wrapper, so SolbeVan receives a COM interface pointer, not a managed object. ComLogger only
 * describes the interface's method for the wrapper.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SolbeVan;

namespace SolbeVanHost
{
    // The host's logger as SolbeVan gets it from a COM host: a COM object (RCW) of this class.
    [ComImport, Guid("39B664CD-CEA2-4C3F-AA03-B55766172548"), ClassInterface(ClassInterfaceType.None)]
    public class ComLogger : IRAAdd_HART_EDD_SvcsCallback
    {
        /// <summary>
        /// The runtime supplies the body, forwarding each call through the COM object's vtable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void WriteLogLine([In, MarshalAs(UnmanagedType.BStr)] string Line);
    }

    // Does a COM host's part for SolbeVan: creates its class, calls it through IRAAdd_HART_EDD_Svcs
    // and hands AddToDatabase a COM logger that prints each line it is given.
    public class Program
    {
        const int S_OK = 0;
        /// <summary>
        /// HRESULT for a QueryInterface asked for an interface the object does not implement.
        /// </summary>
        const int E_NOINTERFACE = unchecked((int)0x80004002);

        static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

        /// <summary>
        /// StdCall matches the calling convention COM uses for vtable methods.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int QueryInterfaceMethod(IntPtr self, ref Guid riid, out IntPtr ppv);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int RefCountMethod(IntPtr self);
        /// <summary>
        /// The line arrives as a BSTR and is marshaled to a managed string before the delegate
        /// runs.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int WriteLogLineMethod(IntPtr self, [MarshalAs(UnmanagedType.BStr)] string line);

        // The delegates of every logger's vtable live as long as the process.
        static readonly List<Delegate> vtableMethods = new List<Delegate>();

        /// <summary>Makes the host's logger: an IUnknown-based COM object, built from delegates, that hands each line to writeLogLine.</summary>
        public static IRAAdd_HART_EDD_SvcsCallback MakeComLogger(Action<string> writeLogLine)
        {
            // One count shared through closures by AddRef, Release and QueryInterface.
            int references = 0;
            RefCountMethod addRef = self => ++references;
            // Order is the vtable layout: QueryInterface, AddRef and Release in slots 0 to 2 as
            // IUnknown requires, then WriteLogLine in slot 3.
            var methods = new Delegate[]
            {
                new QueryInterfaceMethod((IntPtr self, ref Guid riid, out IntPtr ppv) =>
                {
                    // Only IUnknown and the callback interface are answered; any other IID gets a
                    // null pointer and E_NOINTERFACE.
                    if (riid != IID_IUnknown && riid != typeof(IRAAdd_HART_EDD_SvcsCallback).GUID)
                    {
                        ppv = IntPtr.Zero;
                        return E_NOINTERFACE;
                    }
                    // A successful QueryInterface adds a reference, as COM requires of the
                    // interface pointer it returns.
                    addRef(self);
                    ppv = self;
                    return S_OK;
                }),
                addRef,
                new RefCountMethod(self => --references),
                new WriteLogLineMethod((self, line) =>
                {
                    writeLogLine(line);
                    return S_OK;
                })
            };
            // The delegates are stored so the garbage collector keeps them alive while native code
            // holds their pointers; the lock covers concurrent callers.
            lock (vtableMethods)
            {
                vtableMethods.AddRange(methods);
            }
            // Four slots, so 32 bytes with 8-byte pointers.
            IntPtr vtable = Marshal.AllocHGlobal(IntPtr.Size * methods.Length);
            for (int i = 0; i < methods.Length; i++)
            {
                // Slot i lies at offset i times the pointer size.
                Marshal.WriteIntPtr(vtable, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(methods[i]));
            }
            IntPtr instance = Marshal.AllocHGlobal(IntPtr.Size);
            // A COM object is a pointer to memory whose first field is the vtable pointer.
            Marshal.WriteIntPtr(instance, vtable);
            return (IRAAdd_HART_EDD_SvcsCallback)Marshal.GetTypedObjectForIUnknown(instance, typeof(ComLogger));
        }

        static int Main(string[] args)
        {
            IRAAdd_HART_EDD_Svcs svcs = new TalnoRex_HART_EDD_SvcsClass();
            if (args.Length == 3 && args[0] == "add")
            {
                string executionInfo;
                // Console.WriteLine converts to Action<string>, so each logged line is printed.
                bool result = svcs.AddToDatabase(args[1], args[2], out executionInfo, MakeComLogger(Console.WriteLine));
                Console.WriteLine("AddToDatabase returned " + result);
                Console.Write("executionInfo: " + executionInfo);
                return 0;
            }
            ushort expandedDeviceType;
            byte deviceRevision;
            // The device type is hex and the revision decimal: "1A2B" gives 6699; a revision above
            // 255 fails to parse and falls to the usage text.
            if (args.Length == 5 && args[0] == "install"
                && ushort.TryParse(args[3], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out expandedDeviceType)
                && byte.TryParse(args[4], out deviceRevision))
            {
                DDFileInstallResponse response;
                svcs.InstallEDDFile(args[1], args[2], expandedDeviceType, deviceRevision, out response);
                Console.WriteLine("InstallEDDFile response: " + response);
                return 0;
            }
            // Any other argument shape prints usage and exits with code 2.
            Console.Error.WriteLine("usage: add <zip> <databaseRoot>");
            Console.Error.WriteLine("       install <zip> <databaseRoot> <expandedDeviceTypeHex> <deviceRevision>");
            return 2;
        }
    }
}

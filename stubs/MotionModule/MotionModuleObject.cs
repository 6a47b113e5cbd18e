// Stand-in for the motion module's COM object, served by the motion extension server of the
// controller programming software, which can't be had here. It is a plain IUnknown-based COM
// object whose vtables are built from delegates: an IConnectionPointContainer with one
// IConnectionPoint for _IMotionEvents. The runtime wraps it in an RCW, so the event provider of
// Interop.PSMotionIO can find its connection point, advise sinks on it and release it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Interop.PSMotionIO;

namespace MotionModule
{
    public sealed class MotionModuleObject
    {
        const int S_OK = 0;
        const int E_NOTIMPL = unchecked((int)0x80004001);
        const int E_NOINTERFACE = unchecked((int)0x80004002);
        const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

        static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int QueryInterfaceMethod(IntPtr self, ref Guid riid, out IntPtr ppv);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int RefCountMethod(IntPtr self);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int FindConnectionPointMethod(IntPtr self, ref Guid riid, out IntPtr ppCP);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int AdviseMethod(IntPtr self, IntPtr pUnkSink, out int pdwCookie);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int UnadviseMethod(IntPtr self, int dwCookie);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int NotImplementedMethod(IntPtr self);

        // The vtables are shared by every instance; their delegates live as long as the process.
        static readonly List<Delegate> vtableMethods = new List<Delegate>();
        static readonly Dictionary<IntPtr, MotionModuleObject> instances = new Dictionary<IntPtr, MotionModuleObject>();

        /// <summary>
        /// The fourth slot, EnumConnectionPoints, answers E_NOTIMPL in this stub, whereas the COM
        /// IConnectionPointContainer contract has it enumerate the object's connection points.
        /// </summary>
        static readonly IntPtr containerVtable = Vtable(
            new QueryInterfaceMethod(QueryInterface), new RefCountMethod(AddRef), new RefCountMethod(Release),
            new NotImplementedMethod(NotImplemented), new FindConnectionPointMethod(FindConnectionPoint));

        /// <summary>
        /// GetConnectionInterface, GetConnectionPointContainer and EnumConnections answer E_NOTIMPL
        /// in this stub, whereas the COM IConnectionPoint contract has them give the event
        /// interface's IID, the owning container and the advised connections.
        /// </summary>
        static readonly IntPtr connectionPointVtable = Vtable(
            new QueryInterfaceMethod(QueryInterface), new RefCountMethod(AddRef), new RefCountMethod(Release),
            new NotImplementedMethod(NotImplemented), new NotImplementedMethod(NotImplemented),
            new AdviseMethod(Advise), new UnadviseMethod(Unadvise), new NotImplementedMethod(NotImplemented));

        readonly IntPtr container = Instance(containerVtable);
        readonly IntPtr connectionPoint = Instance(connectionPointVtable);
        readonly Dictionary<IntPtr, int> references = new Dictionary<IntPtr, int>();
        readonly Dictionary<int, IntPtr> sinks = new Dictionary<int, IntPtr>();
        int lastCookie;

        public MotionModuleObject()
        {
            lock (instances)
            {
                instances[container] = this;
                instances[connectionPoint] = this;
            }
            ComObject = Marshal.GetObjectForIUnknown(container);
        }

        /// <summary>The module as a caller gets it from the host: a COM object (RCW).</summary>
        public object ComObject { get; private set; }

        public int AdvisedSinks
        {
            get { lock (sinks) return sinks.Count; }
        }

        /// <summary>References held on the connection point, which the caller releases when it is done with it.</summary>
        public int ConnectionPointReferences
        {
            get { lock (references) return references.TryGetValue(connectionPoint, out int count) ? count : 0; }
        }

        public void RaiseAxisModuleAssociationChange()
        {
            foreach (var sink in Sinks())
            {
                sink.AxisModuleAssociationChange();
            }
        }

        public void RaiseAxisCollectionChange()
        {
            foreach (var sink in Sinks())
            {
                sink.AxisCollectionChange();
            }
        }

        List<_IMotionEvents> Sinks()
        {
            lock (sinks)
            {
                return sinks.OrderBy(s => s.Key).Select(s => (_IMotionEvents)Marshal.GetObjectForIUnknown(s.Value)).ToList();
            }
        }

        static IntPtr Vtable(params Delegate[] methods)
        {
            vtableMethods.AddRange(methods);
            IntPtr vtable = Marshal.AllocHGlobal(IntPtr.Size * methods.Length);
            for (int i = 0; i < methods.Length; i++)
            {
                Marshal.WriteIntPtr(vtable, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(methods[i]));
            }
            return vtable;
        }

        static IntPtr Instance(IntPtr vtable)
        {
            IntPtr instance = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(instance, vtable);
            return instance;
        }

        static MotionModuleObject Of(IntPtr self)
        {
            lock (instances) return instances[self];
        }

        static int QueryInterface(IntPtr self, ref Guid riid, out IntPtr ppv)
        {
            var module = Of(self);
            Guid own = self == module.container ? typeof(IConnectionPointContainer).GUID : typeof(IConnectionPoint).GUID;
            if (riid != IID_IUnknown && riid != own)
            {
                ppv = IntPtr.Zero;
                return E_NOINTERFACE;
            }
            AddRef(self);
            ppv = self;
            return S_OK;
        }

        static int AddRef(IntPtr self)
        {
            var module = Of(self);
            lock (module.references)
            {
                module.references.TryGetValue(self, out int count);
                return module.references[self] = count + 1;
            }
        }

        /// <summary>
        /// The count only goes down here and nothing is freed at zero, whereas a COM object
        /// releases itself when its last reference is released.
        /// </summary>
        static int Release(IntPtr self)
        {
            var module = Of(self);
            lock (module.references)
            {
                return module.references[self] = module.references[self] - 1;
            }
        }

        static int NotImplemented(IntPtr self)
        {
            return E_NOTIMPL;
        }

        static int FindConnectionPoint(IntPtr self, ref Guid riid, out IntPtr ppCP)
        {
            if (riid != typeof(_IMotionEvents).GUID)
            {
                ppCP = IntPtr.Zero;
                return CONNECT_E_NOCONNECTION;
            }
            ppCP = Of(self).connectionPoint;
            AddRef(ppCP);
            return S_OK;
        }

        static int Advise(IntPtr self, IntPtr pUnkSink, out int pdwCookie)
        {
            var module = Of(self);
            Marshal.AddRef(pUnkSink);
            lock (module.sinks)
            {
                pdwCookie = ++module.lastCookie;
                module.sinks[pdwCookie] = pUnkSink;
            }
            return S_OK;
        }

        static int Unadvise(IntPtr self, int dwCookie)
        {
            var module = Of(self);
            IntPtr sink;
            lock (module.sinks)
            {
                if (!module.sinks.TryGetValue(dwCookie, out sink))
                {
                    return CONNECT_E_NOCONNECTION;
                }
                module.sinks.Remove(dwCookie);
            }
            Marshal.Release(sink);
            return S_OK;
        }
    }
}

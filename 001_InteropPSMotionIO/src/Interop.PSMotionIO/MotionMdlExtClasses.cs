#pragma warning disable 1591

namespace Interop.PSMotionIO
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Because of FCanCreate, callers can create the object with new. ClassInterfaceType.None means
    /// no class interface is generated, so members are reached through the interfaces listed here.
    /// The ComSourceInterfaces string is a double-null-terminated list that holds one source
    /// interface.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("F0025D9C-8F1A-4672-88DF-87E6B257E717")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Interop.PSMotionIO._IMotionEvents\0\0")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class MotionMdlExtClass : IMotion, MotionMdlExt, _IMotionEvents_Event {
        
        /// <summary>
        /// The member name is sent as a BSTR, and the VARIANT result comes back as a boxed object,
        /// so callers must cast it to whatever runtime type it holds.
        /// </summary>
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        public virtual extern object get_MinValue([In()] [MarshalAsAttribute(UnmanagedType.BStr)] String memberName);
        
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        public virtual extern object get_MaxValue([In()] [MarshalAsAttribute(UnmanagedType.BStr)] String memberName);
        
        /// <summary>
        /// This getter shares DispId 4 with set_EnumValue. Marked SpecialName, the two form the get
        /// and set accessors of a single property indexed by member name.
        /// </summary>
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        public virtual extern int get_EnumValue([In()] [MarshalAsAttribute(UnmanagedType.BStr)] String memberName);
        
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        public virtual extern void set_EnumValue([In()] [MarshalAsAttribute(UnmanagedType.BStr)] String memberName, [In()] int EnumValue);
        
        /// <summary>
        /// The SAFEARRAY of BSTR is marshalled into a managed string[].
        /// </summary>
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [return: MarshalAsAttribute(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        public virtual extern string[] get_EnumStrings([In()] [MarshalAsAttribute(UnmanagedType.BStr)] String memberName);
        
        /// <summary>
        /// The values come back as strings, not ints, even though get_EnumValue returns an int.
        /// </summary>
        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [return: MarshalAsAttribute(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        public virtual extern string[] get_EnumValues([In()] [MarshalAsAttribute(UnmanagedType.BStr)] String memberName);
        
        [DispIdAttribute(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ResetCyclicRWCounts();
        
        /// <summary>
        /// The result is a raw IUnknown boxed as object, so a caller has to cast it to a COM
        /// interface before it can call anything on it.
        /// </summary>
        [DispIdAttribute(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
        public virtual extern object GetCipDrive([In()] int AxisIndex);
        
        /// <summary>
        /// Subscribing to this extern event makes the runtime connect the handler to the COM object
        /// through _IMotionEvents. The handler receives no arguments, so it must query again for
        /// any state it needs.
        /// </summary>
        public virtual extern event _IMotionEvents_AxisModuleAssociationChangeEventHandler AxisModuleAssociationChange;
        
        /// <summary>
        /// This event is wired the same way, but it comes from source DispId 2 rather than 1.
        /// </summary>
        public virtual extern event _IMotionEvents_AxisCollectionChangeEventHandler AxisCollectionChange;
    }
    
    /// <summary>
    /// This class lists no ComSourceInterfaces, so it exposes no events, unlike MotionMdlExtClass.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("16212845-9AB3-4E32-8108-57B823C99EC0")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class MotionSafetyMdlExtClass : IMotionSafetyAdvanced, MotionSafetyMdlExt {
        
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsMemberSupported([In()] [MarshalAsAttribute(UnmanagedType.BStr)] String memberName);
        
        /// <summary>
        /// The count comes back through an out parameter and not as a return value, so callers need
        /// an int local to receive it; the two methods below work the same way.
        /// </summary>
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void NumberOfInputs(out int NumberOfInputs);
        
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void NumberOfOutputs(out int NumberOfOutputs);
        
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void NumberOfTestOutputs(out int NumberOfTestOutputs);
        
        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        public virtual extern object get_Value([In()] [MarshalAsAttribute(UnmanagedType.BStr)] String memberName);
        
        /// <summary>
        /// This setter shares DispId 6 with get_Value, which makes the pair an indexed property.
        /// The value travels as a VARIANT, so any boxed managed value is marshalled into one.
        /// </summary>
        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        public virtual extern void set_Value(
                    [In()] [MarshalAsAttribute(UnmanagedType.BStr)] String memberName, 
                    [In()] [MarshalAsAttribute(UnmanagedType.Struct)] object Value);
        
        /// <summary>
        /// These DispIds (7, 8, 9…) are not the same as those of the same-named members on
        /// MotionMdlExtClass (2, 3, 4…), so each class is dispatched through its own numbering.
        /// </summary>
        [DispIdAttribute(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        public virtual extern object get_MinValue([In()] [MarshalAsAttribute(UnmanagedType.BStr)] String memberName);
        
        [DispIdAttribute(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        public virtual extern object get_MaxValue([In()] [MarshalAsAttribute(UnmanagedType.BStr)] String memberName);
        
        [DispIdAttribute(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        public virtual extern int get_EnumValue([In()] [MarshalAsAttribute(UnmanagedType.BStr)] String memberName);
        
        [DispIdAttribute(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        public virtual extern void set_EnumValue([In()] [MarshalAsAttribute(UnmanagedType.BStr)] String memberName, [In()] int EnumValue);
        
        [DispIdAttribute(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [return: MarshalAsAttribute(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        public virtual extern string[] get_EnumStrings([In()] [MarshalAsAttribute(UnmanagedType.BStr)] String memberName);
        
        [DispIdAttribute(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [return: MarshalAsAttribute(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        public virtual extern string[] get_EnumValues([In()] [MarshalAsAttribute(UnmanagedType.BStr)] String memberName);
        
        /// <summary>
        /// The feedback object instance is passed as a plain int, and the returned BSTR SAFEARRAY
        /// is marshalled into a string[].
        /// </summary>
        [DispIdAttribute(14)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [return: MarshalAsAttribute(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        public virtual extern string[] get_MotorList([In()] int feedbackObjectInstance);
        
        /// <summary>
        /// Callers pass a catalog number and must supply out locals whose types match exactly, in
        /// this order: ushort, uint, byte, uint, uint, float. The bool is returned separately from
        /// those six outputs.
        /// </summary>
        [DispIdAttribute(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        public virtual extern bool get_MotorData(
                    [In()] [MarshalAsAttribute(UnmanagedType.BStr)] String motorCatalogNumber, 
                    out ushort pdriveMotorFeedbackType, 
                    out uint pfeedbackCycles, 
                    out byte pSILRating, 
                    out uint pinterpFactor, 
                    out uint pmotorUnits, 
                    out float pmaxVelocity);
        
        [DispIdAttribute(20)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsMotionDatabaseSupported();
        
        [DispIdAttribute(21)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsSafetyFunctionSupported([In()] [MarshalAsAttribute(UnmanagedType.BStr)] String safetyFunction);
        
        /// <summary>
        /// The enum arguments are raw ints, not typed managed enums, so callers pass the numeric
        /// values directly.
        /// </summary>
        [DispIdAttribute(22)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int GetDefaultCycleResolution([In()] int feedbackUnitsEnumVal, [In()] int feedbackTypeEnumVal);
        
        [DispIdAttribute(23)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int GetDefaultCycleInterpolation([In()] int feedbackTypeEnumVal);
    }
    
    /// <summary>
    /// The values are explicit, from 0 to 5, so converting to and from int keeps the same mapping.
    /// Casting an int outside that range still succeeds but yields a value that matches no named
    /// member.
    /// </summary>
    [GuidAttribute("F6708F59-DC3E-4E78-9A14-A6276D8031F2")]
    public enum SafetySupport {
        
        NoSafety = 0,
        
        EnhancedSafeTorqueOff = 1,
        
        AdvancedSafety = 2,
        
        CIPSafetySTO = 3,
        
        NetworkedAdvancedSafety = 4,
        
        DynamicSafety = 5,
    }
    
    /// <summary>
    /// This is an IDispatch-only source interface. The COM object fires its members by DispId 1 and
    /// 2, and the runtime routes each one to the matching event on MotionMdlExtClass.
    /// </summary>
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("9D61D493-8D45-4836-AA3A-2360E027D5E5")]
    public interface _IMotionEvents {
        
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AxisModuleAssociationChange();
        
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AxisCollectionChange();
    }
    
    /// <summary>
    /// The delegate takes no parameters and returns void, matching the source method
    /// AxisCollectionChange. ComVisible(false) keeps it from being exposed to COM.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IMotionEvents_AxisCollectionChangeEventHandler();

    /// <summary>
    /// This one matches the parameterless AxisModuleAssociationChange source method, the one fired
    /// with DispId 1.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IMotionEvents_AxisModuleAssociationChangeEventHandler();
    
}

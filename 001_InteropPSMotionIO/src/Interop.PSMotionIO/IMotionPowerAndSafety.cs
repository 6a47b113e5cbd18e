/*
 * Declares two COM interfaces through which managed code calls into a native motion component: one
 * for power settings and one for safety feedback configuration. The runtime supplies every
 * member's body and forwards each call to the COM object that the interface is cast from, so
 * neither interface holds any state of its own. Lists of choices come back as BSTR safe arrays
 * marshaled to string arrays. Settings pass as ints, bools or VARIANT-marshaled objects. A failing
 * HRESULT surfaces as an exception, because no member keeps its HRESULT.
 */
namespace Interop.PSMotionIO
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// No InterfaceType attribute is given, so the runtime treats this interface as dual.
    /// Early-bound calls go through the vtable in declaration order, so reordering or inserting
    /// members would call the wrong native slot. The Guid must match the native interface ID, or
    /// the cast from the COM object fails.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("3D2EFB2F-3FEF-4E9A-9323-1BB17FAA0255")]
    public interface IMotionPower
    {
        /// <summary>
        /// The two arrays come back as separate safe arrays, and nothing here ties their lengths
        /// together.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPowerModuleChoices([Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] pCatalogNumbers, [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] pDescriptions);
        /// <summary>
        /// The getter and setter share DispId 2, so late-bound callers see one read-write property.
        /// In the vtable the getter slot comes before the setter.
        /// </summary>
        [DispId(2)]
        int PowerModule { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] set; }
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetExternalShuntChoices([Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] ppDescriptions);
        [DispId(4)]
        int ExternalShunt { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] set; }
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetBusRegulatorActionChoices([Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] ppDescriptions);
        [DispId(6)]
        int BusRegulatorAction { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] set; }
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetBusConfigurationChoices([Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] ppChoices);
        [DispId(8)]
        int BusConfiguration { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] set; }
        /// <summary>
        /// On a COM interface a bool marshals as VARIANT_BOOL by default, so the native side sees
        /// -1 for true and 0 for false.
        /// </summary>
        [DispId(9)]
        bool VerifyPowerRating { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] set; }
        [DispId(10)]
        int ConverterACInputVoltageEnum { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] set; }
    }
    /// <summary>
    /// This interface uses the same dual layout as IMotionPower, so the order of the members below
    /// is the order of the native vtable slots.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("B28FD603-BE68-449F-B387-2399631064A2")]
    public interface IMotionSafety
    {
        /// <summary>
        /// IndexerName exposes this indexed property to COM and reflection as CatalogNumber rather
        /// than Item. C# callers still write safety[channel].
        /// </summary>
        [DispId(1)][IndexerName("CatalogNumber")] string this[[In] int feedbackChannel]{[return: MarshalAs(UnmanagedType.BStr)] [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)] get; [param:In, MarshalAs(UnmanagedType.BStr)] [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(2)][MethodImpl(MethodImplOptions.InternalCall)]bool IsMemberSupported([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        /// <summary>
        /// Each count comes back through an out parameter rather than a return value, and each call
        /// is a separate round trip to the native object.
        /// </summary>
        [DispId(3)][MethodImpl(MethodImplOptions.InternalCall)]void NumberOfInputs([Out] out int NumberOfInputs);
        [DispId(4)][MethodImpl(MethodImplOptions.InternalCall)]void NumberOfOutputs([Out] out int NumberOfOutputs);
        [DispId(5)][MethodImpl(MethodImplOptions.InternalCall)]void NumberOfTestOutputs([Out] out int NumberOfTestOutputs);
        /// <summary>
        /// get_Value and set_Value share DispId 6. They are declared as explicit accessor methods
        /// because C# cannot declare a named property that takes a parameter. The get must stay
        /// before the set to keep the vtable order. The result is marshaled as a VARIANT, so its
        /// runtime type depends on what the native side returns for memberName.
        /// </summary>
        [DispId(6)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]object get_Value([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        [DispId(6)][MethodImpl(MethodImplOptions.InternalCall)]void set_Value([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [DispId(7)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]object get_MinValue([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        [DispId(8)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]object get_MaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        /// <summary>
        /// This accessor pair works the same way as get_Value and set_Value, sharing DispId 9, but
        /// it carries a plain int instead of a VARIANT.
        /// </summary>
        [DispId(9)][MethodImpl(MethodImplOptions.InternalCall)]int get_EnumValue([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        [DispId(9)][MethodImpl(MethodImplOptions.InternalCall)]void set_EnumValue([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] int EnumValue);
        [DispId(10)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]string[] get_EnumStrings([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        [DispId(11)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]string[] get_EnumValues([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        /// <summary>
        /// Returns one array and hands back a second one through ppSILValues, both for the same
        /// feedbackObjectInstance.
        /// </summary>
        [DispId(12)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)]int[] GetFeedbackTypesAndSILRating([In] int feedbackObjectInstance, [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] ppSILValues);
        /// <summary>
        /// The name follows the put-accessor pattern, but this is a plain method that passes both
        /// ints by value.
        /// </summary>
        [DispId(13)][MethodImpl(MethodImplOptions.InternalCall)]void set_PrimaryFeedbackDevice([In] int SafetyInstanceIndex, [In] int p1);
        [DispId(14)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]string[] get_MotorList([In] int feedbackObjectInstance);
        /// <summary>
        /// The bool is the return value, and the motor fields come back through six out parameters
        /// of fixed numeric types passed by pointer.
        /// </summary>
        [DispId(15)][MethodImpl(MethodImplOptions.InternalCall)]bool get_MotorData([In, MarshalAs(UnmanagedType.BStr)] string motorCatalogNumber, out ushort pdriveMotorFeedbackType, out uint pfeedbackCycles, out byte pSILRating, out uint pinterpFactor, out uint pmotorUnits, out float pmaxVelocity);
        [DispId(16)][MethodImpl(MethodImplOptions.InternalCall)]void SafetyFeedbackPorts([In] int SafetyInstanceIndex, [In] int feedbackChannel, [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] ppFeedbackObjectInstanceNumbers, [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] ppDescriptions);
        /// <summary>
        /// The getter and the putter below use different DispIds, 17 and 18. Late-bound COM
        /// therefore sees two separate members rather than one read-write property.
        /// </summary>
        [DispId(17)][MethodImpl(MethodImplOptions.InternalCall)]void get_SafetyFeedbackDeviceAssignments([Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] ppDevicePortNumbers, [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] ppCardTypes);
        [DispId(18)][MethodImpl(MethodImplOptions.InternalCall)]void put_SafetyFeedbackDeviceAssignments([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] int[] pDevicePortNumbers, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] int[] pCardTypes);
        [DispId(19)][MethodImpl(MethodImplOptions.InternalCall)]void SafetyFeedbackDeviceChannelCount([In] int CardType, [Out] out int pChannelCount);
        [DispId(20)][MethodImpl(MethodImplOptions.InternalCall)]bool IsMotionDatabaseSupported();
        [DispId(21)][MethodImpl(MethodImplOptions.InternalCall)]bool IsSafetyFunctionSupported([In, MarshalAs(UnmanagedType.BStr)] string safetyFunction);
        /// <summary>
        /// Both enum arguments are passed as ints, and the result is the return value rather than
        /// an out parameter.
        /// </summary>
        [DispId(22)][MethodImpl(MethodImplOptions.InternalCall)]int GetDefaultCycleResolution([In] int feedbackUnitsEnumVal, [In] int feedbackTypeEnumVal);
        [DispId(23)][MethodImpl(MethodImplOptions.InternalCall)]int GetDefaultCycleInterpolation([In] int feedbackTypeEnumVal);
    }
}

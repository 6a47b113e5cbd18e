/*
 * Declares managed views of COM interfaces for motion safety configuration, power choices and
 * track motors, plus an enum of three numbered IDs. No interface here has a managed
 * implementation. ComImport members marked InternalCall with the Runtime code type are forwarded
 * by the runtime to a COM object obtained elsewhere. Strings cross as BSTR, arrays as SAFEARRAY
 * and object values as VARIANT. Each interface is dual, so a caller can bind early through the
 * vtable in declaration order or late through IDispatch by DispId. No member sets PreserveSig, so
 * a failing HRESULT surfaces as a managed exception rather than a return code.
 */
namespace Interop.PSMotionIO
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID used when casting a COM object to this type; if it differs from
    /// the COM side, the cast fails. Vtable slots follow declaration order, so inserting, removing
    /// or reordering members shifts every later slot. That misroutes early-bound calls even while
    /// each DispId stays correct.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("F4713AF2-830A-4E5C-9C3D-09D2920CFB0E")]
    public interface IMotionSafetyAdvanced
    {
        /// <summary>
        /// Takes the same kind of member-name string that the Value, MinValue, MaxValue and enum
        /// accessors below take, and answers with a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        bool IsMemberSupported([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        /// <summary>
        /// The count comes back through the out parameter, because the method's real return slot
        /// holds the HRESULT that the runtime hides and turns into an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void NumberOfInputs(out int NumberOfInputs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void NumberOfOutputs(out int NumberOfOutputs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void NumberOfTestOutputs(out int NumberOfTestOutputs);
        /// <summary>
        /// get_Value and set_Value share DispId 6 because they are the get and put halves of one
        /// named, parameterized property. C# cannot declare such a property directly, which is why
        /// these are SpecialName accessor methods. The value travels as a VARIANT, so the boxed
        /// type that comes back depends on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(6)][return: MarshalAs(UnmanagedType.Struct)]
        object get_Value([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        /// <summary>
        /// The member name comes first and the new value last. The VARIANT type sent is chosen from
        /// the runtime type of the boxed object passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(6)]
        void set_Value([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(7)][return: MarshalAs(UnmanagedType.Struct)]
        object get_MinValue([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(8)][return: MarshalAs(UnmanagedType.Struct)]
        object get_MaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        /// <summary>
        /// Follows the same get/put pairing at DispId 9, but the value is a plain int, so no
        /// VARIANT conversion is involved.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(9)]
        int get_EnumValue([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(9)]
        void set_EnumValue([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] int EnumValue);
        /// <summary>
        /// The result must arrive as a SAFEARRAY of BSTR elements. An array of another element type
        /// from the COM side fails marshaling instead of yielding a string[].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(10)][return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        string[] get_EnumStrings([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(11)][return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        string[] get_EnumValues([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(14)][return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        string[] get_MotorList([In] int feedbackObjectInstance);
        /// <summary>
        /// Returns a bool and fills six out parameters: a 16-bit, three 32-bit and an 8-bit
        /// unsigned integer, and a 32-bit float. These widths must match the COM signature exactly,
        /// since each is passed as a pointer to a value of that size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(15)]
        bool get_MotorData([In, MarshalAs(UnmanagedType.BStr)] string motorCatalogNumber, out ushort pdriveMotorFeedbackType, out uint pfeedbackCycles, out byte pSILRating, out uint pinterpFactor, out uint pmotorUnits, out float pmaxVelocity);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        bool IsMotionDatabaseSupported();
        /// <summary>
        /// DispIds from here on are written in hex; 0x15, 0x16 and 0x17 continue the numbering at
        /// 21, 22 and 23, after gaps at 12, 13 and 16 to 19.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        bool IsSafetyFunctionSupported([In, MarshalAs(UnmanagedType.BStr)] string safetyFunction);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        int GetDefaultCycleResolution([In] int feedbackUnitsEnumVal, [In] int feedbackTypeEnumVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        int GetDefaultCycleInterpolation([In] int feedbackTypeEnumVal);
    }

    /// <summary>
    /// Its first seven members repeat those of IMotionSafetyFeedback with the same DispIds, yet the
    /// two have different interface IDs. Holding a reference of one type therefore does not give
    /// the other without a cast that the COM object must accept.
    /// </summary>
    [ComImport, Guid("219362DE-0462-4F6C-8D52-A072EF631028"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IMotionSafetyDevice
    {
        /// <summary>
        /// Two separately marshaled SAFEARRAYs of 32-bit integers come back through out parameters;
        /// nothing in the declaration ties their lengths or order to each other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void GetDeviceAssignments([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] PortNumbers, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] DeviceIDs);
        /// <summary>
        /// Both arrays are marked In, so they are marshaled to the COM side only and any changes it
        /// makes are not copied back into the managed arrays.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void SetDeviceAssignments([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] int[] PortNumbers, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] int[] DeviceIDs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void DeleteDeviceAssignments();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void GetMaxDeviceAssignments(out int MaxAssignments);
        /// <summary>
        /// Device IDs and catalog numbers come back as two arrays of different element types, an I4
        /// SAFEARRAY and a BSTR SAFEARRAY, each of which must match its declared subtype.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void GetDevices([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] DeviceIDs, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] CatalogNumbers);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void GetDevicePorts([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] PortNumbers, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] PortDescriptions);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void GetCompatiblePortsForDevice([In] int DeviceID, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] PortNumbers, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] PortDescriptions);
        /// <summary>
        /// Keying is read as two byte revisions and an int type, and SetKeying takes them back in
        /// the same order. GetKeyingChoices and GetMajorRevisions each take a card type and return
        /// an int list through an out SAFEARRAY.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void GetKeying(out byte MajorRev, out byte MinorRev, out int KeyingType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void SetKeying([In] byte MajorRev, [In] byte MinorRev, [In] int KeyingType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        void GetKeyingChoices([In] int CardType, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] ppKeyingChoices);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        void GetMajorRevisions([In] int CardType, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] ppMajorRevisions);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        bool AreAssignmentsReadOnly();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        SafetySupport GetSafetySupport();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        SafetySupport GetSafetySupportForDevice([In] int SafetyCardDeviceID);
    }

    /// <summary>
    /// Holds two parameterless calls with no data in or out, so whatever they do lies wholly with
    /// the COM object.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("58D633E7-079E-44BD-AB0A-D0BB429F4E25")]
    public interface IMotionSafetyDeviceInternal
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void OnPostInit();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void OnPostTypeDefinitionChange();
    }

    /// <summary>
    /// Shares DispIds 1 to 7 and their signatures with IMotionSafetyDevice. It then adds queries at
    /// DispIds 8 to 12 keyed by a device ID, a safety instance index with a feedback channel, or a
    /// feedback object instance.
    /// </summary>
    [ComImport, Guid("A5E19AB1-7E4A-4CA5-944F-2917F7D9B7AD"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IMotionSafetyFeedback
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void GetDeviceAssignments([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] PortNumbers, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] DeviceIDs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void SetDeviceAssignments([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] int[] PortNumbers, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] int[] DeviceIDs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void DeleteDeviceAssignments();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void GetMaxDeviceAssignments(out int MaxAssignments);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void GetDevices([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] DeviceIDs, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] CatalogNumbers);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void GetDevicePorts([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] PortNumbers, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] PortDescriptions);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void GetCompatiblePortsForDevice([In] int DeviceID, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] PortNumbers, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] PortDescriptions);
        /// <summary>
        /// Unlike the array queries, the channel count for one device ID comes back as a single int
        /// through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void GetDeviceChannelCount([In] int DeviceID, out int ChannelCount);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void GetFeedbackPortsForSafetyInstance([In] int SafetyInstanceIndex, [In] int feedbackChannel, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] PortNumbers, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] PortDescriptions);
        /// <summary>
        /// The answer is an out bool rather than a return value, so it is read after the call from
        /// the variable passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        void IsFeedbackPortFixed([In] int SafetyInstanceIndex, [In] int feedbackChannel, out bool Value);
        /// <summary>
        /// One call yields two int arrays for the given feedback object instance: one as the return
        /// value and one through ppSILValues. Their relation is not fixed by the declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)][return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)]
        int[] GetFeedbackTypesAndSILRating([In] int feedbackObjectInstance, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] ppSILValues);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        void SetPrimaryFeedbackDevice([In] int SafetyInstanceIndex, [In] int feedbackObjectInstance);
    }

    /// <summary>
    /// A single call carrying only a member name as a BSTR, with no return value beyond the hidden
    /// HRESULT.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("F1709DA6-36EE-4D17-AC24-CB9FFAA45566")]
    public interface IMotionServices
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void MemberChanged([In, MarshalAs(UnmanagedType.BStr)] string memberName);
    }

    /// <summary>
    /// The properties pair catalog-number lists with a single selected string, exposed as ordinary
    /// C# properties rather than accessor methods.
    /// </summary>
    [ComImport, Guid("7A5B457F-98BB-48F7-ACEB-12B7C534108C"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ISERCOSPower
    {
        /// <summary>
        /// The DispId appears on both the property and its accessor so that late-bound property
        /// gets resolve to the same ID; this list has only a getter.
        /// </summary>
        [DispId(1)]
        string[] BusRegulatorCatalogNumbers { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)][return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] get; }
        /// <summary>
        /// Read-write string property at DispId 2. The getter's result and the setter's value both
        /// cross as BSTRs, and the setter's value is In-only.
        /// </summary>
        [DispId(2)]
        string BusRegulatorCatalogNumber { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        string[] InputPowerChoices { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)][return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] get; }
        [DispId(4)]
        string InputPowerChoice { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

    }

    /// <summary>
    /// Lists supported section motors first; the mover query then takes one section catalog number.
    /// </summary>
    [ComImport, Guid("86D6FFA3-2D31-47ED-956B-90381A7216F0"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ITrackSystem
    {
        /// <summary>
        /// Returns the catalog numbers through an out SAFEARRAY of BSTRs instead of a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void GetSupportedSectionMotors([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] ppSectionMotorCatalogNumbers);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void GetSupportedMoverMotors([In, MarshalAs(UnmanagedType.BStr)] string SectionMotorCatalogNumber, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] ppMoverMotorCatalogNumbers);
    }

    /// <summary>
    /// The Guid gives the enum an identity in a type library. Its values are set explicitly to 1, 2
    /// and 3, so adding or reordering members does not shift them.
    /// </summary>
    [Guid("B30C187B-21EE-4FFC-932A-7C1569F5A31F")]
    public enum MotionEventsDISPID
    {
        DSIP_AxisModuleAssociationChange = 1,
        DSIP_AxisCollectionChange = 2,
        DSIP_DataChanged = 3
    }
}

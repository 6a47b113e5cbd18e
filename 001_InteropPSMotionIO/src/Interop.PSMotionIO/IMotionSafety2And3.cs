/*
 * Declares two dual COM interfaces for a motion safety object, each extending the one before it.
 * Every call goes through an InternalCall stub to the COM object. Strings are marshaled as BSTRs,
 * object values as VARIANTs, and arrays as SAFEARRAYs of 4-byte integers or BSTRs. Each derived
 * interface first redeclares all of its base members with new, in the same order and with the same
 * DispIds, and only then adds its own members. That keeps the managed declaration order matched to
 * the COM vtable layout that callers bind to.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.PSMotionIO
{
	/// <summary>
	/// The GUID identifies this interface when the runtime queries the COM object for it. The flags
	/// mark it as dual, so it can be bound through the vtable or late-bound by DispId. The base
	/// members are repeated because the runtime builds the vtable of a ComImport interface only
	/// from members declared on that interface, in declaration order. Reordering, removing or
	/// inserting any of them shifts every later slot.
	/// </summary>
	[ComImport]
	[Guid("562FBEFC-CE9E-44C3-9725-69F9A60BAF3A")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMotionSafety2 : IMotionSafety
	{
		/// <summary>
		/// C# cannot declare a named property that takes arguments, so the COM property
		/// CatalogNumber, keyed by a feedback channel, is exposed as the indexer and named through
		/// IndexerName. Its getter and setter share DispId 1.
		/// </summary>
		[IndexerName("CatalogNumber")]
		[DispId(1)]
		new string this[[In] int feedbackChannel]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		new bool IsMemberSupported([In][MarshalAs(UnmanagedType.BStr)] string memberName);

		/// <summary>
		/// Counts come back through out parameters rather than return values, and the three counter
		/// methods share this shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		new void NumberOfInputs(out int NumberOfInputs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		new void NumberOfOutputs(out int NumberOfOutputs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		new void NumberOfTestOutputs(out int NumberOfTestOutputs);

		/// <summary>
		/// get_Value and set_Value are both SpecialName and share DispId 6, so they are the getter
		/// and setter of one COM property keyed by a member name. C# can't declare such a property,
		/// so they appear as methods. The value travels as a VARIANT, so the boxed managed type
		/// depends on what the COM object returns.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object get_Value([In][MarshalAs(UnmanagedType.BStr)] string memberName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[SpecialName]
		new void set_Value([In][MarshalAs(UnmanagedType.BStr)] string memberName, [In][MarshalAs(UnmanagedType.Struct)] object Value);

		/// <summary>
		/// MinValue and MaxValue have their own DispIds, 7 and 8, and only getters, so both are
		/// read-only here. Each returns a VARIANT for a member name.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object get_MinValue([In][MarshalAs(UnmanagedType.BStr)] string memberName);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object get_MaxValue([In][MarshalAs(UnmanagedType.BStr)] string memberName);

		/// <summary>
		/// EnumValue pairs a getter and setter under DispId 9 and carries a plain int instead of a
		/// VARIANT.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		new int get_EnumValue([In][MarshalAs(UnmanagedType.BStr)] string memberName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		[SpecialName]
		new void set_EnumValue([In][MarshalAs(UnmanagedType.BStr)] string memberName, [In] int EnumValue);

		/// <summary>
		/// Both of these return SAFEARRAYs of BSTRs, which the marshaler turns into new managed
		/// string arrays.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
		new string[] get_EnumStrings([In][MarshalAs(UnmanagedType.BStr)] string memberName);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
		new string[] get_EnumValues([In][MarshalAs(UnmanagedType.BStr)] string memberName);

		/// <summary>
		/// Returns one SAFEARRAY of integers and fills a second through ppSILValues. Both arrays
		/// are allocated on the COM side and copied into new managed arrays.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
		new int[] GetFeedbackTypesAndSILRating([In] int feedbackObjectInstance, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out int[] ppSILValues);

		/// <summary>
		/// Only the setter of this two-argument property is declared, so it is write-only through
		/// this interface.
		/// </summary>
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		new void set_PrimaryFeedbackDevice([In] int SafetyInstanceIndex, [In] int p1);

		[DispId(14)]
		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
		new string[] get_MotorList([In] int feedbackObjectInstance);

		/// <summary>
		/// Returns a bool and fills six out values of fixed widths: ushort, uint, byte, uint, uint
		/// and float. Their types must match the COM signature exactly, or the values are read with
		/// the wrong sizes.
		/// </summary>
		[SpecialName]
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new bool get_MotorData([In][MarshalAs(UnmanagedType.BStr)] string motorCatalogNumber, out ushort pdriveMotorFeedbackType, out uint pfeedbackCycles, out byte pSILRating, out uint pinterpFactor, out uint pmotorUnits, out float pmaxVelocity);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SafetyFeedbackPorts([In] int SafetyInstanceIndex, [In] int feedbackChannel, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out int[] ppFeedbackObjectInstanceNumbers, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] ppDescriptions);

		/// <summary>
		/// get_ and put_SafetyFeedbackDeviceAssignments have separate DispIds, 17 and 18, and lack
		/// SpecialName, so they are plain methods rather than one property. Each moves two integer
		/// arrays.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		new void get_SafetyFeedbackDeviceAssignments([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out int[] ppDevicePortNumbers, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out int[] ppCardTypes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		new void put_SafetyFeedbackDeviceAssignments([In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] int[] pDevicePortNumbers, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] int[] pCardTypes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		new void SafetyFeedbackDeviceChannelCount([In] int CardType, out int pChannelCount);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		new bool IsMotionDatabaseSupported();

		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new bool IsSafetyFunctionSupported([In][MarshalAs(UnmanagedType.BStr)] string safetyFunction);

		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new int GetDefaultCycleResolution([In] int feedbackUnitsEnumVal, [In] int feedbackTypeEnumVal);

		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new int GetDefaultCycleInterpolation([In] int feedbackTypeEnumVal);

		/// <summary>
		/// This is the only member IMotionSafety2 adds to its base. It has no new modifier because
		/// nothing inherited has this signature.
		/// </summary>
		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
		int[] get_SafetyFeedbackDevices();
	}

	/// <summary>
	/// The same layout rule applies here. Everything from IMotionSafety2, including
	/// get_SafetyFeedbackDevices, is redeclared in order before the single addition.
	/// </summary>
	[ComImport]
	[Guid("A089FDEB-F7C0-4842-8A0C-BBC347BD40B0")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMotionSafety3 : IMotionSafety2
	{
		/// <summary>
		/// The indexer is redeclared with the same IndexerName and DispId, so the CatalogNumber
		/// accessors keep their first slots in this interface's vtable.
		/// </summary>
		[IndexerName("CatalogNumber")]
		[DispId(1)]
		new string this[[In] int feedbackChannel]
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		new bool IsMemberSupported([In][MarshalAs(UnmanagedType.BStr)] string memberName);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void NumberOfInputs(out int NumberOfInputs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		new void NumberOfOutputs(out int NumberOfOutputs);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void NumberOfTestOutputs(out int NumberOfTestOutputs);

		[DispId(6)]
		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object get_Value([In][MarshalAs(UnmanagedType.BStr)] string memberName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[SpecialName]
		new void set_Value([In][MarshalAs(UnmanagedType.BStr)] string memberName, [In][MarshalAs(UnmanagedType.Struct)] object Value);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object get_MinValue([In][MarshalAs(UnmanagedType.BStr)] string memberName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object get_MaxValue([In][MarshalAs(UnmanagedType.BStr)] string memberName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		[SpecialName]
		new int get_EnumValue([In][MarshalAs(UnmanagedType.BStr)] string memberName);

		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		new void set_EnumValue([In][MarshalAs(UnmanagedType.BStr)] string memberName, [In] int EnumValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
		new string[] get_EnumStrings([In][MarshalAs(UnmanagedType.BStr)] string memberName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
		new string[] get_EnumValues([In][MarshalAs(UnmanagedType.BStr)] string memberName);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
		new int[] GetFeedbackTypesAndSILRating([In] int feedbackObjectInstance, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out int[] ppSILValues);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		[SpecialName]
		new void set_PrimaryFeedbackDevice([In] int SafetyInstanceIndex, [In] int p1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
		new string[] get_MotorList([In] int feedbackObjectInstance);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		new bool get_MotorData([In][MarshalAs(UnmanagedType.BStr)] string motorCatalogNumber, out ushort pdriveMotorFeedbackType, out uint pfeedbackCycles, out byte pSILRating, out uint pinterpFactor, out uint pmotorUnits, out float pmaxVelocity);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SafetyFeedbackPorts([In] int SafetyInstanceIndex, [In] int feedbackChannel, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out int[] ppFeedbackObjectInstanceNumbers, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] ppDescriptions);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void get_SafetyFeedbackDeviceAssignments([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out int[] ppDevicePortNumbers, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out int[] ppCardTypes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		new void put_SafetyFeedbackDeviceAssignments([In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] int[] pDevicePortNumbers, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] int[] pCardTypes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		new void SafetyFeedbackDeviceChannelCount([In] int CardType, out int pChannelCount);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		new bool IsMotionDatabaseSupported();

		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new bool IsSafetyFunctionSupported([In][MarshalAs(UnmanagedType.BStr)] string safetyFunction);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		new int GetDefaultCycleResolution([In] int feedbackUnitsEnumVal, [In] int feedbackTypeEnumVal);

		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new int GetDefaultCycleInterpolation([In] int feedbackTypeEnumVal);

		/// <summary>
		/// Redeclared with new so it keeps its slot after the inherited members and ahead of
		/// IsFeedbackPortFixed.
		/// </summary>
		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
		new int[] get_SafetyFeedbackDevices();

		/// <summary>
		/// Added by IMotionSafety3 and declared last, so it takes the final vtable slot. It returns
		/// a bool for a safety instance index and feedback channel, the same pair of arguments
		/// SafetyFeedbackPorts takes.
		/// </summary>
		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsFeedbackPortFixed([In] int SafetyInstanceIndex, [In] int feedbackChannel);
	}
}

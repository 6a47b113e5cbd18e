/*
 * Declares a dual COM interface for reading the limits and enumeration data of named members,
 * resetting cyclic counts and fetching a per-axis drive object. Its members can be called by
 * vtable slot, in declaration order, or by DispId.
 */
namespace Interop.PSMotionIO
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  [ComImport, Guid("98D83E94-79F2-414A-80E2-9390F087EC9B"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
  public interface IMotion
  {
    #region Interop.PSMotionIO.IMotion Members
    /// <summary>
    /// The VARIANT result is boxed to whatever type the server puts in it, so callers should check
    /// the runtime type before casting.
    /// </summary>
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_MinValue([MarshalAs(UnmanagedType.BStr), In] string memberName);

    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_MaxValue([MarshalAs(UnmanagedType.BStr), In] string memberName);

    /// <summary>
    /// Shares DispId 4 with set_EnumValue, so over IDispatch the pair acts as one read/write member
    /// keyed by memberName.
    /// </summary>
    [DispId(4)]
    int get_EnumValue([MarshalAs(UnmanagedType.BStr), In] string memberName);
    [DispId(4)]
    void set_EnumValue([MarshalAs(UnmanagedType.BStr), In] string memberName, [In] int EnumValue);

    [DispId(5)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
    string[] get_EnumStrings([MarshalAs(UnmanagedType.BStr), In] string memberName);

    [DispId(6)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
    string[] get_EnumValues([MarshalAs(UnmanagedType.BStr), In] string memberName);

    [DispId(10)]
    void ResetCyclicRWCounts();

    /// <summary>
    /// Returns a bare IUnknown, which the caller casts to the interface it wants.
    /// </summary>
    [DispId(11)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object GetCipDrive([In] int AxisIndex);
    #endregion
  }
}

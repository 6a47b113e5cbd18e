/*
 * Declares a dual COM interface for feedback devices. It repeats the device-assignment calls of
 * the digital I/O interface under its own GUID, then adds per-axis calls that list, describe, read
 * and set feedback port assignments. The two are distinct COM interfaces, so an object that
 * implements one must still be queried separately for the other.
 */
namespace Interop.PSMotionIO
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  [ComImport, Guid("B1064A57-6650-4E80-A76A-1AE98B532D72"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
  public interface IMotionFeedback
  {
    // Methods:
    [DispId(1)]
    void GetDeviceAssignments([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] PortNumbers, 
      [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] DeviceIDs);

    [DispId(2)]
    void SetDeviceAssignments([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4), In] int[] PortNumbers, 
      [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4), In] int[] DeviceIDs);

    [DispId(3)]
    void DeleteDeviceAssignments();

    [DispId(4)]
    void GetMaxDeviceAssignments(out int MaxAssignments);

    [DispId(5)]
    void GetDevices([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] DeviceIDs, 
      [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] CatalogNumbers);

    [DispId(6)]
    void GetDevicePorts([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] PortNumbers, 
      [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] PortDescriptions);

    [DispId(7)]
    void GetCompatiblePortsForDevice([In] int DeviceID, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] PortNumbers, 
      [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] PortDescriptions);

    /// <summary>
    /// DispIds are scoped per interface: here DispId 8 returns a channel count, while the digital
    /// I/O interface uses DispId 8 for its input count.
    /// </summary>
    [DispId(8)]
    void GetDeviceChannelCount([In] int DeviceID, out int ChannelCount);

    [DispId(9)]
    void GetFeedbackPortsForAxis([In] int AxisIndex, [In] int AxisPortIndex,
      [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] PortNumbers, 
      [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] PortDescriptions);

    [DispId(10)]
    void GetFixedMotorFeedbackPortDescription([In] int AxisIndex, [MarshalAs(UnmanagedType.BStr)] out string PortDescription);

    [DispId(11)]
    void GetFixedLoadFeedbackPortDescription([In] int AxisIndex, [MarshalAs(UnmanagedType.BStr)] out string PortDescription);

    [DispId(12)]
    void GetFeedbackPortAssignmentForAxis([In] int AxisIndex, [In] int AxisPortIndex, out int PortNumber);

    [DispId(13)]
    void SetFeedbackPortAssignmentForAxis([In] int AxisIndex, [In] int AxisPortIndex, [In] int PortNumber);
  }
}

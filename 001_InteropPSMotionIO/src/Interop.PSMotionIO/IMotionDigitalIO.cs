/*
 * Declares a dual COM interface for assigning digital I/O devices to ports. Callers read the
 * devices, their ports and the compatible ports, write port-to-device assignments, and query input
 * and output counts. Each method returns void, so a failing HRESULT is thrown as a managed
 * exception rather than returned as a code.
 */
namespace Interop.PSMotionIO
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  [ComImport, Guid("52A04348-B677-4B7D-970A-B93F6D436A99"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
  public interface IMotionDigitalIO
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

    /// <summary>
    /// The limit comes back through the out parameter, not through the return value.
    /// </summary>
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

    [DispId(8)]
    void GetDeviceInputCount([In] int DeviceID, out int Value);

    [DispId(9)]
    void GetDeviceOutputCount([In] int DeviceID, out int Value);

    [DispId(10)]
    void GetDeviceInputCountPerAxis([In] int DeviceID, [In] int AxisNumber, out int Value);

    [DispId(11)]
    void GetDeviceOutputCountPerAxis([In] int DeviceID, [In] int AxisNumber, out int Value);
  }
}

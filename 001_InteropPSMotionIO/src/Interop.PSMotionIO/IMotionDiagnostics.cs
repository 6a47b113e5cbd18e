/*
 * Declares a dual COM interface that exposes a status object, a reset call and a connection-fault
 * flag. By default the bool getter is marshaled as a VARIANT_BOOL.
 */
namespace Interop.PSMotionIO
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  [ComImport, Guid("A808F2B3-3108-47E5-8C7B-5B6ADB80445C"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
  public interface IMotionDiagnostics
  {
    #region Interop.PSMotionIO.IMotionDiagnostics Members
    [DispId(1)]
    object StatusTag { [DispId(1)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }

    [DispId(2)]
    void Reset();

    [DispId(3)]
    bool IsConnectionFaulted { [DispId(3)] get; }
    #endregion
  }
}

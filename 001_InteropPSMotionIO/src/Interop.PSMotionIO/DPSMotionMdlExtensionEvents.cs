/*
 * Declares a dispatch-only event interface; its single member is invoked through IDispatch by
 * DispId 1, so the DispId must not change.
 */
namespace Interop.PSMotionIO
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  [ComImport, Guid("7420BCCC-572D-4007-834A-F99CD24EDF99"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
  public interface DPSMotionMdlExtensionEvents
  {
    // Methods:
    [DispId(1)]
    void AxisCollectionChanged();
  }
}

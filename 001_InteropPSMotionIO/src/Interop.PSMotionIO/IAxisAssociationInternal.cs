/*
 * Declares a vtable-only COM interface for axis feedback ports. With no IDispatch, calls bind by
 * declaration order, so reordering members shifts the slots and calls the wrong native method.
 */
namespace Interop.PSMotionIO
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  [ComImport, Guid("24E23CCA-2AFE-48AD-8111-6D600EDBF5A8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FNonExtensible)]
  public interface IAxisAssociationInternal
  {
    // Methods:
    void FilterFeedbackPorts([In] int AxisIndex, [In] int AxisPortIndex,
      [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] FeedbackPortNumbers,
      [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] FeedbackPortDescriptions);

    void DirtyFeedbackPort([In] int AxisIndex, [In] int PortIndex);
  }
}

/*
 * Event view of the _IMotionEvents source interface: adding or removing a handler for either axis
 * event goes through _IMotionEvents_EventProvider, named in the attribute.
 */
namespace Interop.PSMotionIO
{
  using System.Runtime.InteropServices;

  [ComEventInterface(typeof(_IMotionEvents), typeof(_IMotionEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
  public interface _IMotionEvents_Event
  {
    // Events:
    event _IMotionEvents_AxisModuleAssociationChangeEventHandler AxisModuleAssociationChange;

    event _IMotionEvents_AxisCollectionChangeEventHandler AxisCollectionChange;
  }
}

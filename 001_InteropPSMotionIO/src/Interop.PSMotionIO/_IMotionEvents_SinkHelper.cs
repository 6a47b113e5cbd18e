/*
 * Implements the motion event interface by forwarding each of its two event calls to a delegate
 * field, and does nothing while that field is null. The cookie field starts at zero and is public,
 * so code outside the class can set it.
 */
namespace Interop.PSMotionIO
{
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _IMotionEvents_SinkHelper : _IMotionEvents
  {
    #region _IMotionEvents_SinkHelper Members
    public _IMotionEvents_AxisModuleAssociationChangeEventHandler m_AxisModuleAssociationChangeDelegate;
    public _IMotionEvents_AxisCollectionChangeEventHandler m_AxisCollectionChangeDelegate;

    public int m_dwCookie;

    public void AxisModuleAssociationChange() {
      // Checking for null before the call means an event that arrives with no subscriber is
      // dropped instead of throwing a NullReferenceException.
      if (m_AxisModuleAssociationChangeDelegate != null) {
        m_AxisModuleAssociationChangeDelegate();
        return;
      }
    }

    public void AxisCollectionChange() {
      if (m_AxisCollectionChangeDelegate != null) {
        m_AxisCollectionChangeDelegate();
        return;
      }
    }
    #endregion

    #region _IMotionEvents_SinkHelper Constructor
    internal _IMotionEvents_SinkHelper() {
      m_dwCookie = 0;
      m_AxisModuleAssociationChangeDelegate = null;
      m_AxisCollectionChangeDelegate = null;
    }
    #endregion
  }
}

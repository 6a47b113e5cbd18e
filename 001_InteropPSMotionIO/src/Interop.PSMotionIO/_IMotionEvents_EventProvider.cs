namespace Interop.PSMotionIO
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;
  using System.Collections;

  internal sealed class _IMotionEvents_EventProvider : _IMotionEvents_Event, IDisposable
  {
    #region _IMotionEvents_EventProvider Members
    WeakReference m_wkConnectionPointContainer;
    ArrayList m_aEventSinkHelpers;
    IConnectionPoint m_ConnectionPoint;

    private void Init() {
      IConnectionPoint tmpConnectionPoint = null;
      Guid tmpIID =  new Guid(new byte[] { 0x93, 0xd4, 0x61, 0x9d, 0x45, 0x8d, 0x36, 0x48, 0xaa, 0x3a, 0x23, 0x60, 0xe0, 0x27, 0xd5, 0xe5 });
      ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);

      m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
      m_aEventSinkHelpers = new ArrayList();
    }

    public void add_AxisModuleAssociationChange(_IMotionEvents_AxisModuleAssociationChangeEventHandler handler) {
      lock (this) {
        if (m_ConnectionPoint == null) {
          Init();
        }

        _IMotionEvents_SinkHelper helper = new _IMotionEvents_SinkHelper();
        int tmpCookie = 0;
        this.m_ConnectionPoint.Advise(helper, out tmpCookie);
        helper.m_dwCookie = tmpCookie;
        helper.m_AxisModuleAssociationChangeDelegate = handler;

        m_aEventSinkHelpers.Add(helper);
      }
    }

    public void remove_AxisModuleAssociationChange(_IMotionEvents_AxisModuleAssociationChangeEventHandler handler) {
      lock (this) {
        if (m_aEventSinkHelpers != null) {
          int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
          for (int i = 0; i < aEventSinkHelpersCount; i++) {
            _IMotionEvents_SinkHelper helper = ((_IMotionEvents_SinkHelper)(m_aEventSinkHelpers[i]));
            if (helper.m_AxisModuleAssociationChangeDelegate != null && helper.m_AxisModuleAssociationChangeDelegate.Equals(handler)) {
              m_aEventSinkHelpers.RemoveAt(i);
              this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              if (aEventSinkHelpersCount <= 1) {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              break;
            }
          }
        }
      }
    }

    public void add_AxisCollectionChange(_IMotionEvents_AxisCollectionChangeEventHandler handler) {
      lock (this) {
        if (m_ConnectionPoint == null) {
          Init();
        }

        _IMotionEvents_SinkHelper helper = new _IMotionEvents_SinkHelper();
        int tmpCookie = 0;
        this.m_ConnectionPoint.Advise(helper, out tmpCookie);
        helper.m_dwCookie = tmpCookie;
        helper.m_AxisCollectionChangeDelegate = handler;

        m_aEventSinkHelpers.Add(helper);
      }
    }

    public void remove_AxisCollectionChange(_IMotionEvents_AxisCollectionChangeEventHandler handler) {
      lock (this) {
        if (m_aEventSinkHelpers != null) {
          int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
          for (int i = 0; i < aEventSinkHelpersCount; i++) {
            _IMotionEvents_SinkHelper helper = ((_IMotionEvents_SinkHelper)(m_aEventSinkHelpers[i]));
            if (helper.m_AxisCollectionChangeDelegate != null && helper.m_AxisCollectionChangeDelegate.Equals(handler)) {
              m_aEventSinkHelpers.RemoveAt(i);
              this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              if (aEventSinkHelpersCount <= 1) {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              break;
            }
          }
        }
      }
    }

    event _IMotionEvents_AxisModuleAssociationChangeEventHandler _IMotionEvents_Event.AxisModuleAssociationChange {
      add { add_AxisModuleAssociationChange(value); }
      remove { remove_AxisModuleAssociationChange(value); }
    }

    event _IMotionEvents_AxisCollectionChangeEventHandler _IMotionEvents_Event.AxisCollectionChange {
      add { add_AxisCollectionChange(value); }
      remove { remove_AxisCollectionChange(value); }
    }
    #endregion

    #region _IMotionEvents_EventProvider Constructor
    public _IMotionEvents_EventProvider(Object connectionPointContainer) {
      m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
    }
    #endregion

    #region IDisposable Members
    public void Dispose() {
      lock (this) {
        if (m_ConnectionPoint != null) {
          foreach (_IMotionEvents_SinkHelper helper in m_aEventSinkHelpers) {
            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
          }
          Marshal.ReleaseComObject(m_ConnectionPoint);
          m_ConnectionPoint = null;
          m_aEventSinkHelpers = null;
        }
      }
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}

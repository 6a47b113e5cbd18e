/*
 * Connects .NET event handlers to a COM object's connection point for the _IMotionEvents
 * interface. Each subscription creates its own sink helper, which is advised on the connection
 * point with its own cookie and kept in one list shared by both events. The connection point is
 * looked up on the first subscription. It is released when the last helper is removed or on
 * Dispose, and a later subscription looks it up again. All of these steps run under a lock on the
 * instance.
 */
namespace Interop.PSMotionIO
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;
  using System.Collections;

  internal sealed class _IMotionEvents_EventProvider : _IMotionEvents_Event, IDisposable
  {
    #region _IMotionEvents_EventProvider Members
    /// <summary>
    /// Held weakly, so this provider does not keep the COM object alive; Init reads Target when the
    /// first handler subscribes.
    /// </summary>
    WeakReference m_wkConnectionPointContainer;
    /// <summary>
    /// Sink helpers for both events share this one list, and its count decides when the connection
    /// point is released.
    /// </summary>
    ArrayList m_aEventSinkHelpers;
    IConnectionPoint m_ConnectionPoint;

    private void Init() {
      IConnectionPoint tmpConnectionPoint = null;
      Guid tmpIID = typeof(_IMotionEvents).GUID;
      ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);

      m_ConnectionPoint = tmpConnectionPoint;
      m_aEventSinkHelpers = new ArrayList();
    }

    public void add_AxisModuleAssociationChange(_IMotionEvents_AxisModuleAssociationChangeEventHandler handler) {
      lock (this) {
        if (m_ConnectionPoint == null) {
          // This lookup runs on the first subscription, and again after the last handler was
          // removed or Dispose ran.
          Init();
        }

        // Every call gets a separate helper and cookie, so adding the same handler twice advises
        // twice and needs two removals.
        _IMotionEvents_SinkHelper helper = new _IMotionEvents_SinkHelper();
        this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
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
            // Helpers created for the other event have a null delegate here and are skipped.
            // Because of the break, only the first matching helper is removed.
            if (helper.m_AxisModuleAssociationChangeDelegate != null && helper.m_AxisModuleAssociationChangeDelegate.Equals(handler)) {
              m_aEventSinkHelpers.RemoveAt(i);
              this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              // The count was taken before RemoveAt. With two helpers, removing one keeps the
              // connection point. Removing the last one (count 1) releases it and resets state, so
              // the next add calls Init.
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
        this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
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
              // Same release rule as for AxisModuleAssociationChange; the count includes helpers
              // of both events.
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
          // Unadvises every remaining helper for both events before the single release of the
          // connection point.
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

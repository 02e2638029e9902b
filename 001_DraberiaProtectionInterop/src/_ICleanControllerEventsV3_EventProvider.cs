/*
 * Connects .NET handlers to the three events DeleteQuarantineItemsComplete,
 * QuarantineItemDeletedStatus and QuarantineItemRestoredStatus of a COM object through its
 * connection point. The sink helper implements the event interface and forwards each incoming call
 * to its delegate when one is set. The provider holds the source weakly and finds the connection
 * point on the first add. It then advises one sink per added handler, and all three events share
 * one list. A remove unadvises the first sink with an equal handler and releases the connection
 * point once the list is empty. Add and remove both lock on the provider.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Draberia.Protection.Interop;

[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class _ICleanControllerEventsV3_SinkHelper : _ICleanControllerEventsV3
{
   /// <summary>
   /// Each sink is created for one handler, so only one of these three fields is set and the other
   /// two keep the null from the constructor.
   /// </summary>
   public _ICleanControllerEventsV3_DeleteQuarantineItemsCompleteEventHandler m_DeleteQuarantineItemsCompleteDelegate;
   public _ICleanControllerEventsV3_QuarantineItemDeletedStatusEventHandler m_QuarantineItemDeletedStatusDelegate;
   public _ICleanControllerEventsV3_QuarantineItemRestoredStatusEventHandler m_QuarantineItemRestoredStatusDelegate;
   /// <summary>
   /// Cookie from Advise, kept for the Unadvise call in the remove methods.
   /// </summary>
   public int m_dwCookie;
   public void DeleteQuarantineItemsComplete(_ClientType clientType, string requestId, _CCErrorCode errorCode, int count)
   {
      if (m_DeleteQuarantineItemsCompleteDelegate != null)
      {
         m_DeleteQuarantineItemsCompleteDelegate(clientType, requestId, errorCode, count);
      }
   }

   /// <summary>
   /// Passes its seven arguments through unchanged. With no delegate set, it returns without doing
   /// anything, which is how sinks for the other two events ignore this call.
   /// </summary>
   public void QuarantineItemDeletedStatus(_ClientType clientType, string requestId, string uri, string path, string detail, _CCErrorCode errorCode, int status)
   {
      if (m_QuarantineItemDeletedStatusDelegate != null)
      {
         m_QuarantineItemDeletedStatusDelegate(clientType, requestId, uri, path, detail, errorCode, status);
      }
   }

   public void QuarantineItemRestoredStatus(_ClientType clientType, string requestId, string uri, string path, string detail, _CCErrorCode errorCode, int status)
   {
      if (m_QuarantineItemRestoredStatusDelegate != null)
      {
         m_QuarantineItemRestoredStatusDelegate(clientType, requestId, uri, path, detail, errorCode, status);
      }
   }

   internal _ICleanControllerEventsV3_SinkHelper()
   {
      m_dwCookie = 0;
      m_DeleteQuarantineItemsCompleteDelegate = null;
      m_QuarantineItemDeletedStatusDelegate = null;
      m_QuarantineItemRestoredStatusDelegate = null;
   }
}

internal sealed partial class _ICleanControllerEventsV3_EventProvider : _ICleanControllerEventsV3_Event, IDisposable
{
   /// <summary>
   /// Weak reference to the source's container, read only by Init.
   /// </summary>
   private WeakReference m_wkConnectionPointContainer;
   private System.Collections.ArrayList m_aEventSinkHelpers;
   /// <summary>
   /// Null until the first add and again after the last remove; the add methods test it to decide
   /// whether Init must run.
   /// </summary>
   private IConnectionPoint m_ConnectionPoint;
   /// <summary>
   /// Init runs only while m_ConnectionPoint is null, and the list is null then too, so creating a
   /// new list loses no sinks.
   /// </summary>
   private void Init()
   {
      IConnectionPoint tempConnectionPoint = null;
      // Interface ID of the event interface requested from the container.
      Guid IID_ICleanControllerEventsV3 = new Guid(new byte[] { 0x20, 0x2a, 0x1c, 0xd8, 0x3d, 0xd0, 0xd4, 0x40, 0xa3, 0x71, 0xa4, 0x99, 0x63, 0x3a, 0x2a, 0xd3 });
      ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IID_ICleanControllerEventsV3, out tempConnectionPoint);
      m_ConnectionPoint = tempConnectionPoint;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
   }

   /// <summary>
   /// Each call adds one sink with its own Advise cookie, even when the same handler was added
   /// before.
   /// </summary>
   public void add_DeleteQuarantineItemsComplete(_ICleanControllerEventsV3_DeleteQuarantineItemsCompleteEventHandler handler)
   {
      bool lockTaken = false;
      try
      {
         Monitor.Enter(this, ref lockTaken);
         if (m_ConnectionPoint == null)
         {
            Init();
         }

         _ICleanControllerEventsV3_SinkHelper eventSink = new _ICleanControllerEventsV3_SinkHelper();
         int iCookie = 0;
         // If Advise throws, the sink is not added to the list and the finally block still
         // releases the lock.
         m_ConnectionPoint.Advise(eventSink, out iCookie);
         eventSink.m_dwCookie = iCookie;
         eventSink.m_DeleteQuarantineItemsCompleteDelegate = handler;
         m_aEventSinkHelpers.Add(eventSink);
      }
      finally
      {
         if (lockTaken)
         {
            Monitor.Exit(this);
         }
      }
   }

   /// <summary>
   /// Removes the first sink whose DeleteQuarantineItemsComplete handler equals the given one. An
   /// unknown handler, or a provider with no sinks, leaves everything unchanged.
   /// </summary>
   public void remove_DeleteQuarantineItemsComplete(_ICleanControllerEventsV3_DeleteQuarantineItemsCompleteEventHandler handler)
   {
      bool lockTaken = false;
      try
      {
         Monitor.Enter(this, ref lockTaken);
         if (m_aEventSinkHelpers != null)
         {
            // Count taken before RemoveAt; the break right after the removal keeps the loop from
            // running on with this count once the list has shrunk.
            int numEventSinks = m_aEventSinkHelpers.Count;
            for (int i = 0; i < numEventSinks; i++)
            {
               _ICleanControllerEventsV3_SinkHelper eventSink = (_ICleanControllerEventsV3_SinkHelper)m_aEventSinkHelpers[i];
               if (eventSink.m_DeleteQuarantineItemsCompleteDelegate != null && eventSink.m_DeleteQuarantineItemsCompleteDelegate.Equals(handler))
               {
                  m_aEventSinkHelpers.RemoveAt(i);
                  m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                  // Example: handler A on DeleteQuarantineItemsComplete and handler B on
                  // QuarantineItemRestoredStatus give two sinks. Removing A sees numEventSinks 2
                  // and keeps the connection for B. Removing B then sees 1, releases the
                  // connection point and nulls both fields.
                  if (numEventSinks == 1)
                  {
                     Marshal.ReleaseComObject(m_ConnectionPoint);
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }
      finally
      {
         if (lockTaken)
         {
            Monitor.Exit(this);
         }
      }
   }

   /// <summary>
   /// Shares the connection point and the list with the other two events, so Init runs only if no
   /// handler of any of the three is currently added.
   /// </summary>
   public void add_QuarantineItemDeletedStatus(_ICleanControllerEventsV3_QuarantineItemDeletedStatusEventHandler handler)
   {
      bool lockTaken = false;
      try
      {
         Monitor.Enter(this, ref lockTaken);
         if (m_ConnectionPoint == null)
         {
            Init();
         }

         _ICleanControllerEventsV3_SinkHelper eventSink = new _ICleanControllerEventsV3_SinkHelper();
         int iCookie = 0;
         m_ConnectionPoint.Advise(eventSink, out iCookie);
         eventSink.m_dwCookie = iCookie;
         // Set after Advise returns, so until this line the connected sink has no delegate and its
         // null check drops any call.
         eventSink.m_QuarantineItemDeletedStatusDelegate = handler;
         m_aEventSinkHelpers.Add(eventSink);
      }
      finally
      {
         if (lockTaken)
         {
            Monitor.Exit(this);
         }
      }
   }

   /// <summary>
   /// Only m_QuarantineItemDeletedStatusDelegate is compared, so a sink holding an equal delegate
   /// for another event is left alone.
   /// </summary>
   public void remove_QuarantineItemDeletedStatus(_ICleanControllerEventsV3_QuarantineItemDeletedStatusEventHandler handler)
   {
      bool lockTaken = false;
      try
      {
         Monitor.Enter(this, ref lockTaken);
         if (m_aEventSinkHelpers != null)
         {
            int numEventSinks = m_aEventSinkHelpers.Count;
            for (int i = 0; i < numEventSinks; i++)
            {
               _ICleanControllerEventsV3_SinkHelper eventSink = (_ICleanControllerEventsV3_SinkHelper)m_aEventSinkHelpers[i];
               if (eventSink.m_QuarantineItemDeletedStatusDelegate != null && eventSink.m_QuarantineItemDeletedStatusDelegate.Equals(handler))
               {
                  m_aEventSinkHelpers.RemoveAt(i);
                  m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                  if (numEventSinks == 1)
                  {
                     Marshal.ReleaseComObject(m_ConnectionPoint);
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }
      finally
      {
         if (lockTaken)
         {
            Monitor.Exit(this);
         }
      }
   }

   /// <summary>
   /// Monitor.Enter with lockTaken lets the finally block call Exit only when the lock was actually
   /// taken.
   /// </summary>
   public void add_QuarantineItemRestoredStatus(_ICleanControllerEventsV3_QuarantineItemRestoredStatusEventHandler handler)
   {
      bool lockTaken = false;
      try
      {
         Monitor.Enter(this, ref lockTaken);
         if (m_ConnectionPoint == null)
         {
            Init();
         }

         _ICleanControllerEventsV3_SinkHelper eventSink = new _ICleanControllerEventsV3_SinkHelper();
         int iCookie = 0;
         m_ConnectionPoint.Advise(eventSink, out iCookie);
         eventSink.m_dwCookie = iCookie;
         eventSink.m_QuarantineItemRestoredStatusDelegate = handler;
         m_aEventSinkHelpers.Add(eventSink);
      }
      finally
      {
         if (lockTaken)
         {
            Monitor.Exit(this);
         }
      }
   }

   /// <summary>
   /// Delegate Equals compares target and method, so a newly built delegate for the same method and
   /// object still finds the sink added earlier.
   /// </summary>
   public void remove_QuarantineItemRestoredStatus(_ICleanControllerEventsV3_QuarantineItemRestoredStatusEventHandler handler)
   {
      bool lockTaken = false;
      try
      {
         Monitor.Enter(this, ref lockTaken);
         if (m_aEventSinkHelpers != null)
         {
            int numEventSinks = m_aEventSinkHelpers.Count;
            for (int i = 0; i < numEventSinks; i++)
            {
               _ICleanControllerEventsV3_SinkHelper eventSink = (_ICleanControllerEventsV3_SinkHelper)m_aEventSinkHelpers[i];
               if (eventSink.m_QuarantineItemRestoredStatusDelegate != null && eventSink.m_QuarantineItemRestoredStatusDelegate.Equals(handler))
               {
                  m_aEventSinkHelpers.RemoveAt(i);
                  m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                  if (numEventSinks == 1)
                  {
                     Marshal.ReleaseComObject(m_ConnectionPoint);
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }
      finally
      {
         if (lockTaken)
         {
            Monitor.Exit(this);
         }
      }
   }

   // Constructor
   public _ICleanControllerEventsV3_EventProvider(Object RCW)
   {
      // The cast fails at once with InvalidCastException if RCW does not implement
      // IConnectionPointContainer. The weak reference, which does not track resurrection, does not
      // keep the COM object alive.
      m_wkConnectionPointContainer = new WeakReference(((IConnectionPointContainer)RCW), false);
   }

   public void Dispose()
   {
      ReleaseSinks();
      // Asks the runtime to skip finalization of this object, since Dispose has already run.
      GC.SuppressFinalize(this);
   }
}

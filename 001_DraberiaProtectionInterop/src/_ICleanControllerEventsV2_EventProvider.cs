/*
 * Connects .NET handlers to the RestoreQuarantineItemsComplete event of a COM object through its
 * connection point. The provider holds the object's IConnectionPointContainer weakly and finds the
 * connection point on the first add. For each added handler it advises a new sink helper, which
 * the COM side calls and which forwards to the handler. Removing the last handler releases the
 * connection point, so a later add looks it up again.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Draberia.Protection.Interop;

[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class _ICleanControllerEventsV2_SinkHelper : _ICleanControllerEventsV2
{
   public _ICleanControllerEventsV2_RestoreQuarantineItemsCompleteEventHandler m_RestoreQuarantineItemsCompleteDelegate;
   /// <summary>
   /// Cookie returned by Advise for this sink; remove passes it to Unadvise to disconnect exactly
   /// this sink.
   /// </summary>
   public int m_dwCookie;
   public void RestoreQuarantineItemsComplete(_ClientType clientType, string requestId, _CCErrorCode errorCode, int count)
   {
      // Advise runs before the delegate is stored, so a call arriving in that gap finds null and
      // is dropped.
      if (m_RestoreQuarantineItemsCompleteDelegate != null)
      {
         m_RestoreQuarantineItemsCompleteDelegate(clientType, requestId, errorCode, count);
      }
   }

   internal _ICleanControllerEventsV2_SinkHelper()
   {
      m_dwCookie = 0;
      m_RestoreQuarantineItemsCompleteDelegate = null;
   }
}

internal sealed partial class _ICleanControllerEventsV2_EventProvider : _ICleanControllerEventsV2_Event, IDisposable
{
   private WeakReference m_wkConnectionPointContainer;
   private System.Collections.ArrayList m_aEventSinkHelpers;
   private IConnectionPoint m_ConnectionPoint;
   /// <summary>
   /// Runs under the add lock whenever m_ConnectionPoint is null, both before the first add and
   /// after the last remove.
   /// </summary>
   private void Init()
   {
      IConnectionPoint tempConnectionPoint = null;
      // Interface ID of the event interface whose connection point is requested.
      Guid IID_ICleanControllerEventsV2 = new Guid(new byte[] { 0x57, 0xab, 0xa6, 0x63, 0x79, 0x46, 0x29, 0x45, 0xb7, 0x8d, 0x14, 0x35, 0x47, 0xb2, 0x27, 0x99 });
      ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IID_ICleanControllerEventsV2, out tempConnectionPoint);
      m_ConnectionPoint = tempConnectionPoint;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
   }

   public void add_RestoreQuarantineItemsComplete(_ICleanControllerEventsV2_RestoreQuarantineItemsCompleteEventHandler handler)
   {
      bool lockTaken = false;
      try
      {
         Monitor.Enter(this, ref lockTaken);
         if (m_ConnectionPoint == null)
         {
            Init();
         }

         _ICleanControllerEventsV2_SinkHelper eventSink = new _ICleanControllerEventsV2_SinkHelper();
         int iCookie = 0;
         // If Advise throws, the sink is never added to the list and the finally block still
         // releases the lock.
         m_ConnectionPoint.Advise(eventSink, out iCookie);
         eventSink.m_dwCookie = iCookie;
         eventSink.m_RestoreQuarantineItemsCompleteDelegate = handler;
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

   public void remove_RestoreQuarantineItemsComplete(_ICleanControllerEventsV2_RestoreQuarantineItemsCompleteEventHandler handler)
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
               _ICleanControllerEventsV2_SinkHelper eventSink = (_ICleanControllerEventsV2_SinkHelper)m_aEventSinkHelpers[i];
               // Only the first sink whose handler equals the given one is removed, so a handler
               // added twice needs two removes.
               if (eventSink.m_RestoreQuarantineItemsCompleteDelegate != null && eventSink.m_RestoreQuarantineItemsCompleteDelegate.Equals(handler))
               {
                  m_aEventSinkHelpers.RemoveAt(i);
                  m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                  // numEventSinks is the count before RemoveAt, so 1 means the list is now empty.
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
   public _ICleanControllerEventsV2_EventProvider(Object RCW)
   {
      // The cast throws InvalidCastException when RCW lacks IConnectionPointContainer; the weak
      // reference leaves the COM object's lifetime to others.
      m_wkConnectionPointContainer = new WeakReference(((IConnectionPointContainer)RCW), false);
   }

   public void Dispose()
   {
      ReleaseSinks();
      // Tells the runtime not to run a finalizer for this object, since Dispose has already run.
      GC.SuppressFinalize(this);
   }
}

/*
 * Connects .NET handlers to seven events of a COM object through its connection point; these
 * include CleanStateChanged, QuarantineItemAdded, StartupComplete and ItemRemediated. All seven
 * add methods share one lazily found connection point and one list of sink helpers, and each add
 * advises a fresh sink that carries only that handler. Each remove searches the shared list and
 * unadvises the first sink holding an equal handler. When that sink was the last one for any
 * event, the remove also releases the connection point. Every add and remove locks on the
 * provider, so the connection point and the list change one call at a time.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Draberia.Protection.Interop;

internal sealed partial class _ICleanControllerEvents_EventProvider : _ICleanControllerEvents_Event, IDisposable
{
   /// <summary>
   /// Held weakly so the provider does not keep the COM source alive; read only by Init.
   /// </summary>
   private WeakReference m_wkConnectionPointContainer;
   /// <summary>
   /// Sinks of every event in one list, in the order they were added; null before the first add and
   /// after the last remove.
   /// </summary>
   private System.Collections.ArrayList m_aEventSinkHelpers;
   /// <summary>
   /// Null means not connected. Add methods test this field and remove methods test the list, which
   /// is safe because Init sets both and the last remove nulls both.
   /// </summary>
   private IConnectionPoint m_ConnectionPoint;
   /// <summary>
   /// Looks up the connection point for the interface ID below and starts an empty sink list.
   /// Called under the lock by any add that finds m_ConnectionPoint null.
   /// </summary>
   private void Init()
   {
      IConnectionPoint tempConnectionPoint = null;
      // Interface ID of the event interface whose connection point is requested from the
      // container.
      Guid IID_ICleanControllerEvents = new Guid(new byte[] { 0x8b, 0x22, 0x2e, 0xf1, 0x1d, 0x82, 0x93, 0x40, 0xb2, 0xe0, 0x7f, 0x3e, 0x16, 0x9a, 0x92, 0x5a });
      ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IID_ICleanControllerEvents, out tempConnectionPoint);
      m_ConnectionPoint = tempConnectionPoint;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
   }

   /// <summary>
   /// Each call creates its own sink and COM connection, so the same handler added twice gets two
   /// sinks and two cookies.
   /// </summary>
   public void add_CleanStateChanged(_ICleanControllerEvents_CleanStateChangedEventHandler handler)
   {
      bool lockTaken = false;
      try
      {
         Monitor.Enter(this, ref lockTaken);
         if (m_ConnectionPoint == null)
         {
            Init();
         }

         _ICleanControllerEvents_SinkHelper eventSink = new _ICleanControllerEvents_SinkHelper();
         int iCookie = 0;
         // Advise hands the sink to the COM source and returns a cookie. If it throws, the sink is
         // never listed and the finally block still releases the lock.
         m_ConnectionPoint.Advise(eventSink, out iCookie);
         eventSink.m_dwCookie = iCookie;
         eventSink.m_CleanStateChangedDelegate = handler;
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
   /// Removes one CleanStateChanged handler. It does nothing when no handler was ever added, when
   /// all have been removed, or when none equals the given one.
   /// </summary>
   public void remove_CleanStateChanged(_ICleanControllerEvents_CleanStateChangedEventHandler handler)
   {
      bool lockTaken = false;
      try
      {
         Monitor.Enter(this, ref lockTaken);
         if (m_aEventSinkHelpers != null)
         {
            // Count taken before any removal; the loop breaks right after RemoveAt, so this bound
            // is never used once the list has shrunk.
            int numEventSinks = m_aEventSinkHelpers.Count;
            for (int i = 0; i < numEventSinks; i++)
            {
               // The list is private and filled only by this class's add methods, so every entry
               // is of this sink type.
               _ICleanControllerEvents_SinkHelper eventSink = (_ICleanControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
               if (eventSink.m_CleanStateChangedDelegate != null && eventSink.m_CleanStateChangedDelegate.Equals(handler))
               {
                  m_aEventSinkHelpers.RemoveAt(i);
                  // Uses the cookie stored at add time, so only this sink is disconnected.
                  m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                  // Example: with one CleanStateChanged and one StartupComplete handler, removing
                  // either first sees numEventSinks 2 and keeps the connection. Removing the other
                  // then sees 1, releases the connection point RCW and nulls both fields, so the
                  // next add runs Init again.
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
   /// Same steps as add_CleanStateChanged, but it stores the handler in
   /// m_QuarantineItemAddedDelegate. It reuses a connection point found by an earlier add of any
   /// event.
   /// </summary>
   public void add_QuarantineItemAdded(_ICleanControllerEvents_QuarantineItemAddedEventHandler handler)
   {
      bool lockTaken = false;
      try
      {
         Monitor.Enter(this, ref lockTaken);
         if (m_ConnectionPoint == null)
         {
            Init();
         }

         _ICleanControllerEvents_SinkHelper eventSink = new _ICleanControllerEvents_SinkHelper();
         int iCookie = 0;
         m_ConnectionPoint.Advise(eventSink, out iCookie);
         eventSink.m_dwCookie = iCookie;
         eventSink.m_QuarantineItemAddedDelegate = handler;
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
   /// Compares only m_QuarantineItemAddedDelegate, so an equal delegate added for another event is
   /// not removed here.
   /// </summary>
   public void remove_QuarantineItemAdded(_ICleanControllerEvents_QuarantineItemAddedEventHandler handler)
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
               _ICleanControllerEvents_SinkHelper eventSink = (_ICleanControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
               if (eventSink.m_QuarantineItemAddedDelegate != null && eventSink.m_QuarantineItemAddedDelegate.Equals(handler))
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
   /// Locking on this serializes this add with every other add and remove of the provider, and also
   /// with any outside code that locks the provider object.
   /// </summary>
   public void add_QuarantineItemRemoved(_ICleanControllerEvents_QuarantineItemRemovedEventHandler handler)
   {
      bool lockTaken = false;
      try
      {
         Monitor.Enter(this, ref lockTaken);
         if (m_ConnectionPoint == null)
         {
            Init();
         }

         _ICleanControllerEvents_SinkHelper eventSink = new _ICleanControllerEvents_SinkHelper();
         int iCookie = 0;
         m_ConnectionPoint.Advise(eventSink, out iCookie);
         eventSink.m_dwCookie = iCookie;
         eventSink.m_QuarantineItemRemovedDelegate = handler;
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
   /// Linear scan of the shared list: with n sinks across all events it checks up to n entries and
   /// stops at the first match.
   /// </summary>
   public void remove_QuarantineItemRemoved(_ICleanControllerEvents_QuarantineItemRemovedEventHandler handler)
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
               _ICleanControllerEvents_SinkHelper eventSink = (_ICleanControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
               if (eventSink.m_QuarantineItemRemovedDelegate != null && eventSink.m_QuarantineItemRemovedDelegate.Equals(handler))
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
   /// Monitor.Enter sets lockTaken only once the lock is held, so the finally block exits only a
   /// lock this call took.
   /// </summary>
   public void add_StartupComplete(_ICleanControllerEvents_StartupCompleteEventHandler handler)
   {
      bool lockTaken = false;
      try
      {
         Monitor.Enter(this, ref lockTaken);
         if (m_ConnectionPoint == null)
         {
            Init();
         }

         _ICleanControllerEvents_SinkHelper eventSink = new _ICleanControllerEvents_SinkHelper();
         int iCookie = 0;
         m_ConnectionPoint.Advise(eventSink, out iCookie);
         eventSink.m_dwCookie = iCookie;
         eventSink.m_StartupCompleteDelegate = handler;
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
   /// Only the first equal handler goes, so if the same delegate was added twice for
   /// StartupComplete, one call here leaves one sink advised.
   /// </summary>
   public void remove_StartupComplete(_ICleanControllerEvents_StartupCompleteEventHandler handler)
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
               _ICleanControllerEvents_SinkHelper eventSink = (_ICleanControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
               if (eventSink.m_StartupCompleteDelegate != null && eventSink.m_StartupCompleteDelegate.Equals(handler))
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
   /// The handler is stored only after Advise returns, so the sink is already connected for a
   /// moment before it holds a handler.
   /// </summary>
   public void add_HistoryLogAdded(_ICleanControllerEvents_HistoryLogAddedEventHandler handler)
   {
      bool lockTaken = false;
      try
      {
         Monitor.Enter(this, ref lockTaken);
         if (m_ConnectionPoint == null)
         {
            Init();
         }

         _ICleanControllerEvents_SinkHelper eventSink = new _ICleanControllerEvents_SinkHelper();
         int iCookie = 0;
         m_ConnectionPoint.Advise(eventSink, out iCookie);
         eventSink.m_dwCookie = iCookie;
         eventSink.m_HistoryLogAddedDelegate = handler;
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
   /// Delegate Equals compares target and method, so a new delegate built from the same instance
   /// method and object matches the one that was added.
   /// </summary>
   public void remove_HistoryLogAdded(_ICleanControllerEvents_HistoryLogAddedEventHandler handler)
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
               _ICleanControllerEvents_SinkHelper eventSink = (_ICleanControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
               if (eventSink.m_HistoryLogAddedDelegate != null && eventSink.m_HistoryLogAddedDelegate.Equals(handler))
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
   /// m_aEventSinkHelpers is non-null at the Add below, because Init creates it whenever
   /// m_ConnectionPoint was null and removes null the two together.
   /// </summary>
   public void add_HistoryLogRemoved(_ICleanControllerEvents_HistoryLogRemovedEventHandler handler)
   {
      bool lockTaken = false;
      try
      {
         Monitor.Enter(this, ref lockTaken);
         if (m_ConnectionPoint == null)
         {
            Init();
         }

         _ICleanControllerEvents_SinkHelper eventSink = new _ICleanControllerEvents_SinkHelper();
         int iCookie = 0;
         m_ConnectionPoint.Advise(eventSink, out iCookie);
         eventSink.m_dwCookie = iCookie;
         eventSink.m_HistoryLogRemovedDelegate = handler;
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
   /// When numEventSinks is 1, the connection point RCW is released with Marshal.ReleaseComObject.
   /// Afterwards the list is null and any further remove returns without doing anything.
   /// </summary>
   public void remove_HistoryLogRemoved(_ICleanControllerEvents_HistoryLogRemovedEventHandler handler)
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
               _ICleanControllerEvents_SinkHelper eventSink = (_ICleanControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
               if (eventSink.m_HistoryLogRemovedDelegate != null && eventSink.m_HistoryLogRemovedDelegate.Equals(handler))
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
   /// Each successful add grows the shared list by one. For example, one handler on each of the
   /// seven events gives seven sinks and seven cookies on a single connection point.
   /// </summary>
   public void add_ItemRemediated(_ICleanControllerEvents_ItemRemediatedEventHandler handler)
   {
      bool lockTaken = false;
      try
      {
         Monitor.Enter(this, ref lockTaken);
         if (m_ConnectionPoint == null)
         {
            Init();
         }

         _ICleanControllerEvents_SinkHelper eventSink = new _ICleanControllerEvents_SinkHelper();
         int iCookie = 0;
         m_ConnectionPoint.Advise(eventSink, out iCookie);
         eventSink.m_dwCookie = iCookie;
         eventSink.m_ItemRemediatedDelegate = handler;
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
   /// A handler that is not found leaves the list, the connection point and all cookies unchanged.
   /// </summary>
   public void remove_ItemRemediated(_ICleanControllerEvents_ItemRemediatedEventHandler handler)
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
               _ICleanControllerEvents_SinkHelper eventSink = (_ICleanControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
               if (eventSink.m_ItemRemediatedDelegate != null && eventSink.m_ItemRemediatedDelegate.Equals(handler))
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
   public _ICleanControllerEvents_EventProvider(Object RCW)
   {
      // The cast throws InvalidCastException when RCW does not implement
      // IConnectionPointContainer, so a wrong object fails here rather than at the first add.
      m_wkConnectionPointContainer = new WeakReference(((IConnectionPointContainer)RCW), false);
   }

   public void Dispose()
   {
      ReleaseSinks();
      // Tells the runtime not to finalize this object, since Dispose has already run.
      GC.SuppressFinalize(this);
   }
}

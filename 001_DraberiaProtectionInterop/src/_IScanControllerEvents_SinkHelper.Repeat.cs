/*
 * Receives scan-controller event calls through the _IScanControllerEvents interface and passes
 * each one, with its arguments unchanged, to a matching delegate field. A method whose delegate is
 * null does nothing, so an event with no handler is dropped.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Draberia.Protection.Interop {

[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed partial class _IScanControllerEvents_SinkHelper : _IScanControllerEvents
{
public void ScanConfigOptionChanged(_ScanConfigOptionName pszName, object varVal) 
{
// Each forwarding method checks its delegate for null first, so an event with no handler is
// ignored rather than throwing.
if (m_ScanConfigOptionChangedDelegate != null)
{
m_ScanConfigOptionChangedDelegate(pszName, varVal);
}
}

public void NewActiveScanner(scanner pIScanner) 
{
if (m_NewActiveScannerDelegate != null)
{
m_NewActiveScannerDelegate(pIScanner);
}
}

public void ScanExclusionNotification(_ScanExclusionEventType eventType, string bstrExclusion, _ScanExclusionType exclusionType, string bstrScanner) 
{
if (m_ScanExclusionNotificationDelegate != null)
{
m_ScanExclusionNotificationDelegate(eventType, bstrExclusion, exclusionType, bstrScanner);
}
}

public void ScheduledScanNotification(_ScheduledScanEventType eventType, int scanId, _ScanType scanType, DateTime dtTime, _ScheduleFrequency scheduleFrequency, int dayOfWeek, int dayOfMonth, bool nextRunConfigChanged) 
{
if (m_ScheduledScanNotificationDelegate != null)
{
// All eight arguments are passed on in the same order, with no checking or conversion here.
m_ScheduledScanNotificationDelegate(eventType, scanId, scanType, dtTime, scheduleFrequency, dayOfWeek, dayOfMonth, nextRunConfigChanged);
}
}

public void ScanCountChanged(ulong nScansStarted, ulong nScansFinished) 
{
if (m_ScanCountChangedDelegate != null)
{
m_ScanCountChangedDelegate(nScansStarted, nScansFinished);
}
}

internal _IScanControllerEvents_SinkHelper() 
{
// The sink starts with a zero cookie and no handlers, so any event it receives before a delegate
// is assigned is dropped.
this.m_dwCookie = 0;
this.m_ScanConfigOptionChangedDelegate = null;
this.m_NewActiveScannerDelegate = null;
this.m_ScanExclusionNotificationDelegate = null;
this.m_ScheduledScanNotificationDelegate = null;
this.m_ScanCountChangedDelegate = null;
}
}
}

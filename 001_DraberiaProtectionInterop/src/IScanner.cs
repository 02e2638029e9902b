/*
 * Declares the COM dual interface for controlling and querying a scan: it can pause, resume,
 * cancel and shut down the scan, read its ID, client details, elapsed time and results, and set
 * how often progress is reported. As with the parameters interface, the runtime forwards every
 * call to the COM object. Member order must therefore match the native vtable, and the GUID must
 * match its IID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("A5091804-600E-4226-BF28-80ABFDF4AFAB")]
	[ComImport]
	public interface IScanner
	{
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void PauseScan();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ResumeScan();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void CancelScan();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetScanID([MarshalAs(UnmanagedType.BStr)] out string ppScanID);

		/// <summary>
		/// Returns the client ID as a BSTR together with a _ClientType value through a second out
		/// parameter.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetClientDetails([MarshalAs(UnmanagedType.BStr)] out string ppClientID, out _ClientType pClientType);

		/// <summary>
		/// The result text arrives as an [out, retval] BSTR, and a failing HRESULT is thrown as a
		/// COMException.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetScanResults();

		/// <summary>
		/// The frequency is unsigned 32-bit, so it has no negative values.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetScanProgressReportFrequency([In] uint frequency);

		/// <summary>
		/// The timeout is a signed 32-bit count of seconds.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Shutdown([In] int timeoutInSecs);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetIntermediateScanResults();

		/// <summary>
		/// The elapsed time in milliseconds is returned as a 64-bit signed value.
		/// </summary>
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		long GetElapsedScanTimeMs();
	}
}

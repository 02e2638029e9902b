/*
 * Mirrors a native structure field by field in declaration order with 4-byte packing, so each
 * string crosses as a BSTR pointer and NetPort as a 32-bit integer.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("BA949E46-8604-462B-8CDD-C8046D3FC47C"), StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct MwacDetection
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string NetDomain;
        [MarshalAs(UnmanagedType.BStr)]
        public string NetIPAddr;
        public int NetPort;
        [MarshalAs(UnmanagedType.BStr)]
        public string ProcessPath;
        [MarshalAs(UnmanagedType.BStr)]
        public string Direction;
        [MarshalAs(UnmanagedType.BStr)]
        public string Disposition;
    }
}

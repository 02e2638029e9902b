/*
 * Describes one quarantined object as a fixed-layout record for COM interop, with text fields
 * marshaled as BSTR and enums giving object type, outcome and parent link.
 */
using System;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// Sequential layout with 4-byte packing fixes each field's offset, so reordering or retyping
    /// fields changes what native code reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("5BC9EA87-9D3A-4D65-8AD2-0B98F1F22802")]
    public struct QuarantineData
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string QuarantineItemID;

        [MarshalAs(UnmanagedType.BStr)]
        public string ObjectPath;

        public _CCObjectType ObjectType;
        public int ThreatId;

        [MarshalAs(UnmanagedType.BStr)]
        public string ThreatName;

        [MarshalAs(UnmanagedType.BStr)]
        public string CleanTime;

        public _QuarantineResult QuarantineResult;

        [MarshalAs(UnmanagedType.BStr)]
        public string ParentID;

        public _CCLinkType RelationToParent;
    };
}

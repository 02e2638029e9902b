/*
 * Extends the quarantine record with file timestamps, MD5 and SHA-256 hashes, a rule identifier
 * and detection time, laid out sequentially with 8-byte packing for native interop.
 */
using System;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    [Guid("3EED704B-18F8-42EB-86BF-8CD1909C1662")]
    public struct QuarantineDataV3
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string QuarantineItemID;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string ObjectPath;

        public _CCObjectType ObjectType;

        public DateTime DateOfCreation;
        public DateTime DateOfModification;

        [MarshalAs(UnmanagedType.BStr)]
        public string ObjectMD5;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string ObjectSHA256;

        public uint RuleId;
        public int ThreatId;

        [MarshalAs(UnmanagedType.BStr)]
        public string ThreatName;

        public DateTime DetectedTime;
        /// <summary>
        /// Unlike QuarantineData, clean time here is a DateTime rather than a string, so the two
        /// structs cannot be used in place of each other.
        /// </summary>
        public System.DateTime CleanTime;
        public _QuarantineResult QuarantineResult;

        [MarshalAs(UnmanagedType.BStr)]
        public string ParentID;
        
        public _CCLinkType RelationToParent;
    };
}

/*
 * Declares three of the payload records that CleanService's handlers build for its events. Each
 * holds public mutable fields copied one to one from the handler's parameters, and record equality
 * compares those fields.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services
{
    public record CleanStateChangeDetails
    {
        public _ClientType ClientType;
        public string ClientID;
        public string DetectionResultsPath;
        public string DetectionResultsID;
        public _CleanState CleanState;
        public int LastErrorCode;
        /// <summary>
        /// The counts come straight from the controller notification, and nothing here checks them.
        /// </summary>
        public int NumQuarantinedItems;
        public int NumRemediatedItems;
    }

    public record QuarantineItemAddedDetails
    {
        public _ClientType ClientType;
        public string ClientID;
        public string DetectionResultsPath;
        public string DetectionResultsID;
        public string QuarantineItemId;
        public string ObjectPath;
        public _CCObjectType ObjectType;
        public int ThreatId;
        public string ThreatName;
        public string CleanTime;
        public _QuarantineResult QuarantineResult;
        public string ParentID;
        /// <summary>
        /// Receives the handler's linkType, the same value CleanService caches as RelationToParent.
        /// </summary>
        public _CCLinkType LinkType;
    }

    public record QuarantineItemRemovedDetails
    {
        public _ClientType ClientType;
        public string ClientID;
        public string DetectionResultsPath;
        public string DetectionResultsID;
        public string QuarantineItemId;
    }
}

/*
 * Record holding one traced action with its object, timestamp and telemetry flag; message and
 * experiment IDs stay null unless set.
 */
namespace PelvaZo.Services.Dto
{
    public record TraceAction
    {
        public string Action;
        public string ActionType;
        public string ObjectName;
        public string ObjectType;
        public string ObjectId;
        public DateTime Timestamp;
        public bool UseNewIrisTelemetry;
        public string? MessageId = null;
        public string? ExperimentId = null;
    }
}

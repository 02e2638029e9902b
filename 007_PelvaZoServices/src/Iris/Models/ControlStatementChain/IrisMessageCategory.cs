/*
 * Nine lowercase category strings, updates through feedback, held as constants rather than an
 * enum, so their literals are copied into callers at compile time.
 */
namespace PelvaZo.Services.Iris.Models.ControlStatementChain
{
    public static class IrisMessageCategory
    {
        public const string Updates = "updates";
        public const string Support = "support";
        public const string Retention = "retention";
        public const string Activation = "activation";
        public const string Utilization = "utilization";
        public const string Engagement = "engagement";
        public const string Conversion = "conversion";
        public const string Acquisition = "acquisition";
        public const string Feedback = "feedback";
    }
}

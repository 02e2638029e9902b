namespace PelvaZo.Services.Iris.Interpreter
{
    public static class ConditionalParameterTypes
    {
        /// <summary>
        /// This value belongs to the conditional type field, not the target field, so it is kept
        /// apart from the target constants.
        /// </summary>
        public const string ControlGroupAssignments = "control_group_assignments"; // Note: control group assignments are IN the conditional_type field, not in the target field!
        public const string Campaign = "campaign";

    }
}

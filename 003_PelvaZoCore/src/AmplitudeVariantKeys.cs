using System;
using System.Collections.Generic;


namespace PelvaZo.Core
{
    /// <summary>
    /// Stable, program-internal experiment arm identifiers used to stamp
    /// FIRE_EVENT user properties. The Amplitude experiment dashboard surfaces
    /// these keys in the variant dropdown, so they MUST be human-readable and
    /// short.
    ///
    /// Convention:
    ///   - treatment / control: A/B experiments (replace with treatment1, etc. if more arms)
    ///   - treatment1..N: multi-arm experiments
    ///   - test1..test4: bake-in multi-arm experiments where treatment1..N naming does not bake well
    ///   - on / off: feature-flag experiments that are binary by definition
    /// </summary>
    public static class AmplitudeVariantKeys
    {
        public const string On = "on";
        public const string Off = "off";

        public const string Control = "control";
        public const string Treatment = "treatment";
        public const string TreatmentOne = "treatment1";
        public const string TreatmentTwo = "treatment2";
        public const string TreatmentThree = "treatment3";
        public const string TreatmentFour = "treatment4";
        public const string TestOne = "test1";
        public const string TestTwo = "test2";
        public const string TestThree = "test3";
        public const string TestFour = "test4";

        /// <summary>
        /// Ordinal comparison, so keys are case-sensitive: "On" and "Control" are not accepted.
        /// </summary>
        static readonly HashSet<string> ALL = new HashSet<string>(StringComparer.Ordinal)
        {
            On, Off, Control, Treatment, TreatmentOne, TreatmentTwo, TreatmentThree, TreatmentFour, TestOne, TestTwo, TestThree, TestFour
        };

        /// <summary>
        /// Returns false for null or empty, then requires an exact match with one of the constants
        /// above; any new key has to be added to ALL as well or it will fail this check.
        /// </summary>
        public static bool IsValid(string variant)
        {
            return !string.IsNullOrEmpty(variant) && ALL.Contains(variant);
        }
    }
}

    /// <summary>
    /// Complete list of Measurements sent to Amplitude from MB5 UI Extensions using PostCountMetric() or PostTimeMetricInMs().
    /// Leave existing metricsnames in the list so duplicate names won't be added.
    /// Written metricnames to match the naming convention of the AmplitudeEventName but ignore UpperCamelCasing
    /// _ is used to separate the action from the object being acted upon while OS is fully capitalized
    /// </summary>
    public enum MeasurementName
    {
        ManualScansRun = 0,
        ScheduleScansRun = 1,
        WebBlocks = 2,
        ScheduledScanDetections = 3,
        ManualScanDetections = 4,
        RansomwareBlocks = 5,
        ExploitBlocks = 6,
        RtpPumBlocks = 7,
        RtpPupBlocks = 8,
        RtpMalwareBlocks = 9,
        FilesScanned = 10,
        TrustedAdvisorIssuesReported = 11,
        TrustedAdvisorIssuesResolved = 12,
        ProcessesMonitored = 13
    }

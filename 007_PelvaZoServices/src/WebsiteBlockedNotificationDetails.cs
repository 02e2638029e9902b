namespace PelvaZo.Services
{
    /// <summary>
    /// Firewall event detection information.
    /// </summary>
    public record class WebsiteBlockedNotificationDetails
    {
        /// <summary>
        /// Get or init the unique identifier of the detection.
        /// </summary>
        public string DetectionId { get; init; }

        /// <summary>
        /// Gets or init whether the detection was done in report mode (true) or block mode (false).
        /// </summary>
        public bool ReportOnly { get; init; }

        /// <summary>
        /// Get or init the blocklist that triggered the block.
        /// </summary>
        public string BlockListName { get; init; }

        /// <summary>
        /// Get or init the domain name that was blocked.
        /// </summary>
        public string Domain { get; init; }

        /// <summary>
        /// Get or init the IP address that was blocked.
        /// </summary>
        public string IpAddress { get; init; }

        /// <summary>
        /// Get or init the port number that was blocked.
        /// </summary>
        public int Port { get; init; }

        /// <summary>
        /// Get or init the application path of the process that triggered the block.
        /// </summary>
        public string ProcessPath { get; init; }

        /// <summary>
        /// Get or init the direction of the blocked connection.
        /// </summary>
        public bool Direction { get; init; }

        /// <summary>
        /// Get or init the disposition of the blocked connection (e.g., block or report).
        /// </summary>
        public bool Disposition { get; init; }

        /// <summary>
        /// Get or init the threat category of the blocked connection.
        /// </summary>
        public int ThreatCategory { get; init; }
    }
}//namespace

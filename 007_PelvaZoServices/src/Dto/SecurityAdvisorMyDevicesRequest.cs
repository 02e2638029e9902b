/*
 * Builds the JSON body for a GraphQL devices query and defines the volume records used to read its
 * result. Serializing the record gives {"query": ..., "variables": {}}. The query text is a
 * constant, so every instance sends the same text. ProductInfo and VolumeInfo follow the query's
 * volume block field by field, so a field renamed in the query needs the matching JsonPropertyName
 * renamed too.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto
{
    public record class SecurityAdvisorMyDevicesRequest
    {
        [JsonPropertyName("query")]
        public string GraphQLQuery { get { return _graphQLQuery; } }
        [JsonPropertyName("variables")]
        public object? Variables { get { return new { }; } }

        #region Private fields
        /// <summary>
        /// Whitespace and CRLF breaks are sent as part of the string. GraphQL ignores them. The
        /// current device selects the full score block; other devices select only name, platform
        /// and issue counts.
        /// </summary>
        private const string _graphQLQuery = "\r\n" +
            "            query GetMB5MyDevices {\r\n" +
            "                devices {\r\n" +
            "                    current{\r\n" +
            "                        installationToken\r\n" +
            "                        machineId\r\n" +
            "                        securityAdvisorScore {\r\n" +
            "                            computedAt\r\n" +
            "                            securityState\r\n" +
            "                            score\r\n" +
            "                            flagsDismissed\r\n" +
            "                            criticalIssues\r\n" +
            "                            warningIssues\r\n" +
            "                            infoIssues\r\n" +
            "                        }\r\n" +
            "                    }\r\n" +
            "                    other {\r\n" +
            "                        machineName\r\n" +
            "                        friendlyName                        \r\n" +
            "                        platform\r\n" +
            "                        securityAdvisorScore {\r\n" +
            "                            criticalIssues\r\n" +
            "                            warningIssues\r\n" +
            "                            infoIssues\r\n" +
            "                        }\r\n" +
            "                    }\r\n" +
            "                    volume {\r\n" +
            "                        total {\r\n" +
            "                            available\r\n" +
            "                            purchased\r\n" +
            "                            used\r\n" +
            "                        }\r\n" +
            "                        premium {\r\n" +
            "                            available\r\n" +
            "                            purchased\r\n" +
            "                            used\r\n" +
            "                        }\r\n" +
            "                        privacy {\r\n" +
            "                            available\r\n" +
            "                            purchased\r\n" +
            "                            used\r\n" +
            "                        }\r\n" +
            "                    }\r\n" +
            "                }\r\n" +
            "            }";
        #endregion
    }

    /// <summary>
    /// An absent count in the JSON leaves the int at its default of 0, not null.
    /// </summary>
    public record class ProductInfo
    {
        [JsonPropertyName("available")]
        public int Available { get; set; }
        [JsonPropertyName("purchased")]
        public int Purchased { get; set; }
        [JsonPropertyName("used")]
        public int Used { get; set; }
    }

    /// <summary>
    /// Each group is nullable, so a missing or null object in the JSON leaves that property null.
    /// </summary>
    public record class VolumeInfo
    {
        [JsonPropertyName("total")]
        public ProductInfo? Total { get; set; }
        [JsonPropertyName("premium")]
        public ProductInfo? Premium { get; set; }
        [JsonPropertyName("privacy")]
        public ProductInfo? Privacy { get; set; }
    }
}

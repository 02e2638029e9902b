/*
 * Reads a response whose data.saveSecurityAdvisorScore object holds device score info, exposed
 * here as Data.CurrentDevice.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto
{
    public record class SecurityAdvisorScoreResponse
    {
        #region Publicly available type 
        [JsonPropertyName("data")]
        public DataContent? Data { get; set; }
        #endregion

        #region Nested publicly available type definition
        public record class DataContent
        {
            /// <summary>
            /// The JSON key differs from the C# name, so this attribute alone ties the two
            /// together.
            /// </summary>
            [JsonPropertyName("saveSecurityAdvisorScore")]
            public SecurityAdvisorDeviceInfo? CurrentDevice { get; set; }
        }
        #endregion
    }
}

using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto
{
    /// <summary>
    /// The GraphQL request that saves this device's advisor item states; the reply carries the
    /// device under saveSecurityAdvisorScore, read as SecurityAdvisorScoreResponse.
    /// </summary>
    public record class SecurityAdvisorScoreRequest
    {
        private const string _graphQLQuery =
            "mutation SaveSecurityAdvisorScore($input: SecurityAdvisorItemsStates!) { saveSecurityAdvisorScore(input: $input) { name platform type issues } }";

        public SecurityAdvisorScoreRequest(SecurityAdvisorItemsStates securityAdvisorItemsStates)
        {
            Variables = new SecurityAdvisorScoreVariables { Input = securityAdvisorItemsStates };
        }

        [JsonPropertyName("query")]
        public string GraphQLQuery => _graphQLQuery;

        [JsonPropertyName("variables")]
        public SecurityAdvisorScoreVariables Variables { get; }
    }

    public record class SecurityAdvisorScoreVariables
    {
        [JsonPropertyName("input")]
        public SecurityAdvisorItemsStates Input { get; init; }
    }
}

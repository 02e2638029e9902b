using System.Collections.Specialized;
using System.Web;

namespace PelvaZo.Core.Extensions
{
    /// <summary>
    /// Helpers comparing URIs component by component; every method returns true for two nulls (same
    /// reference) and false when only one is null.
    /// </summary>
    public static class UrlExtensions
    {
        /// <summary>
        /// Overall comparison method, checks comparison scheme and host, path, and query sets between two urls, fragment is excluded by default.
        /// Note: Relative uri types will compare the raw uri string values
        /// </summary>
        /// <param name="url">The check url</param>
        /// <param name="otherUrl">The control url</param>
        /// <param name="checkFragment">Indicates whether the fragments should be compared or not, false by default</param>
        /// <returns>True if are equivalent, false otherwise</returns>
        public static bool IsCanonicallyEquivalent(this Uri url, Uri otherUrl, bool checkFragment = false)
        {
            bool result = ReferenceEquals(url, otherUrl);
            if (!result && url is not null && otherUrl is not null)
            {
                bool urlIsAbsolute = url.IsAbsoluteUri;
                bool otherIsAbsolute = otherUrl.IsAbsoluteUri;

                result = urlIsAbsolute == otherIsAbsolute;
                if (result)
                {
                    if (urlIsAbsolute)
                    {
                        // Order is cheapest first; && stops at the first mismatch, and the
                        // fragment is compared only when asked for.
                        result = url.IsSchemeAndHostEquivalent(otherUrl) &&
                            url.IsPathEquivalent(otherUrl) &&
                            url.IsQueryParametersEquivalent(otherUrl) &&
                            (!checkFragment || url.IsFragmentEquivalent(otherUrl));
                    }
                    else
                    {
                        // Relative URIs use Uri.Equals as a whole, with no component rules.
                        result = url.Equals(otherUrl);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Checks scheme and host equivalence between urls. The dns casing is ignored
        /// </summary>
        /// <param name="url">The check url</param>
        /// <param name="otherUrl">The control url</param>
        /// <returns>True if scheme and host are equivalent, false otherwise</returns>
        public static bool IsSchemeAndHostEquivalent(this Uri url, Uri otherUrl)
        {
            bool result = ReferenceEquals(url, otherUrl);
            if (!result && url is not null && otherUrl is not null)
            {
                //Check scheme, host and port
                result = Uri.Compare(url, otherUrl, UriComponents.SchemeAndServer, UriFormat.SafeUnescaped, StringComparison.OrdinalIgnoreCase) == 0
                    && url.Port == otherUrl.Port;
            }

            return result;
        }

        /// <summary>
        /// Checks path equivalence between urls. This comparison is done using case-sensitive ordinal comparison
        /// </summary>
        /// <param name="url">The check url</param>
        /// <param name="otherUrl">The control url</param>
        /// <returns>True if path is equivalent, false otherwise</returns>
        public static bool IsPathEquivalent(this Uri url, Uri otherUrl)
        {
            bool result = ReferenceEquals(url, otherUrl);
            if (!result && url is not null && otherUrl is not null)
            {
                result = Uri.Compare(url, otherUrl, UriComponents.Path, UriFormat.SafeUnescaped, StringComparison.Ordinal) == 0;
            }

            return result;
        }

        /// <summary>
        /// Checks query parameters equivalence between urls. This comparison is done using case-sensitive ordinal comparison
        /// </summary>
        /// <param name="url">The check url</param>
        /// <param name="otherUrl">The control url</param>
        /// <returns>True if query parameters are equivalent, false otherwise</returns>
        public static bool IsQueryParametersEquivalent(this Uri url, Uri otherUrl)
        {
            bool result = ReferenceEquals(url, otherUrl);
            if (!result && url is not null && otherUrl is not null)
            {
                NameValueCollection queryStrings = HttpUtility.ParseQueryString(url.Query);
                NameValueCollection otherQueryStrings = HttpUtility.ParseQueryString(otherUrl.Query);

                result = queryStrings.Count == otherQueryStrings.Count;
                if (result && queryStrings.Count > 0)
                {
                    //Note: Sorting makes the parameter order irrelevant
                    string[] sortedKeys = queryStrings.AllKeys.OrderBy(k => k ?? string.Empty).ToArray();
                    string[] sortedOtherKeys = otherQueryStrings.AllKeys.OrderBy(k => k ?? string.Empty).ToArray();

                    //Check the same sorted structures are equal
                    result = sortedKeys.AsSpan().SequenceEqual(sortedOtherKeys.AsSpan());
                    if (result)
                    {
                        foreach (var key in sortedKeys)
                        {
                            // Values are sorted too, so "a=1&a=2" and "a=2&a=1" are equal, but the
                            // comparison is case-sensitive.
                            var values = queryStrings.GetValues(key)?.OrderBy(v => v ?? string.Empty).ToArray();
                            var otherValues = otherQueryStrings.GetValues(key)?.OrderBy(v => v ?? string.Empty).ToArray();

                            result = (values is not null && otherValues is not null && values.AsSpan().SequenceEqual(otherValues.AsSpan())) ||
                                values is null && otherValues is null;
                            if (!result)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Checks fragment equivalence between urls. This comparison is done using case-sensitive ordinal comparison
        /// </summary>
        /// <param name="url">The check url</param>
        /// <param name="otherUrl">The control url</param>
        /// <returns>True if fragments are equivalent, false otherwise</returns>
        public static bool IsFragmentEquivalent(this Uri url, Uri otherUrl)
        {
            bool result = ReferenceEquals(url, otherUrl);
            if (!result && url is not null && otherUrl is not null)
            {
                result = Uri.Compare(url, otherUrl, UriComponents.Fragment, UriFormat.SafeUnescaped, StringComparison.Ordinal) == 0;
            }

            return result;
        }
    }
}

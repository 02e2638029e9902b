using System;
using System.Web;

namespace PelvaZo.Core.Builders;

/// <summary>
/// Adds query parameters to a base URL, which may hold a query already. Values are URL-encoded; a
/// parameter added again replaces the earlier value, and a null value is left out.
/// </summary>
public class UrlBuilder
{
    private readonly UriBuilder _uriBuilder;
    private readonly System.Collections.Specialized.NameValueCollection _query;

    public UrlBuilder(string baseUrl)
    {
        _uriBuilder = new UriBuilder(baseUrl);
        _query = HttpUtility.ParseQueryString(_uriBuilder.Query);
    }

    public void AddQueryParameter(string name, string value)
    {
        if (value != null)
        {
            _query[name] = value;
        }
    }

    public string Build()
    {
        _uriBuilder.Query = _query.ToString();
        return _uriBuilder.Uri.AbsoluteUri;
    }
}

/*
 * Posts a user's email address to a web endpoint picked by the collection path, and records
 * success so the address is sent only once. SendCollectedEmailAsync returns early when the
 * EmailCollected flag read through _cymeTro is already set. Otherwise it adds an analytics event,
 * builds a JSON body from license, affiliate and policy values, and posts it. Only a success
 * status sets the flag. Any exception from the post is logged as a warning and swallowed, so a
 * later call can try again.
 */
using System.Net.Http.Json;
using PelvaZo.Core.Enums;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;
using UriBuilder = System.UriBuilder;
using Uri = System.Uri;

namespace PelvaZo.Services;

public class EmailCollectorService : IEmailCollectorService
{
    private readonly HttpClient _httpClient;
    private readonly ILicenseService _licenseService;
    private readonly IValreTec _valreTec;
    private readonly IPoliciesService _policiesService;
    private readonly IEnvironmentService _environmentService;
    private readonly ICymeTro _cymeTro;
    private readonly IAmplitudeService _amplitudeService;
    private readonly ILogger _logger;

    public EmailCollectorService(ILicenseService licenseService,
        IValreTec valreTec, IPoliciesService policiesService,
        ILoggerFactory loggerFactory, IEnvironmentService environmentService,
        ICymeTro cymeTro, IAmplitudeService amplitudeService,
        HttpClient httpClient)
    {
        _httpClient = httpClient;
        _licenseService = licenseService;
        _valreTec = valreTec;
        _policiesService = policiesService;
        _environmentService = environmentService;
        _cymeTro = cymeTro;
        _amplitudeService = amplitudeService;
        _logger = loggerFactory.CreateLogger<EmailCollectorService>();
    }

    public async Task SendCollectedEmailAsync(string email, EmailCollectionPath collectionPath, string source)
    {
        if (_cymeTro.GetModel<ApplicationSettings>().EmailCollected)
            return;

        // The event is added before the request, so it is recorded whether or not the post
        // succeeds.
        _amplitudeService.AddEvent("Submit PersonalEmail",
            new AmplitudeEventProperties()
            {
                Source = source
            });

        var requestContent = CreateRequestBodyForCollectedEmail(email);
        var requestUri = GetUriForCollectedEmail(collectionPath);
        try
        {
            var response = await _httpClient.PostAsync(requestUri, requestContent);
            // A non-success status throws HttpRequestException here, which skips setting the flag
            // and lands in the first catch.
            response.EnsureSuccessStatusCode();
            _cymeTro.AddOrUpdate<ApplicationSettings>(s => s.EmailCollected = true);
        }
        catch (HttpRequestException e)
        {
            // StatusCode is nullable and is empty when the failure happened before any response
            // arrived.
            _logger.Warning(e, $"Sending email address to web API failed. StatusCode: {e.StatusCode}");
        }
        catch (TaskCanceledException e)
        {
            _logger.Warning(e, "");
        }
        catch (Exception e)
        {
            _logger.Warning(e, "");
        }
    }

    private Uri GetUriForCollectedEmail(EmailCollectionPath collectionPath)
    {
        // Any path other than Free or Trial maps to the about:blank URI instead of a configured
        // endpoint.
        return collectionPath switch
        {
            EmailCollectionPath.Free => new Uri(_environmentService.SubscribeEmailForFreeURL),
            EmailCollectionPath.Trial => new Uri(_environmentService.SubscribeEmailForTrialURL),
            _ => new Uri("about:blank")
        };
    }

    private JsonContent CreateRequestBodyForCollectedEmail(string email)
    {
        // A missing installation token or affiliate ID is sent as the literal "none", so neither
        // JSON field is ever empty.
        var installationToken = string.IsNullOrEmpty(_licenseService.InstallationToken)
            ? "none"
            : _licenseService.InstallationToken;

        var affiliateId = string.IsNullOrEmpty(_valreTec.AffiliateId) ? "none" : _valreTec.AffiliateId;
        // The anonymous object's property names become the JSON keys as written, for example
        // "affiliateid" in lowercase, and the email is trimmed of surrounding whitespace.
        var requestBody = JsonContent.Create(new
        {
            email = email.Trim(),
            endpointName = _licenseService.ComputerName,
            installationToken,
            affiliateid = affiliateId,
            language = _policiesService.DisplayLanguage
        });
        requestBody.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

        return requestBody;
    }
}

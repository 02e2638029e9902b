/*
 * Declares the Omniscan flow's state, events and control calls. Callers read the page, status,
 * step, the navigation flag, the light and full DFP scan state and the DFP email. Events report
 * light scan state changes, the start of a full scan, its completion with a bool, and step
 * changes. Control runs through Configure, start with an email and source, resume, NavigateNext,
 * and close with a source and a final status.
 */
using PelvaZo.Enums;
using PelvaZo.Navigation;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Identity;
using Prism.Regions;
using System;

namespace PelvaZo.Services;

public interface IOmniscanService
{
    public OmniscanPage OmniscanPage { get; }

    public OmniscanStatus OmniscanStatus { get; }

    public bool ShouldNavigateOmniscan { get; }

    public Core.Identity.LightDFPScanState LightDFPScanState { get; }

    public IdentityLightScanResults LightDFPScanResults { get; }

    public bool IsFullDFPScanComplete { get; }

    public string DFPEmail { get; }

    public ResolvedThreatsScanResultsData CachedThreatsScanResultsData { get; }

    public int OmniscanStep { get; }

    public event Action LightDFPScanStateChanged;

    public event Action FullDFPScanStarted;

    public event Action<bool> FullDFPScanCompleted;

    public event Action OmniscanStepChanged;

    public Task RetryDFPLightScan();

    public void Configure();

    public void OmniscanNavigatedTo();

    public void OmniscanNavigatedFrom();

    public void StartOmniscan(string email, string source);

    public void ResumeOmniscan();

    public void CloseOmniscan(string source, OmniscanStatus status);

    public void NavigateNext(NavigationParameters navigationParameters = null);

    /// <summary>
    /// Receives the access token passed in once DFP email verification succeeds.
    /// </summary>
    public void DFPEmailVerificationSucceeded(string accessToken);

    /// <summary>
    /// Takes threat scan results data to cache for later renavigation.
    /// </summary>
    public void CacheThreatScanResultsForRenavigation(ResolvedThreatsScanResultsData state);
}

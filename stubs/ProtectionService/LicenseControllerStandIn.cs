// Stand-in for the protection service's licence controller, whose licence server is not rebuilt: it refuses every key, activation, trial and sign-in.
using System.Text.Json;
using Draberia.Protection.Interop;
using PelvaZo.Services.Interfaces.Controllers;

namespace Draberia.ProtectionService;

public class LicenseControllerStandIn : ControllerBase
{
    public LicenseControllerStandIn(ValreTecControllerStandIn service) : base(service)
    {
    }

    protected override Type ComInterface => typeof(ILicenseControllerStandIn);

    /// <summary>No key is ever activated here, and the account links a licence brings are empty.</summary>
    public string Key => string.Empty;
    public string UpgradeLink => string.Empty;
    public string RenewLink => string.Empty;
    public string AdditionalSeatsLink => string.Empty;
    public string ManageAccountLink => string.Empty;
    public string ManageSubscriptionLink => string.Empty;

    public _ReturnCode ActivateV3(string keyOrCode, _LicenseRedeemMethod method, out string activateData)
    {
        activateData = string.Empty;
        Raise("LicenseProcessingError", _ReturnCode.ReturnCode_KeyNotFound);
        return method == _LicenseRedeemMethod.LicenseRedeemOneTimeCode ? _ReturnCode.ReturnCode_MBCodeNotFound : _ReturnCode.ReturnCode_KeyNotFound;
    }

    public _ReturnCode AuthorizeV2(_LicenseAuthorizeMethod method, string signInData) => _ReturnCode.ReturnCode_InvalidCredentials;

    /// <summary>Nothing is authorized, so there is nothing to sign out of.</summary>
    public _ReturnCode Unauthorize() => _ReturnCode.ReturnCode_InstallationNotLicensed;

    public _ReturnCode StartTrialV2(_LicenseModule module) => _ReturnCode.kTrialNotAvailable;

    public _ReturnCode EndTrialV2(_LicenseModule module) => _ReturnCode.kTrialNotAvailable;

    public _ReturnCode GenerateOneTimeCode(out string code, out string expirationDate)
    {
        (code, expirationDate) = (string.Empty, string.Empty);
        return _ReturnCode.ReturnCode_InstallationNotLicensed;
    }

    public string GetAuthorizationToken(bool forceRefresh) => string.Empty;

    public void GetAcctOwnerUserData(out string firstName, out string lastName, out string maskedEmail)
    {
        (firstName, lastName, maskedEmail) = (string.Empty, string.Empty, string.Empty);
    }

    /// <summary>A check finds the installation unlicensed, as it was.</summary>
    public void Check()
    {
    }

    /// <summary>Every module of an installation never licensed is free.</summary>
    public string GetModuleData(_LicenseModule module) =>
        JsonSerializer.Serialize(new { ModuleName = module.ToString(), LicenseState = "free", TrialUsed = false });

    public string GetLicenseConfigData() => "{}";

    public _BackendAPIVersion GetBackendAPIVersion() => default;
}

// Stand-in for the protection service's licence controller, whose licence server is not rebuilt: it answers this machine's id, name and installation token, stays unlicensed, and refuses every key, activation, trial, sign-in and write of the licence's fields.
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using Draberia.Protection.Interop;
using PelvaZo.Services.Interfaces.Controllers;

namespace Draberia.ProtectionService;

public class LicenseControllerStandIn : ControllerBase
{
    public LicenseControllerStandIn(ValreTecControllerStandIn service) : base(service)
    {
    }

    private const int E_ACCESSDENIED = unchecked((int)0x80070005);

    private string _installationToken;

    [DllImport("mbcut.dll")]
    private static extern uint GetUniqueMachineId(StringBuilder buffer, uint size);

    protected override Type ComInterface => typeof(ILicenseControllerStandIn);

    /// <summary>This machine as the service knows it: its id (from mbcut), its name and this installation's token.</summary>
    public string MachineId
    {
        get
        {
            var buffer = new StringBuilder(80);
            try
            {
                return GetUniqueMachineId(buffer, (uint)buffer.Capacity) == buffer.Capacity ? buffer.ToString() : string.Empty;
            }
            catch (DllNotFoundException)
            {
                return string.Empty;
            }
        }
    }

    public string ComputerName => Environment.MachineName;

    /// <summary>Made once for the installation and kept in the service's data folder.</summary>
    public string InstallationToken
    {
        get
        {
            lock (Sync)
            {
                string file = Path.Combine(Service.DataDir, "installation.token");
                if (_installationToken == null && File.Exists(file))
                {
                    _installationToken = File.ReadAllText(file);
                }

                if (string.IsNullOrEmpty(_installationToken))
                {
                    _installationToken = Guid.NewGuid().ToString();
                    File.WriteAllText(file, _installationToken);
                }

                return _installationToken;
            }
        }
    }

    /// <summary>The installation stays unlicensed: free, its trial used, no entitlement and no expiry; none of it can be written.</summary>
    public _LicenseStateEnum LicenseState => _LicenseStateEnum.LicenseStateFree;
    public bool TrialUsed => true;
    public string EntitlementStatus => string.Empty;
    public string ExpirationDate => string.Empty;
    public string EntitlementTermType => string.Empty;
    public string EntitlementProductsCode => string.Empty;
    public string EntitlementStartDate => string.Empty;
    public string EntitlementEndDate => string.Empty;
    public string EntitlementAutoRenew => string.Empty;
    public string EntitlementEnhancedAutoRenew => string.Empty;
    public string EntitlementSubscriptionId => string.Empty;
    public int EntitlementVolumePurchased => 0;
    public int EntitlementVolumeUsed => 0;
    public int EntitlementVolumeAvailable => 0;
    public int GraceTermDays => 0;
    public string Staging => string.Empty;
    public string TransactionSource => string.Empty;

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
        JsonSerializer.Serialize(new { ModuleName = module.ToString(), LicenseState = "free", TrialUsed = true });

    public string GetLicenseConfigData() => "{}";

    public _BackendAPIVersion GetBackendAPIVersion() => default;

    /// <summary>Only the licence server sets the licence's fields: a client's write of any of them is refused.</summary>
    protected override void PropertySetting(string name, object value) =>
        throw new COMException("The licence's fields are set by the licence server only.", E_ACCESSDENIED);
}

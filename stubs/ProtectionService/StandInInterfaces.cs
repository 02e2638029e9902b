// Stand-in for the protection service's COM objects: the interfaces each object answers to, its coclass interface beside the services' X interface.
using Draberia.Protection.Interop;
using PelvaZo.Services.Interfaces.Controllers;

namespace Draberia.ProtectionService;

public interface ICleanControllerStandIn : ICleanControllerX, CleanController;

public interface ICloudControllerStandIn : ICloudControllerX, CloudController;

public interface ILicenseControllerStandIn : ILicenseControllerX, LicenseController;

public interface ILogControllerStandIn : ILogControllerX, LogController;

public interface IPoliciesControllerStandIn : IPoliciesControllerX, PoliciesController;

public interface ITelemetryControllerStandIn : ITelemetryControllerX, TelemetryController;

public interface IUpdateControllerStandIn : IUpdateControllerX, UpdateController;

public interface IScanParametersStandIn : IScanParametersX, ScanParameters;

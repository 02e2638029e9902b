/*
 * Lists antivirus products by activating the Security Center product-list COM class from its
 * CLSID, asking it for antivirus providers, and copying each product's name, state and signature
 * status into an AntiVirusProgram. Every COM call returns an HRESULT that
 * Marshal.ThrowExceptionForHR turns into an exception on failure. The exception types in the catch
 * filter are logged and swallowed, so the method returns whatever it had collected up to that
 * point.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Services
{
    /// <summary>
    /// Reads the antivirus products registered with Windows Security Center through its product
    /// list (WscApi). Where Security Center cannot be reached, no product is listed.
    /// </summary>
    public class WscSecurityProvider : IWscSecurityProvider
    {
        // CLSID_WSCProductList and the values of iwscapi.h.
        private static readonly Guid WscProductListClassId = new("17072F7B-9ABE-4A74-A261-1EB76B55107A");
        private const uint WSC_SECURITY_PROVIDER_ANTIVIRUS = 0x4;
        private const int WSC_SECURITY_PRODUCT_STATE_ON = 0;
        private const int WSC_SECURITY_PRODUCT_UP_TO_DATE = 1;

        private readonly ILogger<WscSecurityProvider> _logger;

        public WscSecurityProvider(ILoggerFactory loggerFactory)
        {
            _logger = loggerFactory.CreateLogger<WscSecurityProvider>();
        }

        public IEnumerable<AntiVirusProgram> GetInstalledAntiVirusPrograms()
        {
            var programs = new List<AntiVirusProgram>();
            try
            {
                // CreateInstance activates the COM object, and the cast asks it for the
                // IWSCProductList interface. A failing cast surfaces as InvalidCastException,
                // which the catch filter includes.
                var productList = (IWSCProductList)Activator.CreateInstance(Type.GetTypeFromCLSID(WscProductListClassId, true)!)!;
                // Initialize runs before the count and item calls, with the antivirus provider
                // value, so they read the antivirus list.
                Marshal.ThrowExceptionForHR(productList.Initialize(WSC_SECURITY_PROVIDER_ANTIVIRUS));
                Marshal.ThrowExceptionForHR(productList.get_Count(out var count));
                // A count of zero skips the loop and returns an empty list without any error.
                for (uint i = 0; i < count; i++)
                {
                    Marshal.ThrowExceptionForHR(productList.get_Item(i, out var product));
                    Marshal.ThrowExceptionForHR(product.get_ProductName(out var name));
                    Marshal.ThrowExceptionForHR(product.get_ProductState(out var state));
                    Marshal.ThrowExceptionForHR(product.get_SignatureStatus(out var signatureStatus));
                    // Enabled and UpToDate are true only for the exact values compared, so any
                    // other state or signature status reads as false.
                    programs.Add(new AntiVirusProgram
                    {
                        DisplayName = name,
                        Enabled = state == WSC_SECURITY_PRODUCT_STATE_ON,
                        UpToDate = signatureStatus == WSC_SECURITY_PRODUCT_UP_TO_DATE
                    });
                }
            }
            catch (Exception ex) when (ex is COMException or PlatformNotSupportedException or TypeLoadException or InvalidCastException)
            {
                // A failure partway through keeps the products already added; if the third of
                // three items fails, two are returned. Exceptions outside the filter reach the
                // caller.
                _logger.LogWarning(ex, "Could not read the antivirus products from Security Center.");
            }

            return programs;
        }
    }
}

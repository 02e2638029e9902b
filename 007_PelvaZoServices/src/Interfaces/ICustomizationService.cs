using PelvaZo.Services.Enums;

namespace PelvaZo.Services.Interfaces;

public interface ICustomizationService
{
    /// <summary>
    /// Returns the customizations that apply to the given module.
    /// </summary>
    IReadOnlyList<CustomizationType> GetCustomizations(CustomizableModule module);

    /// <summary>
    /// Determines if provided affiliateId is customized for provided customization type
    /// </summary>
    /// <param name="affiliateId"></param>
    /// <param name="customizationType"></param>
    /// <returns>true / false whether affiliateId is customized and it matches customization type or not</returns>
    bool AffiliateIdIsCustomizedForType(string affiliateId, CustomizationType customizationType);

    /// <summary>
    /// Determines if provided entitlementProductCode is customized for provided customization type
    /// </summary>
    /// <param name="entitlementProductsCode"></param>
    /// <param name="customizationType"></param>
    /// <returns>true / false whether entitlementProductCode is customized and it matches customization type or not</returns>
    bool EntitlementProductsCodeIsCustomizedForType(string entitlementProductsCode, CustomizationType customizationType);

    /// <summary>
    /// Determines if provided PostInstallationFlowCompletedValue is customized for provided customization type
    /// </summary>
    /// <param name="postInstallationFlowCompletedValue"></param>
    /// <param name="customizationType"></param>
    /// <returns>true / false whether PostInstallationFlowCompletedValue is customized and it matches customization type or not</returns>
    bool PostInstallationFlowCompletedValueIsCustomizedForType(string postInstallationFlowCompletedValue, CustomizationType customizationType);

    /// <summary>
    /// Determines if provided ParterId is customized for provided customization type
    /// </summary>
    /// <param name="partnerId"></param>
    /// <param name="customizationType"></param>
    /// <returns>true / false whether PartnerId is customized and it matches customization type or not</returns>
    bool PartnerIdIsCustomizedForType(string partnerId, CustomizationType customizationType);

    /// <summary>
    /// Determines if provided TransactionSource is customized for provided customization type
    /// </summary>
    /// <param name="transactionSource"></param>
    /// <param name="customizationType"></param>
    /// <returns>true / false whether TransactionSource is customized and it matches customization type or not</returns>
    bool TransactionSourceIsCustomizedForType(string transactionSource, CustomizationType customizationType);
}

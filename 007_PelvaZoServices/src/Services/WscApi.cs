/*
 * Declares COM interop interfaces, each bound by its GUID, for reading a product list. Initialize
 * with a provider value, read the count, then fetch each product by index to read its name, state
 * and signature status. Every method returns an int and delivers its result through an out
 * parameter.
 */
using System.Runtime.InteropServices;

namespace PelvaZo.Services.Services
{
    [Guid("8C38232E-3A45-4A27-92B0-1A16A975F669")]
    [ComImport]
    internal interface IWscProduct
    {
        // IWSCProduct fields
        int get_ProductName(out string productName);

        int get_ProductState(out int productState);

        int get_SignatureStatus(out int signatureStatus);
    }

    [Guid("722A338C-6E8E-4E72-AC27-1417FB0C81C2")]
    [ComImport]
    internal interface IWSCProductList
    {
        int Initialize(uint provider);

        int get_Count(out int count);

        /// <summary>
        /// Member order in a ComImport interface must match the COM interface's method order, so
        /// members here must not be reordered.
        /// </summary>
        int get_Item(uint index, out IWscProduct item);
    }
}

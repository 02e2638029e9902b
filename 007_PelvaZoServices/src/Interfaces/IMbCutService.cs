using PelvaZo.Services.Enums.FileShredder;
using System.Collections.Generic;
using System.Security;
namespace PelvaZo.Services.Interfaces
{
    // IMbCutService has legacy functions from mbcore dll which are used to replaced legacy c#/managed code.
    public interface IMbCutService
    {
        string GetMachineID();
        bool VerifyFile(string filePath);
        /// <summary>
        /// The error code comes back through an out parameter alongside the boolean result.
        /// </summary>
        bool ShredFile(string filePath, ShreddingMode shreddingMode, out int errorCode);
        /// <summary>
        /// The caller supplies the buffer, and the uint return describes the outcome in place of a
        /// string result.
        /// </summary>
        uint GetProcessImageFilePath(uint processId, byte[] buffer);
        string CallOrdinal1000(string value);
        string CallOrdinal1001(string value);

        /// <summary>
        /// Ported from mbcore
        /// </summary>
        /// <param name="input">characters list</param>
        SecureString GenerateSecureString(IReadOnlyList<string> input);
    }
}

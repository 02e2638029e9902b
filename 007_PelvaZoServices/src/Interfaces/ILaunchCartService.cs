/*
 * A single call that opens the premium upgrade, tagged with a source string.
 */
namespace PelvaZo.Services.Interfaces
{
    public interface ILaunchCartService
    {
        void OpenUpgradeToPremium(string source);
    }
}

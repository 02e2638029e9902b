/*
 * A one-call contract that takes a source string; the class below opens a cart URL and records an
 * analytics event for it.
 */
namespace PelvaZo.Services.Interfaces;

public interface IShortenLaunchCartFunnelExperimentService
{
    void Run(string source);
}

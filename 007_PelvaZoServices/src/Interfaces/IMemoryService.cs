/*
 * Turns a maximum working-set limit on and off through a pair of calls.
 */
namespace PelvaZo.Services.Interfaces
{
    // Ported from mbcore.cpp
    public interface IMemoryService
    {
        void EnableMaxWorkingSetLimit();
        void DisableMaxWorkingSetLimit();
    }
}

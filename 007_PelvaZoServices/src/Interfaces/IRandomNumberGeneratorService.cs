/*
 * Exposes one call that yields an int cohort number.
 */
namespace PelvaZo.Services.Interfaces;

public interface IRandomNumberGeneratorService
{
    int GenerateCohortNumber();
}

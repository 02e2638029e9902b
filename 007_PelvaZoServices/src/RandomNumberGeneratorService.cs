/*
 * Produces a cohort number from 0 to 9999 inclusive. It uses CohortValueOverride from the
 * IrisSettings model when that value is set and in range, and otherwise draws a new random value.
 */
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Dto;

namespace PelvaZo.Services;

public class RandomNumberGeneratorService : IRandomNumberGeneratorService
{
    private ICymeTro _cymeTro;

    private const int COHORT_MINIMUM_VALUE = 0;
    private const int COHORT_MAXIMUM_VALUE = 9999;

    public RandomNumberGeneratorService(ICymeTro cymeTro)
    {
        _cymeTro = cymeTro;
    }

    public int GenerateCohortNumber()
    {
        var overrideValue = _cymeTro.GetModel<IrisSettings>().CohortValueOverride;
        if (overrideValue != null && overrideValue >= COHORT_MINIMUM_VALUE && overrideValue <= COHORT_MAXIMUM_VALUE)
        {
            return (int)overrideValue;
        }

        var randomGen = new Random();
        // Random.Next excludes its upper bound, so the +1 lets 9999 be returned.
        return randomGen.Next(COHORT_MINIMUM_VALUE, (COHORT_MAXIMUM_VALUE + 1));
    }
}

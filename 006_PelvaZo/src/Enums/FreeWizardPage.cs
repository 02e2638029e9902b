/*
 * Names the free wizard's pages: a beginning page, then four numbered steps.
 */
namespace PelvaZo.Enums;

public enum FreeWizardPage
{
    Begin,
    Step1,
    Step2,
    Step3,
    Step4
}

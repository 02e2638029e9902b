/*
 * Labels experiment arms: Invalid is -1, Control is 0, and TestOne through TestEight run 1 to 8.
 */
namespace PelvaZo.Services.Iris.Enums
{
    public enum TestVariant
    {
        Invalid = -1,
        Control,
        TestOne,
        TestTwo,
        TestThree,
        TestFour,
        TestFive,
        TestSix,
        TestSeven,
        TestEight,
    }
}

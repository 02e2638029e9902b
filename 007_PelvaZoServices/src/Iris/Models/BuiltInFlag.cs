/*
 * Describes a named flag and its variants, each pairing a TestVariant value with integer minimum
 * and maximum bounds.
 */
using PelvaZo.Services.Iris.Enums;

namespace PelvaZo.Services.Iris.Models;

public class BuiltInFlag
{
    public string FlagName { set; get; }
    public ICollection<VariantInfo> Variants { set; get; } = new List<VariantInfo>();
}

public class VariantInfo
{
    public TestVariant VariantValue { set; get; }
    public int VariantMax { set; get; }
    public int VariantMin { set; get; }
}

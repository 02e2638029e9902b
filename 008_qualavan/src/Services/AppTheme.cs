/*
 * Two theme choices as an enum: light and dark.
 */
namespace qualavan.Services;

public enum AppTheme
{
    Light,
    Dark
}

namespace PelvaZo.Core
{
    /// <summary>
    /// Constants that services import with <c>using static</c>. None is read yet; the class is the
    /// place they go.
    /// </summary>
    public static class ApplicationConstants
    {
    }
}

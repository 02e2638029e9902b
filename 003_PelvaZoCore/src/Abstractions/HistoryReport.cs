using Draberia.Protection.Interop;
using PelvaZo.Core.Abstractions;

namespace PelvaZo.Core.Abstractions
{
    /// <summary>
    /// A history report file, whatever its content is read as.
    /// </summary>
    public interface IHistoryReport
    {
        string FilePath { get; }

        _CCHistoryLogType Type { get; }
    }
}

// In the namespace every caller imports.
namespace PelvaZo.Services
{
    /// <summary>
    /// One history report file: where it is, what kind of log it is and its content, read as a
    /// summary or in detail.
    /// </summary>
    public class HistoryReport<T> : IHistoryReport
    {
        public string FilePath { get; init; }

        public _CCHistoryLogType Type { get; init; }

        public T ReportContent { get; init; }
    }
}

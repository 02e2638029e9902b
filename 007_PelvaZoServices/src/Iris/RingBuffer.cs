/*
 * Keeps per-domain counts loaded from and saved through an ICymeTro store, and reports their
 * maximum. LoadRecords must run first to replace the empty initial state, and SaveRecords stamps
 * the current time and writes the counts back.
 */
using PelvaZo.Core.Utils;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Iris.Interfaces;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Iris;

public class RingBuffer : IRingBuffer
{
    private const int RETENTION_COUNT = 30;
    private readonly ICymeTro _cymeTro;

    private DCountInfo _domainCountInfo = new();

    public RingBuffer(ICymeTro cymeTro)
        => _cymeTro = cymeTro;

    /// <summary>
    /// An override of zero or more wins; otherwise the result is the largest count. For example,
    /// override -1 with counts [3, 7, 5] gives 7, and no counts give 0.
    /// </summary>
    public int MaxDomainCount()
    {
        if (_domainCountInfo.TeOverride >= 0)
        {
            return _domainCountInfo.TeOverride;
        }

        if (_domainCountInfo.DCounts.Length > 0)
        {
            return _domainCountInfo.DCounts.Max(x => x);
        }

        return 0;
    }

    public void LoadRecords()
    {
        _domainCountInfo = _cymeTro.GetModel<DCountInfo>() ?? new DCountInfo();

        if (_domainCountInfo.DCounts.Length > RETENTION_COUNT)
        {
            _domainCountInfo.Resize(RETENTION_COUNT);
        }
    }

    public void SaveRecords()
    {
        _domainCountInfo.LastCountDate = DateTimeUtils.GetDateTimeFromUTCString(DateTime.Now.ToString()).ToString();
        _cymeTro.AddOrUpdate<DCountInfo>(dCountInfo =>
        {
            dCountInfo.LastCountDate = _domainCountInfo.LastCountDate;
            dCountInfo.DCounts = _domainCountInfo.DCounts;
        });
    }
}

/*
 * Settings model contract whose only member is a key-marked SettingId.
 */
using System.ComponentModel.DataAnnotations;

namespace PelvaZo.Services.Interfaces
{
    public interface ICymeTroModel
    {
        [Key]
        int SettingId { get; }
    }
}

/*
 * Two ways a what's-new notice is shown: tray or modal.
 */
namespace PelvaZo.Services.Dto;

public enum WhatsNewType
{
    Tray,
    Modal
}

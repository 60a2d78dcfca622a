/*
 * Byte codes for notification kinds. No member is zero, so the default value has no name.
 */
namespace MobileFrontend.Module.DataService.VariableClass
{
    public enum NotificationType : byte
    {
        Message = 0x01,
        Like = 0x02
    }
}

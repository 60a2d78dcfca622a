/*
 * Byte-sized codes for the kind of content a message carries; None is zero and is the default
 * value.
 */
namespace MobileFrontend.Module.DataService.VariableClass
{
    public enum MessageType : byte
    {
        None = 0x00,
        Text = 0x01,
        Image = 0x02,
        Invited = 0x03,
        Sticker = 0x04,
        Brokerage = 0x05,
        News = 0x06,
    }
}

/*
 * Byte codes for a room's state. Values start at 1, so zero has no name.
 */
namespace MobileFrontend.Module.DataService.VariableClass
{
    public enum RoomStatus : byte
    {
        Normal = 0x01,
        Disbanded = 0x02,//解散
        Black = 0x03, //黑名单
        NoPay = 0x04,
    }
}

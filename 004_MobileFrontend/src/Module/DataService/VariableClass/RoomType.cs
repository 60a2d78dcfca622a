/*
 * Byte codes for the kind of room. Vip is 2 here but 1 in RoomFilterType.
 */
namespace MobileFrontend.Module.DataService.VariableClass
{
    public enum RoomType : byte
    {
        Official = 0x01, //系统群
        Vip = 0x02,
        Users = 0x03, //玩家群
        Live = 0x04,
        Bot = 0x05,
        Cheats = 0x06,
    }
}

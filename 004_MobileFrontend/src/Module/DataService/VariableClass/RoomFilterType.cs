/*
 * Byte codes for filtering room lists. The numbering differs from RoomType (Vip is 1 here), so
 * values must not be cast between the two enums.
 */
namespace MobileFrontend.Module.DataService.VariableClass
{
    public enum RoomFilterType : byte
    {
        Vip = 0x01,
        CreateByMe = 0x02, //我创建的
        Joined = 0x03,
        Official = 0x04, //系统提供的
        Applying = 0x05, //提交申请的
        Live = 0x06,
        Bot = 0x07,
        Cheats = 0x08 //单挑
    }
}

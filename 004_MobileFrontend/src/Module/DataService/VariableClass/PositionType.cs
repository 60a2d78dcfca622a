/*
 * Int codes from 1 to 4 for a member's position in a room, including having left it.
 */
namespace MobileFrontend.Module.DataService.VariableClass
{
    public enum PositionType
    {
        Normal = 1,
        Manager = 2,
        Creator = 3,
        Leave = 4,
    }
}

/*
 * Forum list modes; None, the zero value, is the enum default.
 */
namespace VirtualTrade.Screen.Forum
{
    public enum ForumStatus
    {
        None = 0,
        Popular = 1,
        MyIndividual = 2,
        IndividualStock = 3,
    }
}

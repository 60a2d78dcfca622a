/*
 * Byte codes for whether the hamburger menu appears or disappears. Zero has no name.
 */
namespace MobileFrontend.Screen.HamburgerMenu
{
    public enum HamburgerMenuStatus : byte
    {
        Appear = 0x01,
        Disappear = 0x02,
    }
}

/*
 * Chooses between a plain pop and a modal pop of a page; PopAsync is zero and is the default.
 */
namespace MobileFrontend.Screen
{
    public enum PopPageType : byte
    {
        PopAsync = 0x00,//pop
        PopModalAsync = 0x01,//popmodal
    }
}

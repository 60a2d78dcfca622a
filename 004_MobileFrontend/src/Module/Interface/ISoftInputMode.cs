/*
 * Two byte enums for the on-screen keyboard. SoftInputState sets whether the keyboard shows, and
 * SoftInputAdjust sets how the layout reacts to it. Both are passed together in one SetSoftInput
 * call, and zero means Unspecified in each.
 */
namespace MobileFrontend.Module.Interface
{
    public enum SoftInputState : byte
    {
        Unspecified = 0x00,
        Unchanged = 0x01,
        Hidden = 0x02,
        AlwaysHidden = 0x03,
        Visible = 0x04,
        AlwaysVisible = 0x05,
    }

    public enum SoftInputAdjust : byte
    {
        Unspecified = 0x00,
        Resize = 0x01,
        Pan = 0x02,
        Nothing = 0x03,
    }

    public interface ISoftInputMode
    {
        void SetSoftInput(SoftInputState state, SoftInputAdjust adjust);
    }
}

/*
 * Platform hook that turns layout resizing on or off while the keyboard shows, and sets an extra
 * usable height.
 */
using System;

namespace MobileFrontend.Module.Interface
{
    public interface IAndroidBug5497Helper
    {
        void CanResizeLayoutWhenKeyboardShow(Boolean canResize);
        void SetAdditionalUsableHeight(float height);
    }
}

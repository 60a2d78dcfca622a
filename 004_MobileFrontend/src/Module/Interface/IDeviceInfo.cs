/*
 * Platform contract for reading the device model, name and versions and an advertising identifier,
 * and for closing the app.
 */
namespace MobileFrontend.Module.Interface
{
    public interface IDeviceInfo
    {
        string GetModel();
        string GetName();
        string GetVersion();
        string GetHardwareVersion();

        void CloseApp();
        string GetAdvertisingIdentification();
    }
}

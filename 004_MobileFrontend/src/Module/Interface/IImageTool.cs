/*
 * Platform image operations on raw bytes: compress, resize to a new width, and save to disk with
 * an optional two-string message callback.
 */
namespace MobileFrontend.Module.Interface
{ 
    public interface IImageTool
    {
        byte[] Compress(byte[] imageData);
        byte[] Resize(byte[] imageData, int newWidth);

        void SavePictureToDisk(byte[] imageData, string filename, System.Action<string, string> outputMessage = null);
    }
}

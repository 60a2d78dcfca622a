/*
 * Byte codes for the 16:9 and 4:3 video aspect ratios. Zero has no name.
 */
namespace MobileFrontend.Module.DataService.VariableClass
{
    public enum VideoRatioType : byte
    {
        Ratio_16x9 = 0x01,
        Ratio_4x3 = 0x02,
    }
}

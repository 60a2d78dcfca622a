/*
 * Int verification states. NotApply is 0, so it is the default value.
 */
namespace MobileFrontend.Module.DataService.VariableClass
{
    public enum VerifyStatus
    {
        NotApply = 0,
        Verifying = 1,
        VerifyPass = 2,
        VerifyFail = 3,
    }
}

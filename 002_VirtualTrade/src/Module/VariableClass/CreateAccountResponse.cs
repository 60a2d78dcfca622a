/*
 * Typed result of the account-creation POST; it adds nothing to the base response.
 */
using MobileFrontend.Module.DataService.VariableClass;

namespace VirtualTrade.Module.VariableClass
{
    public class CreateAccountResponse : ServerResponseBase
    {
    }
}

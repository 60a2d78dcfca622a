/*
 * Typed result of the key-card purchase POST; it adds nothing to the base response.
 */
using MobileFrontend.Module.DataService.VariableClass;

namespace VirtualTrade.Module.VariableClass
{
    public class BuyKeyCardResponse : ServerResponseBase
    {
    }
}

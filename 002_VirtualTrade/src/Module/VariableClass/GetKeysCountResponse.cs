/*
 * Response for the key count query; it adds a single integer Count to the base.
 */
using MobileFrontend.Module.DataService.VariableClass;

namespace VirtualTrade.Module.VariableClass
{
    public class GetKeysCountResponse : ServerResponseBase
    {
        public int Count { get; set; }
    }
}

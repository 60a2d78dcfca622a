/*
 * Response shape for inventory: a list of items, each holding a name string and a key string.
 */
using System.Collections.Generic;

using MobileFrontend.Module.DataService.VariableClass;

namespace VirtualTrade.Module.VariableClass
{
    public class GetInventorysResponse : ServerResponseBase
    {
        public List<InventoryData> Inventory { get; set; }
    }

    public class InventoryData
    {
        public string CommName { get; set; }
        public string Commkey { get; set; }
    }
}

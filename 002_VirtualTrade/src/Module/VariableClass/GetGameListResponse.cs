/*
 * Response shape for the game list, with one entry per game holding its name, group info URL and
 * account URL.
 */
using System.Collections.Generic;

using MobileFrontend.Module.DataService.VariableClass;

namespace VirtualTrade.Module.VariableClass
{
    public class GetGameListResponse : ServerResponseBase
    {
        public List<GameData> GameList { get; set; }
    }

    public class GameData
    {
        public string Name { get; set; }
        public string GroupInfoUrl { get; set; }
        public string AccountUrl { get; set; }
    }
}

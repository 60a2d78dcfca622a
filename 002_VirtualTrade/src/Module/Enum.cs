/*
 * Enumerations for account kind, main tab and Android request codes; an account kind's numeric
 * value is sent as the type field when an account is created.
 */
using MobileFrontend.Module;

namespace VirtualTrade.Module
{
    public enum InvestmentAccountType
    {
        None = 0,
        Stock = 1,
        Option = 2,
    }

    public enum PageIndex
    {
        None = 0,
        Account = 1,
        Arena = 2,
        Leaderboard = 3,
        Forum = 4,
        More = 5,
    }

    public enum AndroidActivityRequestCode
    {
        Facebook = 1001,
        InAppBilling = 1002,
    }
}

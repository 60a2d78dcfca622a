/*
 * Response shape for the account list, where each entry carries a name, a URL and a flag that
 * alone decides the account kind.
 */
using System.Collections.Generic;

using MobileFrontend.Module.DataService.VariableClass;

namespace VirtualTrade.Module.VariableClass
{
    public class GetAccountListResponse : ServerResponseBase
    {
        public List<AccountData> AccountList { get; set; }
    }

    public class AccountData
    {
        public string Name { get; set; }
        public bool IsFoAccount { get; set; }
        public string AccountUrl { get; set; }
        /// <summary>
        /// This is derived from IsFoAccount alone, so it is never None: true gives Option and false
        /// gives Stock.
        /// </summary>
        public InvestmentAccountType AccountType {
            get {
                return (IsFoAccount == true)
                    ? InvestmentAccountType.Option
                    : InvestmentAccountType.Stock;
            }
        }
    }
}

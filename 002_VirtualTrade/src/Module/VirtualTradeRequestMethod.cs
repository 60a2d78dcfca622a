/*
 * Builds endpoint URLs and request bodies for the trading service and returns typed responses.
 * Each method formats a template with the caller's server base URL. The GET calls put guid, auth
 * token and numeric app id in the query string. Key-card purchase and account creation send the
 * same fields in a POST body to a handler URL with no query. Requests go through
 * MobileSharedMethod with the caller's cancellation token. The login and logout helpers only
 * return URLs and send nothing.
 */
using System;
using System.Threading;

using MobileFrontend.BaseComponent;
using MobileFrontend.Module;
using MobileFrontend.Module.DataService;
using VirtualTrade.Module.VariableClass;

namespace VirtualTrade.Module
{
    public static class VirtualTradeRequestMethod
    {
        /// <summary>
        /// {0} is glued straight onto the path with no separator, so the server URL has to end with
        /// a slash. String.Format inserts every value as-is, with no URL encoding.
        /// </summary>
        const string GET_VT_LOGIN_URL =                  "{0}datasite/Ashx/AccessTokenLogin/AccessTokenLogin.ashx?action=login&accesstoken={1}&redirect={2}";
        const string GET_ACCOUNT_LIST_URL =              "{0}MobileVT/Ashx/mobile/Account/Account.ashx?action=getaccountlist&guid={1}&authtoken={2}&appId={3}"; // guid, authToken, appId
        const string GET_GAME_LIST_URL =                 "{0}MobileVT/Ashx/mobile/game/game.ashx?action=getgamelist&guid={1}&authtoken={2}&appId={3}"; // guid, authToken, appId
        const string GET_KEYS_COUNT_URL =                "{0}MobileVT/Ashx/mobile/props/props.ashx?action=getkeyscount&guid={1}&authtoken={2}&appId={3}"; // guid, authToken, appId
        const string GET_INVENTORYS_URL =                "{0}MobileVT/Ashx/mobile/account/account.ashx?action=getinventorys&guid={1}&authtoken={2}&appId={3}"; // guid, authToken, appId
        /// <summary>
        /// Takes only the server base; no credentials are added.
        /// </summary>
        const string LOGOUT_URL =                        "{0}MobileVT/Logout.aspx";
        const string BUY_KEY_CARD_URL =                  "{0}MobileVT/Ashx/mobile/props/props.ashx";
        /// <summary>
        /// Numbering starts at {0} because the server URL goes into the separate URL template. The
        /// fields are key=value pairs joined by &amp;.
        /// </summary>
        const string BUY_KEY_CARD_BODY =                 "action=buykeycard&guid={0}&authtoken={1}&appId={2}";
        const string CREATE_ACCOUNT_URL =                "{0}MobileVT/Ashx/mobile/account/account.ashx";
        /// <summary>
        /// type receives the int value of InvestmentAccountType: Stock gives 1, Option gives 2 and
        /// None gives 0.
        /// </summary>
        const string CREATE_ACCOUNT_BODY =               "action=createaccount&guid={0}&authtoken={1}&appId={2}&type={3}";

        #region Get Server Response Method

        /// <summary>
        /// Only formats and returns the URL; no request is made. With a base ending in a slash, the
        /// result is that base followed by the datasite login path and the access token and
        /// redirect in the query.
        /// </summary>
        public static string GetVTLoginUrl(
            string serverUrl,
            string accessToken,
            string redirect)
        {
            return String.Format(GET_VT_LOGIN_URL,
                                 serverUrl,
                                 accessToken,
                                 redirect);
        }

        public static string GetVTLogoutUrl(string serverUrl)
        {
            return String.Format(LOGOUT_URL, serverUrl);
        }

        /// <summary>
        /// The (int) cast writes the numeric app id into the query, not a name. The parsed response
        /// is returned directly rather than as a Task, so the call blocks until MobileSharedMethod
        /// returns.
        /// </summary>
        public static GetAccountListResponse GetAccountList(
            string serverUrl,
            string guid,
            string authToken,
            AppId appId,
            CancellationToken cancelToken)
        {
            return MobileSharedMethod.GetServerResponse<GetAccountListResponse>(
                                          String.Format(GET_ACCOUNT_LIST_URL,
                                                        serverUrl,
                                                        guid,
                                                        authToken,
                                                        (int)appId),
                                          cancelToken);
        }

        /// <summary>
        /// Same pattern as GetAccountList; only the template and response type differ.
        /// </summary>
        public static GetGameListResponse GetGameList(
            string serverUrl,
            string guid,
            string authToken,
            AppId appId,
            CancellationToken cancelToken)
        {
            return MobileSharedMethod.GetServerResponse<GetGameListResponse>(
                                          String.Format(GET_GAME_LIST_URL,
                                                        serverUrl,
                                                        guid,
                                                        authToken,
                                                        (int)appId),
                                          cancelToken);
        }

        /// <summary>
        /// Same GET pattern as above; the key count comes back in the response's Count.
        /// </summary>
        public static GetKeysCountResponse GetKeysCount(
            string serverUrl,
            string guid,
            string authToken,
            AppId appId,
            CancellationToken cancelToken)
        {
            return MobileSharedMethod.GetServerResponse<GetKeysCountResponse>(
                                          String.Format(GET_KEYS_COUNT_URL,
                                                        serverUrl,
                                                        guid,
                                                        authToken,
                                                        (int)appId),
                                          cancelToken);
        }

        /// <summary>
        /// Same GET pattern; the template path here is written in lower case, unlike the account
        /// list path, and is sent exactly as written.
        /// </summary>
        public static GetInventorysResponse GetInventorys(
            string serverUrl,
            string guid,
            string authToken,
            AppId appId,
            CancellationToken cancelToken)
        {
            return MobileSharedMethod.GetServerResponse<GetInventorysResponse>(
                                          String.Format(GET_INVENTORYS_URL,
                                                        serverUrl,
                                                        guid,
                                                        authToken,
                                                        (int)appId),
                                          cancelToken);
        }

        /// <summary>
        /// Credentials travel in the POST body rather than the query string; the URL carries only
        /// the server base and handler path.
        /// </summary>
        public static BuyKeyCardResponse BuyKeyCard(
            string serverUrl,
            string guid,
            string authToken,
            AppId appId,
            CancellationToken cancelToken)
        {
            string url = String.Format(BUY_KEY_CARD_URL,
                                 serverUrl);

            string body = String.Format(BUY_KEY_CARD_BODY,
                                        guid,
                                        authToken,
                                        (int)appId);

            return MobileSharedMethod.PostServerResponse<BuyKeyCardResponse>(
                                          url, body, cancelToken);
        }

        /// <summary>
        /// Uses the same POST layout as BuyKeyCard with one extra field: the account kind sent as
        /// its numeric value.
        /// </summary>
        public static CreateAccountResponse CreateAccount(
            string serverUrl,
            string guid,
            string authToken,
            AppId appId,
            InvestmentAccountType investmentAccountType,
            CancellationToken cancelToken)
        {
            string url = String.Format(CREATE_ACCOUNT_URL,
                                 serverUrl);

            string body = String.Format(CREATE_ACCOUNT_BODY,
                                        guid,
                                        authToken,
                                        (int)appId,
                                        (int)investmentAccountType);

            return MobileSharedMethod.PostServerResponse<CreateAccountResponse>(
                                          url, body, cancelToken);
        }

        #endregion Get Server Response Method
    }
}

// The client of the game's server. Each named call POSTs a form "action=<name lower-case>&<field>=<value>..." (values
// URL-encoded) to {serverUrl}Ashx/Mobile/Member.ashx or Forum.ashx (GetConfig: {VT_CONFIG_URL}Ashx/Mobile/Config.ashx)
// and reads the JSON answer (ServerResponseBase and the response's own properties, by their C# names). Never null.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using MobileFrontend.Module.DataService.VariableClass;
using Newtonsoft.Json;

namespace MobileFrontend.Module.DataService {
	/// <summary>
	/// Every call blocks the calling thread until the answer has been read. send turns failures
	/// into an Error.Code on the returned object instead of throwing them.
	/// </summary>
	public static class MobileSharedMethod {
		/// <summary>
		/// Each format takes the server base URL as {0} with no separator, so the base must end
		/// with '/'. GetConfig adds the slash itself; the other calls use serverUrl as given.
		/// </summary>
		private const string CONFIG_URL = "{0}Ashx/Mobile/Config.ashx";
		private const string MEMBER_URL = "{0}Ashx/Mobile/Member.ashx";
		private const string FORUM_URL = "{0}Ashx/Mobile/Forum.ashx";

		/// <summary>
		/// One client is shared by all calls. A request that outruns the client's timeout (100
		/// seconds by default) is cancelled by the client, not by cancelToken, so send reports it
		/// as INTERNET_DISCONNECTED.
		/// </summary>
		private static readonly HttpClient fClient = new HttpClient();

		/// <summary>
		/// The base comes from the VT_CONFIG_URL environment variable, with a built-in local
		/// default when it is unset or empty. TrimEnd plus '/' leaves exactly one trailing slash,
		/// so a value with no slash and one ending in '//' both work.
		/// </summary>
		public static GetConfigResponse GetConfig(DeviceType device, AppId appId, string appVersion) {
			string configUrl = Environment.GetEnvironmentVariable("VT_CONFIG_URL");
			if (string.IsNullOrEmpty(configUrl)) {
				configUrl = "http://127.0.0.1:5080/";
			}
			return call<GetConfigResponse>(CONFIG_URL, configUrl.TrimEnd('/') + "/", "getconfig", CancellationToken.None,
				"device", (int)device, "appId", (int)appId, "version", appVersion);
		}

		/// <summary>
		/// flag is sent as lower-case true or false (see call). Calls passing
		/// CancellationToken.None can't be cancelled and can only time out.
		/// </summary>
		public static GetLoginGuidResponse GetLoginGuid(string serverUrl, string account, string password, string pushToken, AppId appId, DeviceType device, bool flag) {
			return call<GetLoginGuidResponse>(MEMBER_URL, serverUrl, "getloginguid", CancellationToken.None,
				"account", account, "password", password, "pushToken", pushToken, "appId", (int)appId, "device", (int)device, "flag", flag);
		}

		/// <summary>
		/// Same form as GetLoginGuid, with accessToken in place of account and password.
		/// </summary>
		public static FacebookLoginResponse FacebookLogin(string serverUrl, string accessToken, string pushToken, AppId appId, DeviceType device, bool flag) {
			return call<FacebookLoginResponse>(MEMBER_URL, serverUrl, "facebooklogin", CancellationToken.None,
				"accessToken", accessToken, "pushToken", pushToken, "appId", (int)appId, "device", (int)device, "flag", flag);
		}

		public static MemberProfileResponse GetMemberProfile(string serverUrl, string guid) {
			return call<MemberProfileResponse>(MEMBER_URL, serverUrl, "getmemberprofile", CancellationToken.None, "guid", guid);
		}

		/// <summary>
		/// A null iosAdId or androidAdId is still sent, as an empty value, e.g.
		/// iosAdId=&amp;androidAdId=….
		/// </summary>
		public static ServerResponseBase AddDeviceIdentification(string serverUrl, AppId appId, string guid, string iosAdId, string androidAdId) {
			return call<ServerResponseBase>(MEMBER_URL, serverUrl, "adddeviceidentification", CancellationToken.None,
				"appId", (int)appId, "guid", guid, "iosAdId", iosAdId, "androidAdId", androidAdId);
		}

		public static ForgetPasswordResponse ForgetPassword(string serverUrl, string email) {
			return call<ForgetPasswordResponse>(MEMBER_URL, serverUrl, "forgetpassword", CancellationToken.None, "email", email);
		}

		public static RegisterAccountResponse RegisterAccount(string serverUrl, string email, string password, DeviceType device) {
			return call<RegisterAccountResponse>(MEMBER_URL, serverUrl, "registeraccount", CancellationToken.None,
				"email", email, "password", password, "device", (int)device);
		}

		/// <summary>
		/// The token field is spelled authtoken here and in the forum calls. Cancelling cancelToken
		/// ends the request with TASK_CANCELED.
		/// </summary>
		public static GetAccessTokenResponse GetAccessToken(string serverUrl, string guid, string authToken, AppId appId, CancellationToken cancelToken) {
			return call<GetAccessTokenResponse>(MEMBER_URL, serverUrl, "getaccesstoken", cancelToken,
				"guid", guid, "authtoken", authToken, "appId", (int)appId);
		}

		public static GetMemberBonusResponse GetMemberBonus(string serverUrl, string account, AppId appId, string guid, string authToken, CancellationToken cancelToken) {
			return call<GetMemberBonusResponse>(MEMBER_URL, serverUrl, "getmemberbonus", cancelToken,
				"account", account, "appId", (int)appId, "guid", guid, "authtoken", authToken);
		}

		public static ChangeNickNameResponse ChangeNickName(string serverUrl, string nickName, AppId appId, string guid, string authToken, CancellationToken cancelToken) {
			return call<ChangeNickNameResponse>(MEMBER_URL, serverUrl, "changenickname", cancelToken,
				"nickName", nickName, "appId", (int)appId, "guid", guid, "authtoken", authToken);
		}

		/// <summary>
		/// Posts to Forum.ashx through call directly, so the form starts with guid and has no
		/// authtoken, unlike the calls built by forum.
		/// </summary>
		public static CeateArticleResponse CreateArticleToOcean(string serverUrl, string guid, string message, AppId appId, DeviceType device, string os, string appVersion, string model) {
			return call<CeateArticleResponse>(FORUM_URL, serverUrl, "createarticletoocean", CancellationToken.None,
				"guid", guid, "message", message, "appId", (int)appId, "device", (int)device, "os", os, "appVersion", appVersion, "model", model);
		}

		/// <summary>
		/// articleId and fetchSize go out as decimal text after the three common forum pairs.
		/// </summary>
		public static GetLatestArticleResponse GetLatestArticleList(string serverUrl, AppId appId, string guid, string authToken, long articleId, int fetchSize, CancellationToken cancelToken) {
			return forum<GetLatestArticleResponse>(serverUrl, "getlatestarticlelist", appId, guid, authToken, cancelToken,
				"articleId", articleId, "fetchSize", fetchSize);
		}

		public static GetStockArticleListResponse GetStockArticleList(string serverUrl, AppId appId, string guid, string authToken, string stockId, long articleId, int fetchSize, CancellationToken cancelToken) {
			return forum<GetStockArticleListResponse>(serverUrl, "getstockarticlelist", appId, guid, authToken, cancelToken,
				"stockId", stockId, "articleId", articleId, "fetchSize", fetchSize);
		}

		public static GetReplyArticleListResponse GetReplyArticleList(string serverUrl, AppId appId, string guid, string authToken, long articleId, CancellationToken cancelToken) {
			return forum<GetReplyArticleListResponse>(serverUrl, "getreplyarticlelist", appId, guid, authToken, cancelToken, "articleId", articleId);
		}

		public static CreateArticleByStockResponse CreateArticleByStock(string serverUrl, AppId appId, string guid, string authToken, string stockId, string content, CancellationToken cancelToken) {
			return forum<CreateArticleByStockResponse>(serverUrl, "createarticlebystock", appId, guid, authToken, cancelToken,
				"stockId", stockId, "content", content);
		}

		public static ReplyArticleResponse ReplyArticle(string serverUrl, AppId appId, string guid, string authToken, string stockId, long articleId, string content, CancellationToken cancelToken) {
			return forum<ReplyArticleResponse>(serverUrl, "replyarticle", appId, guid, authToken, cancelToken,
				"stockId", stockId, "articleId", articleId, "content", content);
		}

		public static LikeArticleResponse LikeArticle(string serverUrl, AppId appId, string guid, string authToken, long articleId, CancellationToken cancelToken) {
			return forum<LikeArticleResponse>(serverUrl, "likearticle", appId, guid, authToken, cancelToken, "articleId", articleId);
		}

		public static GetAskStockTendencyAmountResponse GetAskStockTendencyAmount(string serverUrl, AppId appId, string guid, string authToken, string stockId, CancellationToken cancelToken) {
			return forum<GetAskStockTendencyAmountResponse>(serverUrl, "getaskstocktendencyamount", appId, guid, authToken, cancelToken, "stockId", stockId);
		}

		public static IsTodayAskedStockTendencyResponse IsTodayAskedStockTendency(string serverUrl, AppId appId, string guid, string authToken, string stockId, CancellationToken cancelToken) {
			return forum<IsTodayAskedStockTendencyResponse>(serverUrl, "istodayaskedstocktendency", appId, guid, authToken, cancelToken, "stockId", stockId);
		}

		public static AddAskStockTendnecyLogResponse AddAskStockTendnecyLog(string serverUrl, AppId appId, string guid, string authToken, string stockId, CancellationToken cancelToken) {
			return forum<AddAskStockTendnecyLogResponse>(serverUrl, "addaskstocktendnecylog", appId, guid, authToken, cancelToken, "stockId", stockId);
		}

		/// <summary>
		/// GETs url exactly as given, with no body, and reads the answer by send's rules.
		/// </summary>
		public static T GetServerResponse<T>(string url, CancellationToken cancelToken) where T : ServerResponseBase, new() {
			return send<T>(HttpMethod.Get, url, null, cancelToken);
		}

		/// <summary>
		/// body is posted as form-urlencoded text as given, so the caller must escape values
		/// itself, unlike call.
		/// </summary>
		public static T PostServerResponse<T>(string url, string body, CancellationToken cancelToken) where T : ServerResponseBase, new() {
			return send<T>(HttpMethod.Post, url, body, cancelToken);
		}

		/// <summary>
		/// Puts appId, guid and authtoken ahead of the call's own pairs. LikeArticle for
		/// VirtualTrade with articleId 42 posts
		/// action=likearticle&amp;appId=1&amp;guid=…&amp;authtoken=…&amp;articleId=42.
		/// </summary>
		private static T forum<T>(string serverUrl, string action, AppId appId, string guid, string authToken, CancellationToken cancelToken, params object[] fields) where T : ServerResponseBase, new() {
			object[] all = new object[fields.Length + 6];
			new object[] { "appId", (int)appId, "guid", guid, "authtoken", authToken }.CopyTo(all, 0);
			fields.CopyTo(all, 6);
			return call<T>(FORUM_URL, serverUrl, action, cancelToken, all);
		}

		/// <summary>
		/// fields alternate name and value: names are appended as they are, and values are escaped
		/// with Uri.EscapeDataString. A bool is lower-cased because bool.ToString gives True; other
		/// values go through Convert.ToString, and null becomes empty. ("flag", true, "message", "a
		/// b&amp;c") adds &amp;flag=true&amp;message=a%20b%26c.
		/// </summary>
		private static T call<T>(string urlFormat, string serverUrl, string action, CancellationToken cancelToken, params object[] fields) where T : ServerResponseBase, new() {
			StringBuilder body = new StringBuilder("action=" + action);
			for (int i = 0; i < fields.Length; i += 2) {
				string value = fields[i + 1] is bool ? fields[i + 1].ToString().ToLowerInvariant() : Convert.ToString(fields[i + 1]);
				body.Append('&').Append(fields[i]).Append('=').Append(Uri.EscapeDataString(value ?? string.Empty));
			}
			return send<T>(HttpMethod.Post, string.Format(urlFormat, serverUrl), body.ToString(), cancelToken);
		}

		/// <summary>
		/// The body is parsed as JSON whatever the HTTP status, so a 500 whose body is valid JSON
		/// for T is returned as the server's answer. A body that fails to parse or yields null
		/// gives the HTTP status as Error.Code. Cancellation by cancelToken gives TASK_CANCELED,
		/// and any other exception, such as a refused connection or a timeout, gives
		/// INTERNET_DISCONNECTED.
		/// </summary>
		private static T send<T>(HttpMethod method, string url, string body, CancellationToken cancelToken) where T : ServerResponseBase, new() {
			try {
				HttpRequestMessage request = new HttpRequestMessage(method, url);
				if (body != null) {
					request.Content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded");
				}
				// Send is the blocking overload; the response is disposed only after its body has
				// been read.
				using (HttpResponseMessage response = fClient.Send(request, cancelToken)) {
					string json = response.Content.ReadAsStringAsync(cancelToken).GetAwaiter().GetResult();
					T result = null;
					try {
						result = JsonConvert.DeserializeObject<T>(json);
					} catch (JsonException) {
					}
					// A 502 with an HTML page ends here with Error.Code 502, and a 401 without
					// JSON matches IsAuthFailed. A 200 whose body isn't JSON gives Error.Code 200,
					// which HasError still counts as an error.
					return result ?? failed<T>((int)response.StatusCode);
				}
			} catch (OperationCanceledException) when (cancelToken.IsCancellationRequested) {
				return failed<T>(ServerResponseBase.TASK_CANCELED);
			} catch (Exception) {
				return failed<T>(ServerResponseBase.INTERNET_DISCONNECTED);
			}
		}

		/// <summary>
		/// Only Error.Code is set, so ResponseCode stays 0 and every other property keeps its
		/// initial value, such as an empty Articles list or a null Guid. Check HasError before
		/// reading data.
		/// </summary>
		private static T failed<T>(int code) where T : ServerResponseBase, new() {
			return new T { Error = new ServerError { Code = code } };
		}
	}
}

// Base of every server answer: ResponseCode 0 and Error.Code 0 mean success. Error.Code also carries the
// client-side failures (INTERNET_DISCONNECTED, TASK_CANCELED) and the server's AUTH_FAILED.
using Newtonsoft.Json;

namespace MobileFrontend.Module.DataService.VariableClass {
	public class ServerResponseBase {
		public const int AUTH_FAILED = 401;
		public const int INTERNET_DISCONNECTED = -1;
		public const int TASK_CANCELED = -2;

		private ServerError fError = new ServerError();

		public int ResponseCode { get; set; }
		public string ResponseMessage { get; set; }
		/// <summary>
		/// Alias of ResponseMessage. It is ignored by JSON, so only ResponseMessage is read or
		/// written.
		/// </summary>
		[JsonIgnore]
		public string ResponseMsg { get { return ResponseMessage; } set { ResponseMessage = value; } }
		/// <summary>
		/// A null Error from the JSON becomes an empty one, so reading Error.Code never throws, and
		/// 0 means no error.
		/// </summary>
		public ServerError Error { get { return fError; } set { fError = value ?? new ServerError(); } }

		public bool HasError() { return ResponseCode != 0 || Error.Code != 0; }
		public bool IsAuthFailed() { return Error.Code == AUTH_FAILED; }
		public bool IsInternetDisconnected() { return Error.Code == INTERNET_DISCONNECTED; }
		public bool IsTaskCanceled() { return Error.Code == TASK_CANCELED; }
	}

	public class ServerError {
		public int Code { get; set; }
	}
}

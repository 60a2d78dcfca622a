using System;

namespace MobileFrontend.Module {
	/// <summary>
	/// In-memory only and cleared when the process restarts. Values that outlive a restart are kept
	/// in UserDefault.
	/// </summary>
	public static class UserCacheData {
		/// <summary>
		/// Server連線的origin
		/// </summary>
		public static string ServerUrl { get; set; } = string.Empty;
		/// <summary>
		/// 帳號
		/// </summary>
		public static string Account { get; set; } = string.Empty;
		/// <summary>
		/// 連線驗證碼
		/// </summary>
		public static Guid Guid { get; set; } = Guid.Empty;
		/// <summary>
		/// 會員自動生成的代號
		/// </summary>
		public static int MemberPk { get; set; } = 0;
		/// <summary>
		/// Token
		/// </summary>
		public static string AuthToken { get; set; } = string.Empty;
		/// <summary>
		/// 是否有授權(0=試用，3=授權)
		/// </summary>
		public static ProductAuthType AuthType { get; set; }
		/// <summary>
		/// 授權過期日期(UTC)
		/// </summary>
		public static DateTime AuthExpireTime { get; set; }
		/// <summary>
		/// 推播Token
		/// </summary>
		public static string PushToken { get; set; } = string.Empty;
	}
}

using MobileFrontend.BaseComponent;

namespace MobileFrontend.Module {
	/// <summary>
	/// Every property reads and writes a stored key spelled like the property. Renaming a key
	/// string leaves earlier stored values unreadable.
	/// </summary>
	public class UserDefault : PropertiesController {
		private static UserDefault fInstance;

		/// <summary>
		/// Lazily created on first call and reused afterwards.
		/// </summary>
		public static UserDefault GetInstance() {
			if (fInstance == null) {
				fInstance = new UserDefault();
			}
			return fInstance;
		}

		/// <summary>
		/// 帳號
		/// </summary>
		/// <value>The account.</value>
		public string Account {
			get { return GetProperty<string>("Account"); }
			set { SetProperty<string>(value, "Account"); }
		}
		/// <summary>
		/// 密碼
		/// </summary>
		/// <value>The password.</value>
		public string Password {
			// LoginMethod stores this only when auto login is chosen, and writes an empty string
			// otherwise.
			get { return GetProperty<string>("Password"); }
			set { SetProperty<string>(value, "Password"); }
		}
		/// <summary>
		/// 自動登入
		/// </summary>
		/// <value><c>true</c> if auto login; otherwise, <c>false</c>.</value>
		public bool AutoLogin {
			get { return GetProperty<bool>("AutoLogin"); }
			set { SetProperty<bool>(value, "AutoLogin"); }
		}
		/// <summary>
		/// Facebook access token
		/// </summary>
		/// <value>The face book acesss token.</value>
		public string FacebookAccessToken {
			// A non-empty value makes GetConfig's auto login go through Facebook instead of
			// account and password.
			get { return GetProperty<string>("FacebookAccessToken"); }
			set { SetProperty<string>(value, "FacebookAccessToken"); }
		}

		/// <summary>
		/// 第一次使用
		/// </summary>
		public bool IsFirst{
			// Unlike the other getters, this one also passes true along with its key.
			get { return GetProperty<bool>(true, "IsFirst"); }
			set { SetProperty<bool>(value, "IsFirst"); }
		}

		/// <summary>
		/// 上次Page的所在位置
		/// </summary>
		public int LastPageIndex {
			get { return GetProperty<int>("LastPageIndex"); }
			set { SetProperty<int>(value, "LastPageIndex"); }
		}

		/// <summary>
		/// 上次看公告的時間
		/// </summary>
		public long LastReadNoticeTime {
			get { return GetProperty<long>("LastReadNoticeTime"); }
			set { SetProperty<long>(value, "LastReadNoticeTime"); }
		}

		/// <summary>
		/// 暱稱
		/// </summary>
		public string NickName {
			get { return GetProperty<string>("NickName"); }
			set { SetProperty<string>(value, "NickName"); }
		}

		/// <summary>
		/// email
		/// </summary>
		public string Email {
			get { return GetProperty<string>("Email"); }
			set { SetProperty<string>(value, "Email"); }
		}

		/// <summary>
		/// 大頭貼
		/// </summary>
		public string IconUrl {
			get { return GetProperty<string>("IconUrl"); }
			set { SetProperty<string>(value, "IconUrl"); }
		}
	}
}

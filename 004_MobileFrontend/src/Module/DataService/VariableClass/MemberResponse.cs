// Answers of the config and member calls of MobileSharedMethod.
namespace MobileFrontend.Module.DataService.VariableClass {
	public class GetConfigResponse : ServerResponseBase {
		public string ServerUrl { get; set; }
	}

	/// <summary>
	/// After a failed call Guid and AuthToken stay null and MemberPK stays 0, since only Error is
	/// filled in.
	/// </summary>
	public class GetLoginGuidResponse : ServerResponseBase {
		public string Guid { get; set; }
		public int MemberPK { get; set; }
		public string AuthToken { get; set; }
	}

	/// <summary>
	/// A Facebook login answers in the same shape as a normal login and adds nothing.
	/// </summary>
	public class FacebookLoginResponse : GetLoginGuidResponse {
	}

	public class MemberProfileResponse : ServerResponseBase {
		public string NickName { get; set; }
		public string ImagePath { get; set; }
		public string Email { get; set; }
	}

	/// <summary>
	/// No properties of its own: the outcome is known only through HasError, as for
	/// RegisterAccountResponse and CeateArticleResponse.
	/// </summary>
	public class ForgetPasswordResponse : ServerResponseBase {
	}

	public class RegisterAccountResponse : ServerResponseBase {
	}

	public class GetAccessTokenResponse : ServerResponseBase {
		public string AccessToken { get; set; }
	}

	public class GetMemberBonusResponse : ServerResponseBase {
		public int Bonus { get; set; }
	}

	public class ChangeNickNameResponse : ServerResponseBase {
		public string NickName { get; set; }
	}

	public class CeateArticleResponse : ServerResponseBase {
	}
}

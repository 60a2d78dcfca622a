// Answers of the forum calls of MobileSharedMethod.
using System.Collections.Generic;

namespace MobileFrontend.Module.DataService.VariableClass {
	/// <summary>
	/// Articles starts as an empty list, so a failure built by MobileSharedMethod.failed, or an
	/// answer without Articles, still yields a list. This list holds ForumArticleData, which adds
	/// StockInfo.
	/// </summary>
	public class GetLatestArticleResponse : ServerResponseBase {
		public List<ForumArticleData> Articles { get; set; } = new List<ForumArticleData>();
	}

	public class GetStockArticleListResponse : ServerResponseBase {
		public List<ArticleData> Articles { get; set; } = new List<ArticleData>();
	}

	public class GetReplyArticleListResponse : ServerResponseBase {
		public List<ArticleData> Articles { get; set; } = new List<ArticleData>();
	}

	/// <summary>
	/// IsSuccess is false both when the server refuses and when the call failed; HasError tells the
	/// two apart.
	/// </summary>
	public class CreateArticleByStockResponse : ServerResponseBase {
		public bool IsSuccess { get; set; }
	}

	public class ReplyArticleResponse : ServerResponseBase {
		public bool IsSuccess { get; set; }
	}

	public class LikeArticleResponse : ServerResponseBase {
		public bool IsSuccess { get; set; }
	}

	public class GetAskStockTendencyAmountResponse : ServerResponseBase {
		public int Amount { get; set; }
	}

	public class IsTodayAskedStockTendencyResponse : ServerResponseBase {
		public bool IsAsked { get; set; }
	}

	/// <summary>
	/// Has no properties of its own: success is read only through HasError.
	/// </summary>
	public class AddAskStockTendnecyLogResponse : ServerResponseBase {
	}
}

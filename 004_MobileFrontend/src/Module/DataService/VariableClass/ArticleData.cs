// A forum article or reply as the server sends it; CreateTime is in Unix seconds, HeadImagePath an absolute URL.
using System.Collections.Generic;

namespace MobileFrontend.Module.DataService.VariableClass {
	public class ArticleData {
		public long ArticleId { get; set; }
		public string StockId { get; set; }
		public string StockName { get; set; }
		public bool IsLiked { get; set; }
		public int LikeCount { get; set; }
		public int ReplyCount { get; set; }
		public string HeadImagePath { get; set; }
		public string NickName { get; set; }
		public long CreateTime { get; set; }
		public string Content { get; set; }
	}

	public class ForumArticleData : ArticleData {
		/// <summary>
		/// Empty when the answer has no StockInfo; an explicit null in the JSON sets it to null.
		/// </summary>
		public List<StockInfoData> StockInfo { get; set; } = new List<StockInfoData>();
	}

	public class StockInfoData {
		public string Key { get; set; }
		public string Name { get; set; }
	}
}

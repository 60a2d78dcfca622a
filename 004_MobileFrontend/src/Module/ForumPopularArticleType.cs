// Which popular-article list to fetch.
namespace MobileFrontend.Module {
	/// <summary>
	/// Popular is 0, which is also the default of an unset field.
	/// </summary>
	public enum ForumPopularArticleType {
		Popular,
	}
}

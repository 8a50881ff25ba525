namespace Norsalia.Utils {
	/// <summary>
	/// Values follow declaration order, so None is 0 and the default. Reordering changes the stored
	/// numbers.
	/// </summary>
	public enum BoundCharacter
	{
		/// <summary>
		/// 未设定
		/// </summary>
		None,
		/// <summary>
		///双引号
		/// </summary>
		DoubleQuotation,
		/// <summary>
		/// 单引号
		/// </summary>
		SingleQuotation,
		/// <summary>
		/// 括号
		/// </summary>
		Bracket,
		/// <summary>
		/// 大括号
		/// </summary>
		TineBracket,
		/// <summary>
		/// 中括号
		/// </summary>
		SquareBracket,
		/// <summary>
		/// 花括号
		/// </summary>
		LacyBracket,
		/// <summary>
		/// 线
		/// </summary>
		Line
	}
}

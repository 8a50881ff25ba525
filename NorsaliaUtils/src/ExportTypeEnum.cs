namespace Norsalia.Utils {
    /// <summary>
    /// Values follow declaration order, so HtmlTable is 0 and the default.
    /// </summary>
    public enum ExportTypeEnum
	{
		/// <summary>
		/// Html Table
		/// </summary>
		HtmlTable,

		/// <summary>
		/// Excel 格式
		/// </summary>
		Excel,

		/// <summary>
		/// Text 格式
		/// </summary>
		Text
	}

}

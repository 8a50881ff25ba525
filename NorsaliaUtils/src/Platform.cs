namespace Norsalia.Utils {
    /// <summary>
    /// Windows is 0, so an unset value reads as Windows, not Other.
    /// </summary>
    public enum Platform
	{
		/// <summary>
		/// Windows程序
		/// </summary>
		Windows,

		/// <summary>
		/// Web程序
		/// </summary>
		Web,

		/// <summary>
		/// 未知
		/// </summary>
		Other
    }
}

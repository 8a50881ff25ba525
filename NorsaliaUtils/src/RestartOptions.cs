namespace Norsalia.Utils {
	/// <summary>
	/// Hibernate and Suspend are negative, which keeps them apart from the non-negative options.
	/// </summary>
	public enum RestartOptions
	{
		/// <summary>
		/// 休眠
		/// </summary>
		Hibernate = -2,

		/// <summary>
		/// (LogOff)-- 用于注销NT操作系统
		/// </summary>
		LogOff = 0,

		/// <summary>
		/// (PowerOff) -- 用于关机
		/// </summary>
		PowerOff = 8,

		/// <summary>
		/// (Reboot) -- 用于重新启动操作系统
		/// </summary>
		Reboot = 2,

		/// <summary>
		/// (ShutDown) -- 用于关机
		/// </summary>
		ShutDown = 1,

		/// <summary>
		/// 待机
		/// </summary>
		Suspend = -1
	}
}

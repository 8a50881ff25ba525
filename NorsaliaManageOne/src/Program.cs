/*
 * The entry point: the static constructor runs Startup permission and version setup, Main runs
 * both again, then control passes to StartPoint.Run.
 */
using System;
using System.Runtime.CompilerServices;
using ManageOne.Runtime;

		/// <summary>
		/// 程序开始
		/// </summary>
		static class Program
		{
			/// <summary>
			/// 应用程序的主入口点。
			/// </summary>
			[STAThread]
			[MethodImpl(MethodImplOptions.NoInlining)]
			static void Main()
			{
                // AlwaysFalse returns false, so this condition always holds and permission setup
                // runs on every start.
                if (AlwaysFalse() == false)
                    Startup.InitPermissions();
                Startup.InitVersion();
                Norsalia.ManageOne.StartPoint.Run();
			}
            [MethodImpl(MethodImplOptions.NoInlining)] internal static bool AlwaysTrue() { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)] internal static bool AlwaysFalse() { return false; }
            /// <summary>
            /// The static constructor finishes before Main begins, so these Startup calls come
            /// before the ones in Main.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)] static Program() { InitPermissions(); InitVersion(); }
            [MethodImpl(MethodImplOptions.NoInlining)] internal static void InitPermissions() { Startup.InitPermissions(); }
            [MethodImpl(MethodImplOptions.NoInlining)] internal static void InitVersion() { Startup.InitVersion(); }
        }

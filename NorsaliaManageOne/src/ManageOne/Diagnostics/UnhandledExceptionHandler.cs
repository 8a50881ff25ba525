/*
 * Handles exceptions raised on a Windows Forms UI thread. OnThreadException takes the exception
 * from the event args and drops it silently when its Source equals a StringTable entry. Otherwise
 * it shows an Abort/Retry/Ignore box built by ShowErrorDialog. Choosing Abort, or any failure
 * while showing that box, ends the application through Application.Exit. The static helpers each
 * wrap one cast and one framework call, and the constructor runs Startup.InitRuntime.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using ManageOne.Runtime;

namespace ManageOne.Diagnostics
{
	internal partial class UnhandledExceptionHandler
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnThreadException(object sender, ThreadExceptionEventArgs args)
		{
			// When Integrity.Check(1340) fails, the handler returns at once and neither shows
			// anything nor exits.
			if (!Integrity.Check(1340))
			{
				return;
			}
			// A matching Source means the exception is ignored with no dialog and no exit.
			bool ignored = !StringsDiffer(GetSource(GetException(args)), StringTable.Get(146248));
			if (ignored)
			{
				return;
			}
			try
			{
				// Retry and Ignore both keep the application running, and only Abort leads to an
				// exit.
				bool keepRunning = !(ShowErrorDialog((Exception)GetException(args)) == System.Windows.Forms.DialogResult.Abort);
				if (!keepRunning)
				{
					ExitApplication();
				}
			}
			catch
			{
				// If building or showing the dialog throws, a plain fallback message is tried, and
				// the finally exits even when that message fails too.
				try
				{
					ShowMessage(StringTable.Get(146304), StringTable.Get(146328), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				finally
				{
					ExitApplication();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private DialogResult ShowErrorDialog(Exception exception)
		{
			object[] parts = new object[4];
			parts[0] = StringTable.Get(146340);
			parts[1] = GetMessage(exception);
			parts[2] = StringTable.Get(146362);
			parts[3] = GetExceptionType(exception);
			// Button3, which is Ignore, is the default, so pressing Enter keeps the application
			// running.
			return ShowMessageWithDefault(ConcatParts(parts), StringTable.Get(146370), MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button3);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UnhandledExceptionHandler()
		{
			InitializeRuntime();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetException(object args)
		{
			return ((ThreadExceptionEventArgs)args).Exception;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSource(object exception)
		{
			return ((Exception)exception).Source;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringsDiffer(object first, object second)
		{
			// The string operator compares by value, not by reference, and the casts throw for
			// arguments that are not strings.
			return (string)first != (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ExitApplication()
		{
			System.Windows.Forms.Application.Exit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show((string)text, (string)caption, buttons, icon);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMessage(object exception)
		{
			return ((Exception)exception).Message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetExceptionType(object exception)
		{
			return ((Exception)exception).GetType();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatParts(object parts)
		{
			return string.Concat((object[])parts);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageWithDefault(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return MessageBox.Show((string)text, (string)caption, buttons, icon, defaultButton);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			Startup.InitRuntime();
		}
	}
}

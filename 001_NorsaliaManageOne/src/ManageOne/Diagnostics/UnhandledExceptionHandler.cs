using System;
using System.Reflection;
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
			// Returns early, with no dialog, whenever this check fails.
			if (!Integrity.Check(1340))
			{
				return;
			}
			// Exceptions whose Source equals this string are dropped without any dialog; a null
			// Source never matches a non-null string.
			bool ignored = !StringsDiffer(GetSource(GetException(args)), StringTable.Get(146248));
			if (ignored)
			{
				return;
			}
			try
			{
				// Only Abort closes the application; Retry and Ignore both leave it running.
				bool keepRunning = !(ShowErrorDialog((Exception)GetException(args)) == System.Windows.Forms.DialogResult.Abort);
				if (!keepRunning)
				{
					ExitApplication();
				}
			}
			catch
			{
				// If the dialog itself fails, a fallback message is shown, and the finally block
				// exits the application even if that message also fails.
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
			// The order of the parts sets the text: label, message, label, then exception type
			// name.
			object[] parts = new object[4];
			parts[0] = StringTable.Get(146340);
			parts[1] = GetMessage(exception);
			parts[2] = StringTable.Get(146362);
			parts[3] = GetExceptionType(exception);
			// The third button, Ignore, is the default, so pressing Enter keeps the application
			// running.
			return ShowMessageWithDefault(ConcatParts(parts), StringTable.Get(146370), MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button3);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UnhandledExceptionHandler()
		{
			// The runtime setup must run before any other member is used.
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
			return (string)first != (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ExitApplication()
		{
			// Application.Exit closes the forms and ends the message loops; it does not end the
			// process at once.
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
namespace ManageOne.Runtime
{
	internal partial class DelegateFieldBinder
	{
		/// <summary>
		/// Set once in the static constructor, so BindFields relies on the type initializer having
		/// run first.
		/// </summary>
		internal static object module;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BindFields(int typeToken)
		{
			// Adding 0x02000000 turns the row number into a TypeDef metadata token, so typeToken
			// is a row in the TypeDef table, not a full token.
			Type type = ResolveType(module, 33554432 + typeToken);
			FieldInfo[] fields = type.GetFields();
			for (int i = 0; i < fields.Length; i++)
			{
				FieldInfo field = fields[i];
				// Each field's token plus 0x06000000 becomes the MethodDef token of its target, so
				// the field order and the method rows must stay in step or the wrong method is
				// bound.
				MethodInfo method = (MethodInfo)ResolveMethod(module, GetMetadataToken(field) + 100663296);
				// Fields are set with a null target, so every public field of the type must be
				// static and typed as that delegate type; CreateDelegate throws if the signature
				// does not match.
				SetFieldValue(field, null, (MulticastDelegate)CreateDelegate(type, method));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DelegateFieldBinder()
		{
			InitializeRuntime();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static DelegateFieldBinder()
		{
			InitializeRuntime();
			module = GetManifestModule(GetTypeFromHandle(GetTypeHandle(33554555)).Assembly);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type ResolveType(object module, int token)
		{
			return ((Module)module).ResolveType(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMetadataToken(object member)
		{
			return ((MemberInfo)member).MetadataToken;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveMethod(object module, int token)
		{
			return ((Module)module).ResolveMethod(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDelegate(Type type, object method)
		{
			return Delegate.CreateDelegate(type, (MethodInfo)method);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFieldValue(object field, object target, object value)
		{
			((FieldInfo)field).SetValue(target, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			Startup.InitRuntime();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return TypeTokens.Resolve(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetManifestModule(object assembly)
		{
			return ((Assembly)assembly).ManifestModule;
		}

		internal delegate void ObjectCallback(object o);
	}
}

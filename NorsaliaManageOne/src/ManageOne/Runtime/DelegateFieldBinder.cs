/*
 * Fills static delegate fields at run time through reflection. The static constructor runs the
 * start-up hook and caches the program's manifest module. BindFields then resolves a type from a
 * token. For each public field of that type, it resolves a method from the field's metadata token
 * plus a fixed offset and stores a delegate to that method in the field. Each reflection step sits
 * in its own non-inlined helper that takes object parameters.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ManageOne.Runtime
{
	internal partial class DelegateFieldBinder
	{
		internal static object module;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BindFields(int typeToken)
		{
			// The static constructor runs before the first call, so module is already set here.
			Type type = ResolveType(module, 33554432 + typeToken);
			FieldInfo[] fields = type.GetFields();
			for (int i = 0; i < fields.Length; i++)
			{
				FieldInfo field = fields[i];
				MethodInfo method = (MethodInfo)ResolveMethod(module, GetMetadataToken(field) + 100663296);
				// The resolved type itself is used as the delegate type. The target is null, so
				// each field must be static and each method must match the delegate's signature,
				// or the call throws.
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
			// Ties the module to the assembly of the type that TypeTokens resolves from this
			// token.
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

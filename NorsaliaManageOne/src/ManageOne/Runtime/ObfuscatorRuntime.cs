// The obfuscator's runtime, which the program calls but the sources do not hold. Hidden strings are not decoded: a
// lookup gives a placeholder that names its key. The start-up calls have nothing to do, and the integrity gate passes.
using System;

namespace ManageOne.Runtime
{
    internal static class Startup
    {
        internal static void InitPermissions() { }

        internal static void InitVersion() { }

        internal static void InitRuntime() { }
    }

    internal static class StringTable
    {
        // The hidden string of a key, as a placeholder such as "{86698}".
        internal static string Get(int key)
        {
            return "{" + key + "}";
        }
    }

    internal static class AppStrings
    {
        internal static string Get(string key)
        {
            return "{" + key + "}";
        }
    }

    internal static class Integrity
    {
        internal static bool Check(int key)
        {
            return true;
        }
    }

    internal static class TypeTokens
    {
        // A type token of the program's own module.
        internal static RuntimeTypeHandle Resolve(int token)
        {
            return typeof(TypeTokens).Module.ResolveType(token).TypeHandle;
        }
    }
}

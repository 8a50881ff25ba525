// The obfuscator's runtime, which the program calls but the sources do not hold. Hidden strings are not decoded: a
// lookup gives a placeholder that names its key. The start-up calls and constructor proxies have nothing to do, and
// the integrity gate passes.
using System;

namespace eNO8SGF8IhWRGfR9cd
{
    internal static class kCuliMiWT5RjQ8fmj4
    {
        internal static void kLjw4iIsCLsZtxc4lksN0j() { }
    }
}

namespace xBKedsdZRSsqPnC2bx
{
    internal static class vfFfQjZpfKGrxBfClv
    {
        internal static void lLHifFIsCLsZtjvFfN0i() { }
    }
}

namespace lsj5N54AgXtBFjJG5Z
{
    internal static class fhH30APpZnkgFRPdiV
    {
        internal static void vGFN9ojzAsZH1() { }
    }
}

namespace NoHQ4Jq4T2heeToLHa
{
    internal static class NYWSHThXu1COGPnQNF
    {
        // The hidden string of a key, as a placeholder such as "{86698}".
        internal static string jiDmRUbnRW(int key)
        {
            return "{" + key + "}";
        }

        internal static bool WmEmJt0t0H(int key)
        {
            return true;
        }
    }
}

namespace BuYjxT1BNHhZJS18d2
{
    internal static class rqYsIMJGjaT5ZANnq9
    {
        // A type token of the program's own module.
        internal static RuntimeTypeHandle Js1N9olrMd7QL(int token)
        {
            return typeof(rqYsIMJGjaT5ZANnq9).Module.ResolveType(token).TypeHandle;
        }
    }
}

namespace Norsalia.ManageOne
{
    internal static class AppStrings
    {
        internal static string EYQbz3sK9vt(string key)
        {
            return "{" + key + "}";
        }
    }

    // Only the main window's pieces see this name; elsewhere StringTable is an alias of the runtime's string table.
    partial class MainForm
    {
        internal static class StringTable
        {
            internal static string Get(int key)
            {
                return NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(key);
            }
        }
    }
}

namespace ManageOne.Diagnostics
{
    internal partial class UnhandledExceptionHandler
    {
        private void RYBalhMdz5Uj9FIowiR1(UnhandledExceptionHandler handler) { }
    }
}

namespace ManageOne.Runtime
{
    internal partial class DelegateFieldBinder
    {
        private void CqDwE2Ms8CHvjXybItuH(DelegateFieldBinder binder) { }
    }
}

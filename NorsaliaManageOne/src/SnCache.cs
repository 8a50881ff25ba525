/*
 * Shares two static string-to-integer dictionaries, both null until something assigns them.
 */
using System.Collections.Generic;

		class SnCache
		{ 
            internal static Dictionary<string, int> ExistingSns;
            internal static Dictionary<string, int> BillEntries;
		};

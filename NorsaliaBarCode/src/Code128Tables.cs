/*
 * Two static string-to-int lookups, TableB and TableC, both starting null.
 */
using System.Collections.Generic;

class Code128Tables
{ // Code128Tables
    internal static Dictionary<string, int> TableB;

    internal static Dictionary<string, int> TableC;
} // Code128Tables

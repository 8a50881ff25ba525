/*
 * Loads every system-table row with Type 2 into a static array of recycle-table descriptors once,
 * on first use of RecycleTables, and then serves lookups by position or by name.
 * AppObjects.SystemTable must already be filled before that first use.
 */
namespace Norsalia.ManageOne
{
    using System.Data;

    public class RecycleTable
    {
        public string Caption;
        public string Name;
        public string[] SubTableList;
        public string SubTableRelativeField;
    }

    public class RecycleTables
    {
        private static int Count;
        private static RecycleTable[] Tables;

        static RecycleTables()
        {
            DataRow[] rows = AppObjects.SystemTable.Select("Type=2");
            Count = rows.Length;
            Tables = new RecycleTable[Count];
            for (int i = 0; i < Count; i++)
            {
                RecycleTable table = new RecycleTable();
                table.Name = rows[i]["SysName"].ToString();
                table.Caption = rows[i]["Caption"].ToString();
                string subTables = rows[i]["SubTableList"].ToString().Trim();
                // A blank or whitespace-only list becomes null rather than an empty array, so
                // callers must check for null. Entries are not trimmed: "a, b" gives "a" and " b".
                if (subTables == "")
                {
                    table.SubTableList = null;
                }
                else
                {
                    table.SubTableList = subTables.Split(',');
                }
                table.SubTableRelativeField = rows[i]["SubTableRelativeField"].ToString();
                Tables[i] = table;
            }
        }

        public static RecycleTable Get(int Index)
        {
            // Has no bounds check, so an index outside 0 to Count-1 throws
            // IndexOutOfRangeException.
            return Tables[Index];
        }

        public static RecycleTable Get(string Name)
        {
            for (int i = 0; i < Count; i++)
            {
                // Case-sensitive match; the first matching row wins, and null is returned when
                // none matches.
                if (Tables[i].Name == Name)
                {
                    return Tables[i];
                }
            }
            return null;
        }
    }
}

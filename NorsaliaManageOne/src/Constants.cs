/*
 * Holds the names of tables and fields used in queries, and SqlFunc helpers that give the name a
 * table or field has in the database.
 */
namespace Norsalia.ManageOne
{
    /// <summary>
    /// 系统参数表 MO_SYSTEM_SET 的字段名；键字段为第一列。
    /// </summary>
    public static class StringTypeConst
    {
        public const string SysKey = "SysKey";
        public const string Value = "Value";
    }

    /// <summary>
    /// 客户管理的表名。
    /// </summary>
    public static class TableName
    {
        public const string Customer = "Customers";
        public const string Order = "Orders";
        public const string CustomerType = "CustomerTypes";
        public const string CustomerTypeEn = "CustomerTypesEn";
    }

    /// <summary>
    /// 公告表及其字段名。
    /// </summary>
    public static class AppTable
    {
        public const string AfficheType = "AfficheType";
        public const string AfficheType_Id = "Id";
        public const string AfficheType_TypeName = "TypeName";
        public const string AfficheType_Content = "Content";
        public const string AfficheType_MakeUserId = "MakeUserId";
    }

    /// <summary>
    /// 查询中的表和字段名：记录按表名取，字段以其列名出现在查询结果中。
    /// </summary>
    public static class SqlFunc
    {
        /// <summary>
        /// A record table is named by the table itself, so the name comes back as given.
        /// </summary>
        public static string table_id(string table)
        {
            return table;
        }

        public static string fa(string table, string field)
        {
            // The table argument is unused here and in field_alias; the name comes from
            // Tools.dbRealName applied to the field alone.
            return Tools.dbRealName(field);
        }

        public static string field_alias(string table, string field)
        {
            return Tools.dbRealName(field);
        }
    }
}

/*
 * Holds the database and the system table for the whole process; each is created on first use and
 * kept for the rest of the run.
 */
using System.Configuration;
using System.Data;
using System.IO;

namespace Norsalia.ManageOne
{
    /// <summary>
    /// 程序共用的对象：数据库、系统表和当前用户。
    /// </summary>
    public static class AppObjects
    {
        private static AccessDB accessDB;
        private static DataTable systemTable;

        /// <summary>
        /// 程序数据库，位置由配置 DatabaseFile 指定（相对路径从程序目录算起），首次使用时打开。
        /// </summary>
        public static AccessDB AccessDB
        {
            get
            {
                // Path.Combine returns the configured path unchanged when it is absolute. A
                // missing setting falls back to ManageOne.db beside the program.
                if (accessDB == null)
                    accessDB = new AccessDB(Path.Combine(Norsalia.Utils.FileHelper.CurrentProcessDirectory, ConfigurationManager.AppSettings["DatabaseFile"] ?? "ManageOne.db"));
                return accessDB;
            }
        }

        /// <summary>
        /// 系统表 MO_SYSTEM_TABLE。
        /// </summary>
        public static DataTable SystemTable
        {
            get
            {
                // The table is read once and nothing here reloads it, so later changes in the
                // database are not seen through it.
                if (systemTable == null)
                    systemTable = AccessDB.GetDataTable("SELECT * FROM MO_SYSTEM_TABLE", "MO_SYSTEM_TABLE");
                return systemTable;
            }
        }

        /// <summary>
        /// 当前用户名。
        /// </summary>
        public static object CurrentUser
        {
            get { return SystemSettings.UserName; }
        }
    }
}

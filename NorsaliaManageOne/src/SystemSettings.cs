/*
 * Keeps the application's settings as key/value rows of one database table and caches them in a
 * static Hashtable. The static constructor fills the cache once through LoadValues. After that,
 * GetValue answers from memory, while SetValue updates the cache and then the table. SetValues
 * passes each entry of a Hashtable to SetValue. The typed properties wrap GetValue and SetValue
 * under a fixed key name, turning bool and int values into text on write and parsing them back on
 * read.
 */
using System;

using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;

using System.Runtime.CompilerServices;

#region ============ Namespace Norsalia.ManageOne ============

namespace Norsalia.ManageOne
{
    //系统参数处理
    public class SystemSettings
    {
        /// <summary>
        /// Not loaded from or saved to the settings table; the static constructor sets it to
        /// DateTime.MinValue, and it keeps whatever value is assigned later.
        /// </summary>
        public static DateTime ShutdownTime;
        /// <summary>
        /// In-memory copy of the table, keyed by the text of each row's first column. Loaded values
        /// are the raw objects from the reader, while SetValue stores strings.
        /// </summary>
        private static Hashtable ht;

        //系统参数处理
        #region ************************ SystemSettings() ************************

        static SystemSettings()
        {
            // The table must exist before LoadValues, which clears and fills it. The constructor
            // runs on first use of any static member, so that first access queries the database;
            // if the query throws, the type cannot be initialised and later uses fail with
            // TypeInitializationException.
            ht = new Hashtable();

            ShutdownTime = DateTime.MinValue;

            LoadValues();
        }

        #endregion

        #region ************************ GetValue(string Key) ************************

        /// <summary>
        /// 获取参数值
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static string GetValue(string Key)
        {
            string Value;

            // A missing key gives an empty string instead of an error, which the bool and int
            // properties then cannot parse. A null Key makes Hashtable.ContainsKey throw
            // ArgumentNullException.
            if ( ! ht.ContainsKey(Key) )
            {
                Value = "";
            }
            else
                Value = ht[Key].ToString();

            return Value;
        }

        #endregion

        #region ************************ LoadValues() ************************

        /// <summary>
        /// Rebuilds the cache from the whole table. Clearing first means rows deleted in the
        /// database also disappear from memory, and any cached value is replaced by what the table
        /// now holds, so it can be called again to refresh.
        /// </summary>
        public static void LoadValues()
        {
            IDataReader reader;
            bool Result;
            string Key;

            ht.Clear();

            // Every column is selected, but only column 0 (the key) and the column named by
            // StringTypeConst.Value are used.
            reader = AppObjects.AccessDB.GetDataReader("SELECT * FROM " + GetReadTableName());

            // Read is called once before the loop and again at its end, so an empty table leaves
            // the cache empty without entering the loop.
            Result = reader.Read();
            while ( Result)
            {
                Key = reader.GetValue(0).ToString();

                // Add throws on a repeated key, so the first column must be unique across rows.
                // Values are stored as read, so a NULL column stays DBNull, whose ToString in
                // GetValue gives an empty string.
                ht.Add(Key, reader[StringTypeConst.Value]);

                Result = reader.Read();
            }

            reader.Close();
        }
        
        #endregion

        #region ************************ SetValue(string Key, object Value) ************************
        /// <summary>
        /// 设置参数值
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public static void SetValue(string Key, object Value)
        {
            string NewValue;

            // Every value becomes text here: true becomes "True" and 800 becomes "800", which the
            // int properties read back with Int32.Parse. A null Value throws
            // NullReferenceException before the cache or table is touched.
            NewValue = Value.ToString();

            // The cache is written before the database, so GetValue already returns the new value
            // even if the database call below throws.
            ht[Key] = NewValue;

            // The row is matched on the SysKey column, and the key is passed through SqlStr before
            // it goes into the condition; a key with no row yet gets one. Bools are stored as "True"
            // or "False", which bool.Parse reads back in the getters.
            if (AppObjects.AccessDB.Update(GetReadTableName(), StringTypeConst.Value, NewValue, StringTypeConst.SysKey + "=" + Norsalia.Utils.StringHelper.SqlStr(Key)) == 0)
            {
                // With no column list, the insert relies on the table having exactly two columns,
                // key first and value second; the key-first order matches column 0 in LoadValues.
                AppObjects.AccessDB.ExecuteNoQuery("INSERT INTO " + GetReadTableName() + " VALUES (?, ?)", Key, NewValue);
            }
        }
        #endregion

        #region ************************ SetValues(Hashtable options) ************************
        /// <summary>
        /// 设置参数值
        /// </summary>
        /// <param name="options"></param>
        public static void SetValues(Hashtable options)
        {
            string[] Keys;
            int i;

            // Null or empty input returns at once, without touching the cache or the database.
            if ( options == null || options.Count == 0 )
                return;

            // Keys are copied into a string array, so every key in options must be a string for
            // the copy to succeed.
            Keys = new string[options.Count];
            options.Keys.CopyTo(Keys, 0);

            // Each entry is saved by its own SetValue call, so a failure partway leaves earlier
            // entries saved. Example: with three entries where the second throws, the first is in
            // cache and table and the third is never attempted.
            for ( i = 0; i < options.Count; i++)
                SetValue(Keys[i], options[Keys[i]] );
        }
        #endregion


        /***************************** Custom Properties *****************************/

        #region ************************ Fields ************************

        public static string AppSkin
        {
            get
            {
                // Like the other string properties, returns an empty string when the key has no
                // row.
                return GetValue("AppSkin");
            }
            set
            {
                SetValue("AppSkin", value);
            }
        }

        public static string BubbleBarCaption
        {
            get
            {
                return GetValue("BubbleBarCaption");
            }
            set
            {
                SetValue("BubbleBarCaption", value);
            }
        }

        public static string BuildVersion
        {
            get
            {
                return GetValue("BuildVersion");
            }
            set
            {
                SetValue("BuildVersion", value);
            }
        }

        public static bool ClipboardMonitor
        {
            get
            {
                // bool.Parse accepts "True" or "False" in any letter case but throws
                // FormatException on the empty string GetValue returns for a missing key, so the
                // row must exist before this is read.
                return bool.Parse(GetValue("ClipboardMonitor"));
            }
            set
            {
                SetValue("ClipboardMonitor", value);
            }
        }

        public static string ClockStyle
        {
            get
            {
                return GetValue("ClockStyle");
            }
            set
            {
                SetValue("ClockStyle", value);
            }
        }

        public static string ContactViewMode
        {
            get
            {
                return GetValue("ContactViewMode");
            }
            set
            {
                SetValue("ContactViewMode", value);
            }
        }

        public static string DestColumnCaption
        {
            get
            {
                return GetValue("DestColumnCaption");
            }
            set
            {
                SetValue("DestColumnCaption", value);
            }
        }

        public static string DestColumnCaptionCustomer
        {
            get
            {
                return GetValue("DestColumnCaptionCustomer");
            }
            set
            {
                SetValue("DestColumnCaptionCustomer", value);
            }
        }

        public static string DestColumnName
        {
            get
            {
                return GetValue("DestColumnName");
            }
            set
            {
                SetValue("DestColumnName", value);
            }
        }

        public static string DestColumnNameCustomer
        {
            get
            {
                return GetValue("DestColumnNameCustomer");
            }
            set
            {
                SetValue("DestColumnNameCustomer", value);
            }
        }

        public static string DestTable
        {
            get
            {
                return GetValue("DestTable");
            }
            set
            {
                SetValue("DestTable", value);
            }
        }

        public static string DestTableCustomer
        {
            get
            {
                return GetValue("DestTableCustomer");
            }
            set
            {
                SetValue("DestTableCustomer", value);
            }
        }

        public static string EvaluationTimes
        {
            get
            {
                // Returned as raw text; no numeric conversion happens here, unlike the Window
                // properties.
                return GetValue("EvaluationTimes");
            }
            set
            {
                SetValue("EvaluationTimes", value);
            }
        }

        public static bool EventNotify
        {
            get
            {
                return bool.Parse(GetValue("EventNotify"));
            }
            set
            {
                SetValue("EventNotify", value);
            }
        }

        public static bool FirstRun
        {
            get
            {
                return bool.Parse(GetValue("FirstRun"));
            }
            set
            {
                SetValue("FirstRun", value);
            }
        }

        public static bool ForceDelete
        {
            get
            {
                return bool.Parse(GetValue("ForceDelete"));
            }
            set
            {
                SetValue("ForceDelete", value);
            }
        }

        public static string NorsaliaMail
        {
            get
            {
                return GetValue("NorsaliaMail");
            }
            set
            {
                SetValue("NorsaliaMail", value);
            }
        }

        public static string NorsaliaManageOneUrl
        {
            get
            {
                return GetValue("NorsaliaManageOneUrl");
            }
            set
            {
                SetValue("NorsaliaManageOneUrl", value);
            }
        }

        public static string NorsaliaSite
        {
            get
            {
                return GetValue("NorsaliaSite");
            }
            set
            {
                SetValue("NorsaliaSite", value);
            }
        }

        public static string MailAddress
        {
            get
            {
                return GetValue("MailAddress");
            }
            set
            {
                SetValue("MailAddress", value);
            }
        }

        public static string MailPassword
        {
            get
            {
                return GetValue("MailPassword");
            }
            set
            {
                SetValue("MailPassword", value);
            }
        }

        public static string MailPort
        {
            get
            {
                // Kept as a string, so any text is accepted on write and returned unchanged on
                // read; nothing here checks that it is a number.
                return GetValue("MailPort");
            }
            set
            {
                SetValue("MailPort", value);
            }
        }

        public static string MailSmtpServer
        {
            get
            {
                return GetValue("MailSmtpServer");
            }
            set
            {
                SetValue("MailSmtpServer", value);
            }
        }

        public static string MailSSL
        {
            get
            {
                // Text rather than bool, so a missing or empty value reads as an empty string
                // instead of throwing as the bool properties do.
                return GetValue("MailSSL");
            }
            set
            {
                SetValue("MailSSL", value);
            }
        }

        public static string MailTemplate
        {
            get
            {
                return GetValue("MailTemplate");
            }
            set
            {
                SetValue("MailTemplate", value);
            }
        }

        public static string MailUserName
        {
            get
            {
                return GetValue("MailUserName");
            }
            set
            {
                SetValue("MailUserName", value);
            }
        }

        public static string Password
        {
            get
            {
                // Read and written through the same cache and table path as every other key.
                return GetValue("Password");
            }
            set
            {
                SetValue("Password", value);
            }
        }

        public static bool PlaySound
        {
            get
            {
                return bool.Parse(GetValue("PlaySound"));
            }
            set
            {
                SetValue("PlaySound", value);
            }
        }

        public static string RegisterCode
        {
            get
            {
                return GetValue("RegisterCode");
            }
            set
            {
                SetValue("RegisterCode", value);
            }
        }

        public static bool ShowWelcomeForm
        {
            get
            {
                // Same rule as the other bool properties: the key must hold "True" or "False", or
                // the getter throws.
                return bool.Parse(GetValue("ShowWelcomeForm"));
            }
            set
            {
                SetValue("ShowWelcomeForm", value);
            }
        }

        public static bool StartCheckUpdate
        {
            get
            {
                return bool.Parse(GetValue("StartCheckUpdate"));
            }
            set
            {
                SetValue("StartCheckUpdate", value);
            }
        }

        public static bool StartCoverScreen
        {
            get
            {
                return bool.Parse(GetValue("StartCoverScreen"));
            }
            set
            {
                SetValue("StartCoverScreen", value);
            }
        }
        private static string GetReadTableName()
        {
            // The same table name is used for the load in LoadValues and for both the update and
            // insert in SetValue.
            return "MO_SYSTEM_SET";
        }
        
        public static string UserName
        {
            get
            {
                // Empty string when no UserName row exists.
                return GetValue("UserName");
            }
            set
            {
                SetValue("UserName", value);
            }
        }

        public static string UserSign
        {
            get
            {
                return GetValue("UserSign");
            }
            set
            {
                SetValue("UserSign", value);
            }
        }

        public static string Version
        {
            get
            {
                return GetValue("Version");
            }
            set
            {
                SetValue("Version", value);
            }
        }

        public static int WindowHeight
        {
            get
            {
                // Int32.Parse throws FormatException on the empty string from a missing key; a
                // stored "600" reads back as 600.
                return Int32.Parse(GetValue("WindowHeight"));
            }
            set
            {
                // The int is boxed to object and saved by SetValue as its decimal text.
                SetValue("WindowHeight", value);
            }
        }

        public static int WindowLeft
        {
            get
            {
                // Negative text such as "-8" parses to -8, since no range check is made here.
                return Int32.Parse(GetValue("WindowLeft"));
            }
            set
            {
                SetValue("WindowLeft", value);
            }
        }

        public static int WindowState
        {
            get
            {
                // Returns whatever integer is stored, with no check that it falls in any range.
                return Int32.Parse(GetValue("WindowState"));
            }
            set
            {
                SetValue("WindowState", value);
            }
        }

        public static int WindowTop
        {
            get
            {
                return Int32.Parse(GetValue("WindowTop"));
            }
            set
            {
                SetValue("WindowTop", value);
            }
        }

        public static int WindowWidth
        {
            get
            {
                // Int32.Parse and the int ToString used by SetValue both follow the current
                // culture, so text written by SetValue is read back to the same number.
                return Int32.Parse(GetValue("WindowWidth"));
            }
            set
            {
                SetValue("WindowWidth", value);
            }
        }

        #endregion


    }
}

#endregion

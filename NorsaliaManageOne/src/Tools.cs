/*
 * Gathers helpers used across the program. The combo-box filler queries AppObjects.AccessDB, using
 * either the MO_LIST code table or a named table, then hands its last argument to the selection
 * helper. The table reader turns an Excel sheet or a database table into a DataTable and filters
 * it in memory. Mail sending, lunar date text and the customer field-name map stand alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Mono.Data.Sqlite;

namespace Norsalia.ManageOne
{
    /// <summary>
    /// 程序共用的工具方法。
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Twelve month names, indexed by month minus one after GetChineseDay has removed the
        /// leap-month offset.
        /// </summary>
        private static readonly string[] LunarMonths = { "正", "二", "三", "四", "五", "六", "七", "八", "九", "十", "冬", "腊" };
        /// <summary>
        /// Index 0 is empty so that indexes 1 to 10 line up with the digit they spell.
        /// </summary>
        private static readonly string[] LunarDigits = { "", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };

        public static void ShowError(string message)
        {
            XtraMessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInfo(string message)
        {
            XtraMessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static bool ShowConfirm(string message)
        {
            return XtraMessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// 填充图像下拉框，最后一项为选中的值。两项时第一项为代码表 MO_LIST 的名称；
        /// 更多项时依次为表名、显示字段、值字段，其后为条件和排序（可省略）。
        /// 与不在代码表中的名称一样，不在数据库中的表得到空的下拉框。
        /// </summary>
        public static void FillImageComboBoxList(ImageComboBoxEdit combo, params string[] items)
        {
            // The last argument is always the value to select, so positions shift with the count:
            // ("Customer", "Name1", "Id", "Category = 'A'", "Name1", "42") builds SELECT Id, Name1
            // FROM Customer WHERE Category = 'A' ORDER BY Name1 and then selects "42".
            string selected = items[items.Length - 1];
            SqliteCommand cmd;
            if (items.Length == 2)
                cmd = AppObjects.AccessDB.CreateCommand("SELECT ItemValue, ItemText, ImageIndex FROM MO_LIST WHERE ListName = ? ORDER BY Id", items[0]);
            else
            {
                // Cleared before the existence check so that an unknown table leaves the combo
                // empty instead of showing its old items.
                combo.Properties.Items.Clear();
                // sqlite_master lists every schema object, so a view or index with that name also
                // passes.
                using (SqliteCommand exists = AppObjects.AccessDB.CreateCommand("SELECT COUNT(*) FROM sqlite_master WHERE name = ?", items[0]))
                    if (Convert.ToInt32(exists.ExecuteScalar()) == 0)
                        return;
                // The value column comes first and the text column second, matching the MO_LIST
                // query's column order so one read loop serves both.
                string sql = string.Format("SELECT {0}, {1} FROM {2}", items[2], items[1], items[0]);
                if (items.Length > 4 && items[3] != "")
                    sql += " WHERE " + items[3];
                if (items.Length > 5 && items[4] != "")
                    sql += " ORDER BY " + items[4];
                cmd = AppObjects.AccessDB.CreateCommand(sql);
            }
            combo.Properties.Items.Clear();
            // Only the MO_LIST query has a third column; table queries and NULL image indexes both
            // give -1.
            using (cmd)
            using (DbDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                    combo.Properties.Items.Add(new ImageComboBoxItem(reader[1].ToString(), AccessDB.JetValue(reader[0]),
                        reader.FieldCount > 2 && !(reader[2] is DBNull) ? Convert.ToInt32(reader[2]) : -1));
            SelectValue(combo, selected);
        }

        /// <summary>
        /// 选中值或显示文字为 value 的项。
        /// </summary>
        public static void SelectValue(ImageComboBoxEdit combo, string value)
        {
            // The first item wins whose value, as text, or whose description equals the argument;
            // "3" matches an item whose Value is the integer 3. With no match EditValue keeps its
            // old value.
            foreach (ImageComboBoxItem item in combo.Properties.Items)
                if (Convert.ToString(item.Value) == value || item.Description == value)
                {
                    combo.EditValue = item.Value;
                    return;
                }
        }

        /// <summary>
        /// 取 Excel 文件的一个工作表（第一行为列名），或数据库文件的一个表，按条件筛选。
        /// </summary>
        public static DataTable GetDataTable(string fileName, string sheetOrTable, string filter)
        {
            // Any extension other than .xls or .xlsx, in any letter case, is opened as a database
            // file.
            string extension = Path.GetExtension(fileName).ToLower();
            DataTable dt;
            if (extension == ".xls" || extension == ".xlsx")
            {
                Aspose.Cells.Workbook book = new Aspose.Cells.Workbook();
                book.Open(fileName, Aspose.Cells.FileFormatType.Excel2000);
                Aspose.Cells.Cells cells = book.Worksheets[sheetOrTable].Cells;
                dt = new DataTable(sheetOrTable);
                // Row 0 supplies the column names, and MaxColumn and MaxRow are last used indexes,
                // hence <=. An empty header gets a generated name, and a repeated one makes Add
                // throw.
                for (int c = 0; c <= cells.MaxColumn; c++)
                    dt.Columns.Add(cells[0, c].StringValue);
                for (int r = 1; r <= cells.MaxRow; r++)
                {
                    DataRow row = dt.NewRow();
                    for (int c = 0; c <= cells.MaxColumn; c++)
                        row[c] = cells[r, c].StringValue;
                    dt.Rows.Add(row);
                }
            }
            else
            {
                using (AccessDB db = new AccessDB(fileName))
                    dt = db.GetDataTable(sheetOrTable, "");
            }
            // The filter uses DataTable.Select expression syntax, e.g. "Category = 'A'"; Clone
            // copies only the columns, so the result keeps the schema and holds just the matching
            // rows.
            if (!string.IsNullOrEmpty(filter))
            {
                DataTable filtered = dt.Clone();
                foreach (DataRow row in dt.Select(filter))
                    filtered.ImportRow(row);
                dt = filtered;
            }
            return dt;
        }

        /// <summary>
        /// 通过 SMTP 服务器发送邮件；用户名为空时不登录。发送失败时返回 false。
        /// </summary>
        public static bool SendMail(Mail mail, string smtp, string user, string password, int port, bool ssl)
        {
            // Any exception becomes false and its detail is dropped, whether it is a malformed
            // address from the MailAddress constructors or a connection or login failure.
            try
            {
                using (MailMessage message = new MailMessage(new MailAddress(mail.From), new MailAddress(mail.To, mail.RecipientName)))
                using (SmtpClient client = new SmtpClient(smtp, port))
                {
                    message.Subject = mail.Subject;
                    message.Body = mail.Body;
                    // Maps the program's own MailPriority onto System.Net.Mail's; any value other
                    // than High or Low becomes Normal.
                    message.Priority = mail.Priority == MailPriority.High ? System.Net.Mail.MailPriority.High
                        : mail.Priority == MailPriority.Low ? System.Net.Mail.MailPriority.Low : System.Net.Mail.MailPriority.Normal;
                    client.EnableSsl = ssl;
                    // An empty user name sends without credentials.
                    if (user != "")
                        client.Credentials = new NetworkCredential(user, password);
                    client.Send(message);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 农历日期，如“腊月初八”“闰四月廿一”。
        /// </summary>
        public static string GetChineseDay(DateTime date)
        {
            // The calendar covers a limited span of years; GetYear and the other calls throw
            // ArgumentOutOfRangeException outside it.
            ChineseLunisolarCalendar calendar = new ChineseLunisolarCalendar();
            int year = calendar.GetYear(date);
            int month = calendar.GetMonth(date);
            int day = calendar.GetDayOfMonth(date);
            // GetMonth counts 1 to 13 in a leap year, with the leap month numbered just after the
            // month it repeats, and GetLeapMonth gives that number or 0. Example: leap month 5
            // repeats the fourth, so month 5 becomes 闰 plus LunarMonths[3], 四, and month 6 drops
            // to 5, 五.
            int leapMonth = calendar.GetLeapMonth(year);
            string monthText = "";
            if (leapMonth > 0 && month == leapMonth)
                monthText = "闰";
            if (leapMonth > 0 && month >= leapMonth)
                month--;
            monthText += LunarMonths[month - 1] + "月";
            string dayText;
            // Day 8 gives 初八, 15 gives 十五, 20 gives 二十, 21 gives 廿一 and 30 gives 三十.
            if (day <= 10)
                dayText = "初" + LunarDigits[day];
            else if (day < 20)
                dayText = "十" + LunarDigits[day - 10];
            else if (day == 20)
                dayText = "二十";
            else if (day < 30)
                dayText = "廿" + LunarDigits[day - 20];
            else
                dayText = "三十";
            return monthText + dayText;
        }

        /// <summary>
        /// 试用计数（设置 EvaluationTimes）的加密密钥。
        /// </summary>
        public static string GetPublicKey()
        {
            return "ManageOne";
        }

        // 客户资料窗口的字段名与 Customer 表中保存它们的列
        private static readonly Dictionary<string, string> RealNames = new Dictionary<string, string>
        {
            { "name", "Name1" }, { "address", "Address" }, { "zip_code", "Zipcode" }, { "phone", "Tel" }, { "fax", "Fax" },
            { "email", "Email" }, { "web", "Website" }, { "short_name", "ShortName" }, { "vat_no", "TaxNumber" },
            { "bank", "Bank" }, { "account", "BankNo" }, { "contact", "Contact" }, { "mobile", "Mobile" },
            { "province", "Province" }, { "city", "City" }, { "manager", "Salesman" }, { "comment", "Remark" },
            { "type_source", "Source" }, { "credit_rating", "CreditRank" }, { "kind", "Category" }, { "type", "TypeName" },
            { "industry", "Industry" }, { "region", "Area" }, { "level", "LevelDescribe" }, { "id_rec", "OrderID" }
        };

        /// <summary>
        /// 数据库中的字段名。
        /// </summary>
        public static string dbRealName(string name)
        {
            string realName;
            // Lookup is case-sensitive, and a name not in the map is returned unchanged, so
            // "phone" gives "Tel" and "Tel" stays "Tel".
            return RealNames.TryGetValue(name, out realName) ? realName : name;
        }

        /// <summary>
        /// 控件中的文字。
        /// </summary>
        public static string GetTextFromControl(Control control)
        {
            return control.Text.Trim();
        }
    }
}

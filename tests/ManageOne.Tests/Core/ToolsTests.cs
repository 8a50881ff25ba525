/*
 * Exercises Tools and the XML schema objects. It reads an .xls sheet into a DataTable with and
 * without a filter, sends mail to a local SmtpSink, turns dates into Chinese lunar day names and
 * round-trips an XmlDataSet through its XML text. WriteXls is shared with the import tests to
 * build spreadsheet files in the temp folder; callers delete them.
 */
using System;
using System.Data;
using System.IO;
using Norsalia.ManageOne;
using Norsalia.ManageOne.XmlObject;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace ManageOne.Tests.Core
{
    public class ToolsTests
    {
        // An .xls file of one sheet with these rows of text cells.
        internal static string WriteXls(string sheetName, string[][] cells)
        {
            // A GUID name keeps tests from writing to the same file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(sheetName);
            // Every cell is written as text; when read back, the first row serves as column names
            // and not as data, as the first test checks.
            for (int r = 0; r < cells.Length; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < cells[r].Length; c++)
                    row.CreateCell(c).SetCellValue(cells[r][c]);
            }
            using (FileStream stream = File.Create(file))
                book.Write(stream);
            return file;
        }

        [Fact]
        public void ExcelSheetIsReadAsATableAndFiltered()
        {
            string file = WriteXls("Contacts", new[] { new[] { "Name", "City" }, new[] { "Li Lei", "Beijing" }, new[] { "Han Meimei", "Shanghai" } });
            try
            {
                DataTable all = Tools.GetDataTable(file, "Contacts", "");
                Assert.Equal(new[] { "Name", "City" }, new[] { all.Columns[0].ColumnName, all.Columns[1].ColumnName });
                Assert.Equal(2, all.Rows.Count);
                // The third argument is a row filter in DataTable expression form; an empty string
                // keeps all rows.
                DataTable shanghai = Tools.GetDataTable(file, "Contacts", "City='Shanghai'");
                Assert.Equal("Han Meimei", ((DataRow)Assert.Single(shanghai.Rows))["Name"]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MailIsSentThroughTheSmtpServer()
        {
            // The sink serves one session by default, so it stops listening after this send.
            SmtpSink sink = new SmtpSink();
            Mail mail = new Mail { From = "me@example.com", To = "li@example.com", RecipientName = "Li", Subject = "Order 42", Body = "Shipped", Priority = MailPriority.High };
            Assert.True(Tools.SendMail(mail, "127.0.0.1", "", "", sink.Port, false));
            string session = sink.Wait();
            Assert.Contains("RCPT TO:<li@example.com>", session);
            Assert.Contains("Subject: Order 42", session);
            // High priority is expected to appear as the header X-Priority: 1.
            Assert.Contains("X-Priority: 1", session);
            Assert.Contains("Shipped", session);

            // nothing listens on the sink's port any more
            Assert.False(Tools.SendMail(mail, "127.0.0.1", "", "", sink.Port, false));
        }

        [Fact]
        public void ChineseDayIsTheLunarDate()
        {
            // 2026-02-17 is the first day of the first lunar month.
            Assert.Equal("正月初一", Tools.GetChineseDay(new DateTime(2026, 2, 17)));
            Assert.Equal("冬月初五", Tools.GetChineseDay(new DateTime(2026, 12, 13)));
            // 2023 had a leap second month
            Assert.Equal("闰二月十一", Tools.GetChineseDay(new DateTime(2023, 4, 1)));
            // Days after the leap month carry no leap prefix; 2023-04-20 begins the third month.
            Assert.Equal("三月初一", Tools.GetChineseDay(new DateTime(2023, 4, 20)));
        }

        [Fact]
        public void XmlDataSetOfFieldsGoesToXmlAndBack()
        {
            XmlDataSet set = new XmlDataSet { Name = "Office", Caption = "办公" };
            XmlTable table = new XmlTable { Name = "Linkmans", Caption = "联系人" };
            table.Fields.Add(new XmlField { Name = "Name", Caption = "姓名", MaxLength = 50 });
            table.Fields.Add(new XmlField { Name = "Birthday", DbType = SqlDbType.DateTime, Visible = false });
            set.Tables.Add(table);

            XmlDataSet loaded = new XmlDataSet();
            // FromXmlString returns true on success; the loaded copy is then checked field by
            // field, so caption, MaxLength, DbType and Visible must all survive the XML text.
            Assert.True(loaded.FromXmlString(set.ToXmlString()));

            Assert.Equal("办公", loaded.Caption);
            XmlFieldCollection fields = loaded.Tables["Linkmans"].Fields;
            Assert.Equal(2, fields.Count);
            Assert.Equal(50, fields["Name"].MaxLength);
            Assert.Equal(SqlDbType.DateTime, fields["Birthday"].DbType);
            Assert.False(fields["Birthday"].Visible);
        }
    }
}

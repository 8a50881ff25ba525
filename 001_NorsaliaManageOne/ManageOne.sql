-- ManageOne's database: the tables the program reads and writes, and the rows a fresh install starts with.
-- Column types follow Access (INT, BIT, DATETIME, TEXT, IMAGE) so that values come back as the program expects.

CREATE TABLE MO_SYSTEM_SET (SysKey TEXT PRIMARY KEY, Value TEXT);
-- EvaluationTimes is the trial counter of a fresh install: "rewind0", DES-encrypted with Tools.GetPublicKey() as
-- UnregisteredForm writes it.
INSERT INTO MO_SYSTEM_SET (SysKey, Value) VALUES
 ('AppSkin', 'SKIN_1'), ('BubbleBarCaption', ''), ('BuildVersion', '1'), ('ClipboardMonitor', 'False'), ('ClockStyle', ''),
 ('ContactViewMode', ''), ('DestColumnCaption', ''), ('DestColumnCaptionCustomer', ''), ('DestColumnName', ''),
 ('DestColumnNameCustomer', ''), ('DestTable', ''), ('DestTableCustomer', ''), ('EvaluationTimes', 'vh6CrHhJ0Js='),
 ('EventNotify', 'False'), ('FirstRun', 'False'), ('ForceDelete', 'False'), ('MailAddress', ''), ('MailPassword', ''),
 ('MailPort', '25'), ('MailSSL', 'False'), ('MailSmtpServer', '127.0.0.1'), ('MailTemplate', ''), ('MailUserName', ''),
 ('NorsaliaMail', ''), ('NorsaliaManageOneUrl', 'http://127.0.0.1:8090/ManageOneService.asmx'), ('NorsaliaSite', ''),
 ('Password', ''), ('PlaySound', 'False'), ('RegisterCode', ''), ('ShowWelcomeForm', 'False'), ('StartCheckUpdate', 'False'),
 ('StartCoverScreen', 'False'), ('UserName', 'admin'), ('UserSign', ''), ('Version', '1.0'), ('WindowHeight', '600'),
 ('WindowLeft', '0'), ('WindowState', '0'), ('WindowTop', '0'), ('WindowWidth', '800');

-- The system table: Type 2 rows are the tables whose deleted records go to the recycle bin.
CREATE TABLE MO_SYSTEM_TABLE (Id INTEGER PRIMARY KEY AUTOINCREMENT, Type INT, SysName TEXT, Caption TEXT, SubTableList TEXT, SubTableRelativeField TEXT);
INSERT INTO MO_SYSTEM_TABLE (Type, SysName, Caption, SubTableList, SubTableRelativeField) VALUES
 (2, 'Linkmans', '联系人', '', ''),
 (2, 'Customers', '客户', 'Orders', 'CustomerID');

-- Database connections offered in the main window; the flagged one is in use.
CREATE TABLE ConnString (ID INTEGER PRIMARY KEY AUTOINCREMENT, ConnName TEXT, FLAG_COLUMN BIT, HINT_COLUMN_1 TEXT, HINT_COLUMN_2 TEXT);
INSERT INTO ConnString (ConnName, FLAG_COLUMN, HINT_COLUMN_1, HINT_COLUMN_2) VALUES ('ManageOne', 1, 'ManageOne.db', '');

CREATE TABLE T9_MENU_CTRL (P_ID TEXT PRIMARY KEY, P_FLAG BIT);
INSERT INTO T9_MENU_CTRL (P_ID, P_FLAG) VALUES ('ManageOne', 1);

-- Code lists that fill image combo boxes (Tools.FillImageComboBoxList with a list name).
CREATE TABLE MO_LIST (Id INTEGER PRIMARY KEY AUTOINCREMENT, ListName TEXT, ItemValue TEXT, ItemText TEXT, ImageIndex INT);
INSERT INTO MO_LIST (ListName, ItemValue, ItemText, ImageIndex) VALUES
 ('LinkmanGender', '男', '男', 0), ('LinkmanGender', '女', '女', 1);

-- Documents: the editor's documents (name, code as Id, RTF body) and the categories of the document window.
CREATE TABLE AfficheType (Id INTEGER PRIMARY KEY, TypeName TEXT, Content TEXT, MakeUserId TEXT);
CREATE TABLE DocumentType (Id INTEGER PRIMARY KEY AUTOINCREMENT, TypeName TEXT, ImageIndex INT, Description TEXT);

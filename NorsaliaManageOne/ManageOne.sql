-- ManageOne's database: the tables the program reads and writes, and the rows a fresh install starts with.
-- Column types follow Access (INT, BIT, DATETIME, TEXT, IMAGE) so that values come back as the program expects.

CREATE TABLE MO_SYSTEM_SET (SysKey TEXT PRIMARY KEY, Value TEXT);
-- EvaluationTimes is the trial counter of a fresh install: "rewind0", DES-encrypted with Tools.GetPublicKey() as
-- UnregisteredForm writes it.
INSERT INTO MO_SYSTEM_SET (SysKey, Value) VALUES
 ('AppSkin', 'SKIN_1'), ('BubbleBarCaption', ''), ('BuildVersion', '1'), ('ClipboardMonitor', 'False'), ('ClockStyle', ''),
 ('ContactViewMode', 'SingleRecord'), ('DestColumnCaption', '姓名,手机,电话,E-mail,地址,备注'),
 ('DestColumnCaptionCustomer', '客户名称,电话,地址,电子邮件'), ('DestColumnName', 'Name,Mobile,Phone,Email,Address,Mark'),
 ('DestColumnNameCustomer', 'Name1,Tel,Address,Email'), ('DestTable', 'Linkmans'), ('DestTableCustomer', 'Customer'), ('EvaluationTimes', 'vh6CrHhJ0Js='),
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
 (2, 'Customer', '客户', 'Order', 'CustomerID');

-- The search areas of the main window's search box; the flagged one is searched. HINT_COLUMN_1 is the area's
-- table and HINT_COLUMN_2 the column searched.
CREATE TABLE ConnString (ID INTEGER PRIMARY KEY AUTOINCREMENT, ConnName TEXT, FLAG_COLUMN BIT, HINT_COLUMN_1 TEXT, HINT_COLUMN_2 TEXT);
INSERT INTO ConnString (ConnName, FLAG_COLUMN, HINT_COLUMN_1, HINT_COLUMN_2) VALUES
 ('联系人', 1, 'LinkmanInfo', 'FullText'), ('客户', 0, 'Customers', 'FullText'), ('文档', 0, 'AfficheType', 'TypeName');

-- The search area picked in the menu is saved through T9_MENU_CTRL into the flag the menu loads from.
CREATE VIEW T9_MENU_CTRL AS SELECT ConnName AS P_ID, FLAG_COLUMN AS P_FLAG FROM ConnString;
CREATE TRIGGER T9_MENU_CTRLUpdate INSTEAD OF UPDATE ON T9_MENU_CTRL BEGIN
 UPDATE ConnString SET FLAG_COLUMN = NEW.P_FLAG WHERE ConnName = OLD.P_ID; END;

-- Code lists that fill image combo boxes (Tools.FillImageComboBoxList with a list name).
-- ItemValue keeps the type of each value (text or number), as the combo boxes compare them.
CREATE TABLE MO_LIST (Id INTEGER PRIMARY KEY AUTOINCREMENT, ListName TEXT, ItemValue, ItemText TEXT, ImageIndex INT);
INSERT INTO MO_LIST (ListName, ItemValue, ItemText, ImageIndex) VALUES
 ('LinkmanGender', '男', '男', 0), ('LinkmanGender', '女', '女', 1),
 ('ContactType', 1, '来电', -1), ('ContactType', 2, '去电', -1), ('ContactType', 3, '来访', -1),
 ('ContactMethod', 1, '电话', -1), ('ContactMethod', 2, '邮件', -1), ('ContactMethod', 3, '面谈', -1),
 ('ILoveYou', 'Tony', '通用', -1), ('ILoveYou', 'Mary', '专用', -1),
 ('WalkingMan', 'RunningRabbit', '按重量', -1), ('WalkingMan', 'SleepingCat', '按件', -1),
 ('SkyHigh', 'LoveYou', '顺纹', -1), ('SkyHigh', 'MissYou', '逆纹', -1);

-- Documents: the editor's documents (name, code as Id, RTF body) and the categories of the document window.
CREATE TABLE AfficheType (Id INTEGER PRIMARY KEY, TypeName TEXT, Content TEXT, MakeUserId TEXT);
CREATE TABLE DocumentType (Id INTEGER PRIMARY KEY AUTOINCREMENT, TypeName TEXT, ImageIndex INT, Description TEXT);

-- Customers: CustomerInfoForm saves Customer and reads it back as Customers (Name is the first name); the columns in
-- lower case are those of its fields that it reads but does not save.
CREATE TABLE Customer (Id INTEGER PRIMARY KEY AUTOINCREMENT, Category TEXT, Name1 TEXT, Name2 TEXT, Name3 TEXT, Abbrev TEXT,
 Address TEXT, Zipcode TEXT, Tel TEXT, Fax TEXT, ShortName TEXT, TypeName TEXT, CreditClassName TEXT, LevelDescribe TEXT,
 Remark TEXT, Email TEXT, Finterest TEXT, TaxNumber TEXT, Bank TEXT, BankNo TEXT, PersonalCredit TEXT, CompanyCredit TEXT,
 TaxRateWaster TEXT, Province TEXT, City TEXT, Area TEXT, Industry TEXT, Source TEXT, Salesman TEXT, Phone TEXT,
 BuyLevel INT DEFAULT 0, Birthday DATETIME, CreditRank TEXT, ProfitLevel TEXT, DevelopeCost TEXT, Website TEXT, Passwd TEXT,
 Mobile TEXT, Contact TEXT, Duty TEXT, Department TEXT, QQ TEXT, Hobby TEXT, FullText TEXT, DBSet INT DEFAULT 1,
 value TEXT, branch_office TEXT, juridical_person TEXT, organization_type TEXT, shareable TEXT, status TEXT, active TEXT,
 scale TEXT, currency TEXT, serial TEXT, contract_count INT NOT NULL DEFAULT 0, last_order_date DATETIME,
 credit_limit DECIMAL NOT NULL DEFAULT 0, country TEXT, bussiness_total TEXT, ret_total TEXT, oper_total TEXT,
 part_total TEXT, creator TEXT);
CREATE VIEW Customers AS SELECT *, Name1 AS Name FROM Customer WHERE DBSet = 1;
CREATE TABLE CustomerTypes (code TEXT, color TEXT, background BIT, dropdown INT);
INSERT INTO CustomerTypes VALUES ('普通客户', '1', 1, 1), ('重要客户', '2', 1, 2), ('潜在客户', '3', 1, 3);
CREATE TABLE CustomerTypesEn (code TEXT, color TEXT, background BIT, dropdown INT);
INSERT INTO CustomerTypesEn VALUES ('Normal', '1', 1, 1), ('Key', '2', 1, 2), ('Prospect', '3', 1, 3);

-- Contacts (LinkmanInfoForm saves Linkmans, the contact list reads LinkmanInfo).
-- The card window deletes through LinkmanInfo, which moves the contact to the recycle bin (DBSet 0); vCard and MSN
-- imports write officelinkman, whose f-fields are the
-- contact's (famail the post code, kept in Department as LinkmanInfoForm keeps it; flabel3, the organization, has no column).
CREATE TABLE Linkmans (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Customer INT DEFAULT 0, Job TEXT, NickName TEXT,
 Gender TEXT, Mobile TEXT, HomePhone TEXT, Phone TEXT, Fax TEXT, Address TEXT, Department TEXT, Email TEXT, "QQ/MSN" TEXT,
 Photo TEXT, Level INT DEFAULT 0, Birthday DATETIME, Date DATETIME, Mark TEXT, Photograph IMAGE, FullText TEXT,
 NextRemindTime DATETIME, DBSet INT DEFAULT 1);
CREATE VIEW LinkmanInfo AS SELECT * FROM Linkmans WHERE DBSet = 1;
CREATE TRIGGER LinkmanInfoDelete INSTEAD OF DELETE ON LinkmanInfo BEGIN UPDATE Linkmans SET DBSet = 0 WHERE Id = OLD.Id; END;
CREATE VIEW officelinkman AS SELECT Id, Name AS fname, NickName AS flabel1, Job AS flabel2, NULL AS flabel3, Photo AS flabel4,
 Phone AS fphone, Mobile AS fmobile, Department AS famail, Address AS faddress, Email AS femail, Birthday AS fdate,
 Mark AS fdescription, 0 AS findex, 0 AS findexperspace, FullText FROM Linkmans;
CREATE TRIGGER officelinkmanInsert INSTEAD OF INSERT ON officelinkman BEGIN
 INSERT INTO Linkmans (Name, NickName, Job, Photo, Phone, Mobile, Department, Address, Email, Birthday, Mark, FullText)
 VALUES (NEW.fname, NEW.flabel1, NEW.flabel2, NEW.flabel4, NEW.fphone, NEW.fmobile, NEW.famail, NEW.faddress, NEW.femail,
  NEW.fdate, NEW.fdescription, NEW.FullText); END;

-- Sales contact records of a customer, with the staff, their contact modes and the reminders mailed for them.
-- A type or method left empty is stored as 0, as Access gives a number field.
CREATE TABLE SalesContact (Id INTEGER PRIMARY KEY AUTOINCREMENT, CustomerID INT DEFAULT 0, EmailTo TEXT, EmployeeID INT,
 ContactModeID INT, ContactMode TEXT, NextTime DATETIME, ContactType INT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
 ContactMethod INT NOT NULL ON CONFLICT REPLACE DEFAULT 0, Urgency INT DEFAULT 0,
 ContactContent TEXT, DBSet INT DEFAULT 1);
CREATE VIEW Contacts AS SELECT * FROM SalesContact;
CREATE TABLE EmailReminder (Id INTEGER PRIMARY KEY AUTOINCREMENT, EmailTo TEXT, StartTime DATETIME, EndTime DATETIME,
 Enabled BIT, Sent INT, RetryCount INT, Subject TEXT);
CREATE TABLE Employee (EmployeeID INTEGER PRIMARY KEY AUTOINCREMENT, EmployeeName TEXT, Department TEXT, Mobile TEXT,
 Email TEXT, ContactModeID INT);
INSERT INTO Employee (EmployeeName, Department, Mobile, Email, ContactModeID) VALUES ('admin', '', '', '', 1);
CREATE TABLE ContactMode (ContactModeID INTEGER PRIMARY KEY AUTOINCREMENT, ContactMode TEXT, ContactModeName TEXT,
 Filter TEXT, Enable BIT, EmployeeID INT);
INSERT INTO ContactMode (ContactMode, ContactModeName, Filter, Enable, EmployeeID) VALUES
 ('电话', '电话', 'Customer or General', 1, 1), ('拜访', '拜访', 'Customer or General', 1, 1), ('邮件', '邮件', 'General', 1, 1);

-- Orders: an order and its lines are rows of [Order]; a line's ParentID is its order. Orders is the orders alone.
CREATE TABLE [Order] (OrderID INTEGER PRIMARY KEY AUTOINCREMENT, ParentID INT, CustomerID INT DEFAULT 0, Height TEXT,
 CarryType INT DEFAULT 0, Width DECIMAL DEFAULT 0, CarryCost DECIMAL DEFAULT 0, UseBest TEXT, IsWork TEXT, PrintForm TEXT,
 CarryDate DATETIME, OrderMemo TEXT, ProductDatumName TEXT, MCount DECIMAL DEFAULT 0, Unit TEXT, Spec TEXT,
 ProductFormulaID INT DEFAULT 0, DBSet INT DEFAULT 1);
CREATE VIEW Orders AS SELECT *, CarryCost AS Amount FROM [Order] WHERE ParentID IS NULL;
CREATE TABLE DimensionType (BillNO INT, Name TEXT, SortID INT);
INSERT INTO DimensionType VALUES (1, '吨', 1), (2, '千克', 2), (3, '件', 3);
CREATE TABLE Product (ProductID INTEGER PRIMARY KEY AUTOINCREMENT, ProductName TEXT, Unit TEXT, Spec TEXT, Price DECIMAL DEFAULT 0);

-- Schedule: the appointments of the calendar.
CREATE TABLE Appointment (Id INTEGER PRIMARY KEY AUTOINCREMENT, Subject TEXT, Description TEXT, StartTime DATETIME,
 EndTime DATETIME, AllDay BIT DEFAULT 0, HasReminder BIT DEFAULT 0, StatusId INT DEFAULT 0, LabelId INT DEFAULT 0);

-- Money: income (Mode 0) and expense (Mode 1) types and entries, and the currencies of the money tool (the IDs the
-- web service's rate table uses).
CREATE TABLE MoneyType (Id INTEGER PRIMARY KEY AUTOINCREMENT, TypeName TEXT, Mode INT DEFAULT 0);
INSERT INTO MoneyType (TypeName, Mode) VALUES ('销售收入', 0), ('其他收入', 0), ('办公费用', 1), ('差旅费用', 1);
CREATE TABLE MoneyItem (Id INTEGER PRIMARY KEY AUTOINCREMENT, Mode INT, ItemDate DATETIME, TypeId INT, Amount DECIMAL DEFAULT 0, Note TEXT);
CREATE TABLE T_Card_System_Money (ID INTEGER PRIMARY KEY, CurrencyName TEXT);
INSERT INTO T_Card_System_Money VALUES (1, '人民币 RMB'), (2, '港币 HKD'), (3, '日元 JPY'), (4, '欧元 EUR'), (5, '英镑 GBP'),
 (6, '澳大利亚元 AUD'), (7, '加拿大元 CAD'), (8, '瑞士法郎 CHF'), (9, '新加坡元 SGD'), (10, '韩元 KRW'), (11, '新台币 TWD'),
 (12, '澳门元 MOP'), (13, '美元 USD');

-- Tips (common texts, type 'T') and the areas: provinces with their cities and districts under them.
CREATE TABLE pubCommCustomSrv (CommCustomSrvID INTEGER PRIMARY KEY AUTOINCREMENT, CommCustomType TEXT, CommCustomSrvAdd TEXT);
CREATE TABLE Area (Id INTEGER PRIMARY KEY AUTOINCREMENT, ParentId INT DEFAULT 0, AreaName TEXT);

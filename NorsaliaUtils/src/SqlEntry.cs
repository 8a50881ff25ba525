/*
 * Wraps one SQL Server connection and runs SQL text built from method arguments for queries,
 * schema reads, database and login administration, and storing files in image columns. Every
 * command runs on cn, and once StartTran has begun a transaction each command is enlisted in Tran,
 * so work between StartTran and CommitTran or RollbackTran shares one open connection; Close does
 * nothing while Tran exists. The query helpers never open the connection themselves, so callers
 * call Open or StartTran first. On failure each helper either rethrows or, with
 * EnableThrowException off, records LastExceptionMessage and returns 0 or null. The database-level
 * methods treat an ExecuteNoQuery result of -1 as success.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;

namespace Norsalia.Utils
{
    /// <summary>
    /// One instance owns one connection and an optional transaction, plus three lazily filled
    /// caches (DatabaseList, UserTables, SchemaDataSet) that are never cleared once built.
    /// </summary>
    public class SqlEntry : IDisposable
    {
        /// <summary>
        /// Plain holder for the three ServerProperty strings that GetSqlVersion reads. Each field
        /// stays null when no row comes back.
        /// </summary>
        public class SqlVersion
        {
            public string Edition;
            public string ProductLevel;
            public string ProductVersion;
        }

        #region 变量定义
        /// <summary>
        /// The connection every command uses. Dispose disposes it even when it came in through the
        /// SqlConnection constructor, so the instance ends up owning a connection passed to it.
        /// Dispose also sets it to null.
        /// </summary>
        protected SqlConnection cn = null;
        /// <summary>
        /// Filled on the first read of DatabaseList and returned unchanged after that, so databases
        /// created or dropped later are not reflected.
        /// </summary>
        private System.Collections.ArrayList _DatabaseList;
        /// <summary>
        /// True by default, so errors propagate unless a caller turns this off. When it is off,
        /// failures become 0 or null results and the message is stored.
        /// </summary>
        private bool _EnableThrowException = true;

        /// <summary>
        /// Set by StartTran and cleared by CommitTran or RollbackTran, so it tracks whether Tran is
        /// non-null.
        /// </summary>
        private bool _InTransaction = false;

        private string _LastExceptionMessage = "";

        /// <summary>
        /// Set only after ExecuteNoQuery succeeds. A failed statement leaves the previous text in
        /// place.
        /// </summary>
        private string _LastSqlCommand = "";

        /// <summary>
        /// Cached result of GetSchemaDataSet, built on the first SchemaDataSet read.
        /// </summary>
        private DataSet _SchemaDataSet = null;

        /// <summary>
        /// Non-null only between StartTran and CommitTran or RollbackTran. Every command helper
        /// checks it so that statements run inside the transaction.
        /// </summary>
        private SqlTransaction Tran;

        private object _Tag;

        /// <summary>
        /// Names of user tables, cached on the first read of UserTables.
        /// </summary>
        private ArrayList _UserTables;

        private string _CurrentUser = "" ;
	
        #endregion

        #region 构造和析构函数
        /// <summary>
        /// Cannot be called from outside, so instances come only from the public constructors,
        /// which all set cn.
        /// </summary>
        private SqlEntry()
        {
        }
        /// <summary>
        /// The caller's connection is used as is and is disposed by Dispose. Its open or closed
        /// state is left alone here.
        /// </summary>
        public SqlEntry(SqlConnection cn)
        {
            this.cn = cn;
        }
        public SqlEntry(string ConnectionString)
        {
            cn = new SqlConnection(ConnectionString);
        }
        /// <summary>
        /// Example: ("srv", "Sales") gives "Server=srv;Initial Catalog=Sales;Integrated
        /// Security=SSPI". The values are inserted into the string without change.
        /// </summary>
        public SqlEntry(string Server, string Database)
            : this(string.Format("Server={0};Initial Catalog={1};Integrated Security=SSPI", Server, Database))
        {
        }
        /// <summary>
        /// Builds a SQL login connection string in the same way, with User Id and Password appended
        /// after the catalog.
        /// </summary>
        public SqlEntry(string Server, string Database, string User, string Password)
            : this(string.Format("Server={0};Initial Catalog={1};User Id={2};Password={3}", Server, Database, User, Password))
        {
        }
        #endregion

        #region 属性定义
        /// <summary>
        /// Tests whether the server can be reached. It returns false when there is no connection.
        /// </summary>
        public bool Connected
        {
            get
            {
                if (cn == null)
                    return false;
                // A connection already open is live, and stays open.
                if (cn.State == ConnectionState.Open)
                    return true;
                // If the connection was not already open, it is opened here only as a probe. The
                // finally block closes it again whether Open succeeded or not. Only SqlException
                // is caught and recorded; other exceptions from Open propagate to the caller.
                try
                {
                    cn.Open();
                    return true;
                }
                catch (SqlException e)
                {
                    this.LastExceptionMessage = e.Message;
                    return false;
                }
                finally
                {
                    if (cn.State != ConnectionState.Closed)
                        cn.Close();
                }

            }
        }

        /// <summary>
        /// SqlConnection accepts a new connection string only while it is closed.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return cn.ConnectionString;
            }
            set
            {
                cn.ConnectionString = value;
            }
        }

        public string CurrentUser
        {
            get { return _CurrentUser; }
            set { _CurrentUser = value; }
        }

        /// <summary>
        /// Reading returns the connection's current catalog. Setting it calls ChangeDatabase, which
        /// needs an open connection. The caches (DatabaseList, UserTables, SchemaDataSet) are not
        /// cleared, so they keep what was read before the switch.
        /// </summary>
        public string Database
        {
            get
            {
                return cn.Database;
            }
            set
            {
                this.cn.ChangeDatabase(value);
            }
        }

        /// <summary>
        /// Lists the non-system databases on the server, built once and cached.
        /// </summary>
        public ArrayList DatabaseList
        {
            get
            {
                if (this._DatabaseList == null)
                {
                    string SqlQuery;
                    // sysdatabases lives in master. When the current database is something else,
                    // the batch switches to master, reads the names and then switches back with
                    // USE, so afterwards the connection is still on its original database. For
                    // example, with Database "Sales" the batch ends with "USE [Sales]".
                    if (Database.ToLower() == "master")
                        SqlQuery = "Select Name From sysdatabases";
                    else
                        SqlQuery = "USE master;Select Name From sysdatabases;USE " + QuoteName(Database);

                    _DatabaseList = new ArrayList();
                    SqlDataReader rd = GetDataReader(SqlQuery);
                    while (rd.Read())
                    {
                        string db = rd[0].ToString();
                        // The four names IsSystemDatabase recognizes are dropped, so only user
                        // databases are listed.
                        if (!IsSystemDatabase(db))
                            _DatabaseList.Add(db);
                    }
                    // The reader must be closed before the connection can run another command.
                    rd.Close();
                }

                return _DatabaseList;
            }
        }
        public string DataSource
        {
            get
            {
                return this.cn.DataSource;
            }
        }

        public bool EnableThrowException
        {
            get
            {
                return _EnableThrowException;
            }
            set
            {
                _EnableThrowException = value;
            }
        }

        public bool InTransaction
        {
            get
            {
                return _InTransaction;
            }
        }

        public string LastExceptionMessage
        {
            get
            {
                return _LastExceptionMessage;
            }
            set
            {
                _LastExceptionMessage = value;
            }
        }

        public string LastSqlCommand
        {
            get
            {
                return _LastSqlCommand;
            }
        }

        /// <summary>
        /// Built on first access by GetSchemaDataSet and then reused for the life of the instance.
        /// </summary>
        public DataSet SchemaDataSet
        {
            get
            {
                if (_SchemaDataSet == null)
                    _SchemaDataSet = GetSchemaDataSet();
                return _SchemaDataSet;
            }
        }

        public string ServerVersion
        {
            get
            {
                return this.cn.ServerVersion;
            }
        }

        public object Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
            }
        }

        public ArrayList UserTables
        {
            get
            {
                if (_UserTables == null)
                {
                    string SqlQuery;
                    // xtype 'U' selects user tables. dtproperties is excluded by name.
                    SqlQuery = "Select Name From sysobjects Where xtype='U' And Name<>'dtproperties'";

                    _UserTables = new ArrayList();
                    SqlDataReader rd = GetDataReader(SqlQuery);
                    while (rd.Read())
                    {
                        _UserTables.Add(rd[0].ToString());
                    }
                    rd.Close();
                }

                return _UserTables;
            }
        }
	
        #endregion

        #region 连接管理
        /// <summary>
        /// Leaves the connection open while a transaction is pending, so that a Close between
        /// enlisted commands does not end the transaction. CommitTran and RollbackTran close it
        /// afterwards.
        /// </summary>
        public void Close()
        {
            if (Tran == null && cn != null && cn.State != ConnectionState.Closed)
                cn.Close();
        }

        /// <summary>
        /// Calls Close first, which does nothing during a transaction, and then disposes the
        /// connection anyway. Setting cn to null makes a second Dispose a no-op.
        /// </summary>
        public void Dispose()
        {
            if (cn != null)
            {
                Close();
                cn.Dispose();
                cn = null;
            }
        }

        /// <summary>
        /// Safe to call repeatedly. An already open connection is left as it is.
        /// </summary>
        public void Open()
        {
            if (cn != null && cn.State != ConnectionState.Open)
                cn.Open();
        }
        #endregion

        #region 事务管理
        /// <summary>
        /// Commits and then closes the connection, so later non-transaction calls need Open again.
        /// Tran is disposed and cleared even when the connection was no longer open. In that case
        /// nothing is committed.
        /// </summary>
        public void CommitTran()
        {
            if (Tran != null)
            {
                if (cn.State == ConnectionState.Open)
                {
                    // SqlTransaction.Connection becomes null once the transaction is no longer
                    // valid, for example after the server has already rolled it back. Calling
                    // Commit then would throw.
                    if (Tran.Connection != null)
                        Tran.Commit();
                    cn.Close();
                }
                Tran.Dispose();
                Tran = null;

                _InTransaction = false;
            }
        }

        /// <summary>
        /// Same sequence as CommitTran, ending with Rollback. The connection is closed, Tran is
        /// disposed and InTransaction goes back to false.
        /// </summary>
        public void RollbackTran()
        {
            if (Tran != null)
            {
                if (cn.State == ConnectionState.Open)
                {
                    if (Tran.Connection != null)
                        Tran.Rollback();
                    cn.Close();
                }
                Tran.Dispose();
                Tran = null;

                _InTransaction = false;
            }
        }

        /// <summary>
        /// An empty name rolls back the whole transaction and ends it. Any other name rolls back
        /// only to that savepoint, and the transaction stays active. Nothing happens outside a
        /// transaction.
        /// </summary>
        public void RollbackTran(string savePointName)
        {
            if (Tran != null)
            {
                if (savePointName == "")
                    RollbackTran();
                else
                    Tran.Rollback(savePointName);
            }
        }

        /// <summary>
        /// Opens the connection if needed and begins a ReadCommitted transaction. A second call
        /// while Tran exists does nothing, so calls are not nested. The later Commit or Rollback
        /// still ends the single outer transaction.
        /// </summary>
        public void StartTran()
        {
            if (Tran == null)
            {
                this.Open();
                Tran = cn.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                _InTransaction = true;
            }
        }

        /// <summary>
        /// An empty name starts the main transaction. Any other name sets a savepoint inside the
        /// current transaction and is ignored when none is active.
        /// </summary>
        public void StartTran(string savePointName)
        {
            if (savePointName == "")
                StartTran();
            else
                if (Tran != null)
                {
                    Tran.Save(savePointName);
                }
        }
        #endregion

        #region 数据库操作
        /// <summary>
        /// sp_addrolemember acts on the current database, so the batch switches to dbName and then
        /// returns to the connection's current database.
        /// </summary>
        public bool AddRoleMember(string dbName,string RoleName,string MemberName)
        {
            string SqlQuery;
            SqlQuery = "USE {0};EXEC sp_addrolemember '{1}','{2}';USE {3}";
            SqlQuery = string.Format(SqlQuery, QuoteName(dbName), EscapeLiteral(RoleName), EscapeLiteral(MemberName), QuoteName(Database));
            // ExecuteNonQuery returns -1 for statements that are not INSERT, UPDATE or DELETE.
            // With exceptions disabled a failure returns 0, which makes this false.
            return ExecuteNoQuery(SqlQuery) == -1;  // 使用-1表示成功
        }
        public bool AddServerRoleMember(string RoleName, string MemberName)
        {
            string SqlQuery;
            SqlQuery = "EXEC sp_addsrvrolemember '{0}', '{1}'";
            // sp_addsrvrolemember takes the login first and the role second, which is why
            // MemberName is formatted before RoleName.
            SqlQuery = string.Format(SqlQuery, EscapeLiteral(MemberName), EscapeLiteral(RoleName));
            return ExecuteNoQuery(SqlQuery) == -1;  // 使用-1表示成功
        }

        public bool AddUser(string MemberName, string Password)
        {
           // Creates the login with master as its default database.
           return AddUser("master",MemberName,Password);
        }

        public bool AddUser(string DefaultDatabase, string MemberName, string Password)
        {
            string SqlQuery;
            // Argument order for sp_addlogin is login, password, then default database.
            SqlQuery = "EXEC sp_addlogin '{0}','{1}','{2}'";
            SqlQuery = string.Format(SqlQuery, EscapeLiteral(MemberName), EscapeLiteral(Password), EscapeLiteral(DefaultDatabase));
            return ExecuteNoQuery(SqlQuery) == -1;  // 使用-1表示成功
        }

        /// <summary>
        /// Creates the login, grants it access to dbName and adds it to the role, in that order,
        /// and stops at the first step that fails. Steps that already succeeded are not undone.
        /// </summary>
        public bool AddUserEx(string dbName, string RoleName, string MemberName, string Password)
        {
            if (!AddUser(dbName,MemberName, Password)) return false;
            if (!GrantDatabaseAccess(dbName, MemberName)) return false;
            if (!AddRoleMember(dbName, RoleName, MemberName)) return false;
 
            return true;
        }

        /// <summary>
        /// 创建数据库
        /// </summary>
        /// <param name="DatabaseName">数据库名称</param>
        /// <param name="DataFileName">数据文件名</param>
        /// <param name="LogFileName">日志文件名</param>
        /// <param name="StorePath">文件保存路径</param>
        /// <param name="InitSize">初始化大小（Mb）</param>
        /// <param name="MaxSize">最大文件大小（Mb)</param>
        /// <returns></returns>
        public bool CreateDatabase(string DatabaseName, string DataFileName, string LogFileName, string StorePath, long InitSize, long MaxSize)
        {
            int FileGrowth;

            // Only names of 1 to 123 characters are accepted. Null or empty names return false
            // before any SQL runs.
            if (DatabaseName == null || DatabaseName.Length < 1 || DatabaseName.Length > 123)
                return false;

            // Refuses master, tempdb, model and msdb.
            if (IsSystemDatabase(DatabaseName))
                return false;

            // The directory is checked on the machine running this code.
            if (!Directory.Exists(StorePath)) return false;

            // Sizes are in MB. Both must be positive, and MaxSize must be at least InitSize.
            if (InitSize <=0 || MaxSize <= 0 || MaxSize<InitSize) return false;

            // The growth step is the largest of 5, 4, 3 or 2 that divides MaxSize - InitSize,
            // otherwise 1. Example: 10 to 100 gives 90, and 90 % 5 == 0, so the step is 5. 10 to
            // 17 gives 7, which fails 5, 4, 3 and 2, so the loop ends at 1. When MaxSize equals
            // InitSize the difference is 0, and the step is 5.
            FileGrowth = 5;
            int len = (int)(MaxSize - InitSize);
            while (FileGrowth > 1)
            {
                if (len % FileGrowth == 0)
                    break;
                FileGrowth--;
            }

                // Removes one trailing backslash so that the path joined with "\" below does not
                // contain a doubled separator.
                if (StorePath.EndsWith(@"\")) // 去除末尾的\
                    StorePath = StorePath.Substring(0, StorePath.Length-1);

                string SqlQuery;
                // The data and log files share InitSize, MaxSize and FileGrowth and are named
                // after the database with .mdf and .ldf extensions in StorePath. Placeholders 3
                // and 7 are escaped literals inside FILENAME. The trailing USE returns the
                // connection to its current database.
                SqlQuery = @"USE master;CREATE DATABASE {0} ON(NAME = {1},FILENAME = '{3}\{7}.mdf',SIZE = {4}MB,MAXSIZE = {5}MB,FILEGROWTH = {6}MB)LOG ON( NAME = '{2}',FILENAME = '{3}\{7}.ldf',SIZE = {4}MB,MAXSIZE = {5}MB,FILEGROWTH = {6}MB);USE " + QuoteName(Database);
                SqlQuery = string.Format(SqlQuery, QuoteName(DatabaseName), QuoteName(DataFileName), EscapeLiteral(LogFileName), EscapeLiteral(StorePath), InitSize, MaxSize, FileGrowth, EscapeLiteral(DatabaseName));
                return ExecuteNoQuery(SqlQuery) == -1;  // 使用-1表示成功
        }

        /// <summary>
        /// Registers backupFile as a disk dump device called LogicDevice. It then forces
        /// single-user mode, rolling back other sessions, backs up to that device and restores
        /// multi-user mode, all in one batch.
        /// </summary>
        public bool BackupDatabase(string dbName,string LogicDevice,string backupFile)
        {
            string SqlQuery;
            SqlQuery = @"EXEC sp_addumpdevice 'disk', '{0}', '{1}'; ALTER DATABASE {2} SET  SINGLE_USER WITH ROLLBACK IMMEDIATE;" +
                        @"BACKUP DATABASE {2} TO {3};ALTER DATABASE {2} SET  MULTI_USER WITH ROLLBACK IMMEDIATE";
            SqlQuery = string.Format(SqlQuery, EscapeLiteral(LogicDevice), EscapeLiteral(backupFile), QuoteName(dbName), QuoteName(LogicDevice));

            // The target folder is created locally when missing. A failure here is recorded and
            // returns false without touching the server.
            if (!Directory.Exists(Path.GetDirectoryName(backupFile)))
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(backupFile));
                }
                catch (Exception e)
                {
                    _LastExceptionMessage = e.Message;
                    return false;
                }
            }

            return ExecuteNoQuery(SqlQuery) == -1;  // 使用-1表示成功
        }

        /// <summary>
        /// The data file must exist as seen from this machine, otherwise false is returned without
        /// running SQL.
        /// </summary>
        public bool AttachDatabase(string DatabaseName, string dataFile, string logFile)
        {
            if (!File.Exists(dataFile)) return false;

            string SqlQuery;
            // Without a log file the database is attached from the data file alone with CREATE
            // DATABASE ... FOR ATTACH. With one, both files go to sp_attach_db.
            if (string.IsNullOrEmpty(logFile))
            {
                SqlQuery = "CREATE DATABASE {0} ON PRIMARY (FILENAME = '{1}') FOR ATTACH";
                SqlQuery = string.Format(SqlQuery, QuoteName(DatabaseName), EscapeLiteral(dataFile));
            }
            else
            {
                SqlQuery = "sp_attach_db '{0}','{1}','{2}' ";
                SqlQuery = string.Format(SqlQuery, EscapeLiteral(DatabaseName), EscapeLiteral(dataFile), EscapeLiteral(logFile));
            }
            return ExecuteNoQuery(SqlQuery) == -1;  // 使用-1表示成功
        }

        /// <summary>
        /// Restores from a logical dump device, such as one registered by BackupDatabase. WITH
        /// REPLACE overwrites an existing database of that name, and the database is returned to
        /// multi-user mode at the end.
        /// </summary>
        public bool RestoreDatabase(string dbName, string LogicDevice)
        {
            string SqlQuery;
            SqlQuery = @"ALTER DATABASE {0} SET  SINGLE_USER; RESTORE DATABASE {0} FROM {1} WITH REPLACE;"+
                        "ALTER DATABASE {0} SET  MULTI_USER WITH ROLLBACK IMMEDIATE";
            SqlQuery = string.Format(SqlQuery, QuoteName(dbName), QuoteName(LogicDevice));
            return ExecuteNoQuery(SqlQuery) == -1;  // 使用-1表示成功
        }

        public bool ChangeUserPassword(string UserName, string Password)
        {
            string SqlQuery;
            // Passing NULL as the old password changes it without the current one.
            SqlQuery = "EXEC sp_password NULL, '{0}', '{1}'";
            SqlQuery = string.Format(SqlQuery, EscapeLiteral(Password), EscapeLiteral(UserName));
            return ExecuteNoQuery(SqlQuery) == -1;  // 使用-1表示成功
        }

        /// <summary>
        /// 删除数据库，并要求先将此数据库设为单用户模式
        /// </summary>
        /// <param name="dbName"></param>
        /// <returns></returns>
        public bool DeleteDatabase(string dbName)
        {
            // System databases are refused before any SQL runs.
            if (IsSystemDatabase(dbName))
                return false;
            string SqlQuery;
            SqlQuery = "DROP DATABASE " + QuoteName(dbName);
            return ExecuteNoQuery(SqlQuery) == -1;  // 使用-1表示成功
        }

        /// <summary>
        /// Forces single-user mode, rolling back other sessions, and then detaches. The name is
        /// used once as a bracketed identifier and once as an escaped literal.
        /// </summary>
        public bool DetachDatabase(string DatabaseName)
        {
            string SqlQuery;
            SqlQuery = "alter database {0} set single_user with rollback immediate;";
            SqlQuery += "exec sp_detach_db '{1}'";
            SqlQuery = string.Format(SqlQuery, QuoteName(DatabaseName), EscapeLiteral(DatabaseName));
            return ExecuteNoQuery(SqlQuery) == -1;  // 使用-1表示成功
        }

        public bool GrantDatabaseAccess(string dbName, string MemberName)
        {
            string SqlQuery;
            // The same escaped name is passed as both the login and the user name in the database,
            // and the batch switches back to the current database afterwards.
            SqlQuery = "USE {0};EXEC sp_grantdbaccess '{1}','{1}';USE {2}";
            SqlQuery = string.Format(SqlQuery, QuoteName(dbName), EscapeLiteral(MemberName), QuoteName(Database));
            return ExecuteNoQuery(SqlQuery) == -1;  // 使用-1表示成功
        }

        /// <summary>
        /// Sets only the MAXSIZE of the logical file databaseDataName, in MB.
        /// </summary>
        public bool ModifyDatabase(string databaseName,string databaseDataName,int mb)
        {
            string SqlQuery;
            SqlQuery = "Alter Database {0} Modify File (Name={1},MaxSize={2}MB)";
            SqlQuery = string.Format(SqlQuery, QuoteName(databaseName), QuoteName(databaseDataName), mb);
            return ExecuteNoQuery(SqlQuery) == -1;  // 使用-1表示成功
        }

        public bool Login(string UserName)
        {
            string SqlQuery;
            // sp_grantlogin grants server access to an existing Windows account by name.
            SqlQuery = "EXEC sp_grantlogin '{0}'";
            SqlQuery = string.Format(SqlQuery, EscapeLiteral(UserName));
            return ExecuteNoQuery(SqlQuery) == -1;  // 使用-1表示成功
        }

        public bool RemoveRoleMember(string dbName, string RoleName, string MemberName)
        {
            string SqlQuery;
            SqlQuery = "USE {0};EXEC sp_droprolemember '{1}', '{2}';USE {3}";
            SqlQuery = string.Format(SqlQuery, QuoteName(dbName), EscapeLiteral(RoleName), EscapeLiteral(MemberName), QuoteName(Database));
            return ExecuteNoQuery(SqlQuery) == -1;  // 使用-1表示成功
        }

        public bool RemoveUser(string MemberName)
        {
            // Drops the login itself. RemoveUserEx first removes the role membership and the
            // database user.
            return ExecuteNoQuery("EXEC sp_droplogin '" + EscapeLiteral(MemberName) + "'") == -1;  // 使用-1表示成功
        }

        /// <summary>
        /// Reverses AddUserEx in the opposite order: role membership, then database access, then
        /// the login. It stops at the first failure.
        /// </summary>
        public bool RemoveUserEx(string dbName, string RoleName, string MemberName)
        {
            if (!RemoveRoleMember(dbName, RoleName, MemberName)) return false;
            if (!RevokeDatabaseAccess(dbName, MemberName)) return false;
            if (!RemoveUser(MemberName)) return false;

            return true;
        }

        public bool RevokeDatabaseAccess(string dbName,string MemberName)
        {
            string SqlQuery;
            SqlQuery = "USE {0};EXEC sp_revokedbaccess '{1}';USE {2}";
            SqlQuery = string.Format(SqlQuery, QuoteName(dbName), EscapeLiteral(MemberName), QuoteName(Database));
            return ExecuteNoQuery(SqlQuery) == -1;  // 使用-1表示成功
        }

        /// <summary>
        /// The result is not checked. Other sessions are rolled back, and the database accepts
        /// connections again.
        /// </summary>
        public void SetMultiUserMode(string DbName)
        {
            string SqlQuery;
            SqlQuery = @"ALTER DATABASE {0} SET  MULTI_USER WITH ROLLBACK IMMEDIATE";
            SqlQuery = string.Format(SqlQuery, QuoteName(DbName));
            ExecuteNoQuery(SqlQuery);
        }

        /// <summary>
        /// Rolls back other sessions immediately so that only one connection remains.
        /// DetachDatabase and BackupDatabase do the same inside their own batches.
        /// </summary>
        public void SetSingleUserMode(string DbName)
        {
            string SqlQuery;
            SqlQuery = @"ALTER DATABASE {0} SET  SINGLE_USER WITH ROLLBACK IMMEDIATE";
            SqlQuery = string.Format(SqlQuery, QuoteName(DbName));
            ExecuteNoQuery(SqlQuery);
        }

        public void ShutDownSqlServer()
        {
            string SqlQuery;
            // Stops the server without waiting for running statements to finish.
            SqlQuery = @"SHUTDOWN WITH NOWAIT";
            ExecuteNoQuery(SqlQuery);
        }

        public string GetSqlName()
        {
            string SqlQuery;
            // Passes the client machine's host name, from Dns.GetHostName, to sp_helpserver and
            // returns the first column of the first row.
            SqlQuery = "USE master;EXEC sp_helpserver '{0}'";
            SqlQuery = string.Format(SqlQuery, System.Net.Dns.GetHostName());
            return GetValue(SqlQuery).ToString();
        }

        //取得当前所使用的sqlserver的版本信息
        public SqlVersion GetSqlVersion()
        {
            // Returns null when the query yields no row. Otherwise each field holds the ToString
            // of the matching ServerProperty.
            SqlVersion V1 = null;
            SqlDataReader rd = GetDataReader("Select ServerProperty('ProductVersion'), ServerProperty('ProductLevel'), ServerProperty('Edition')");
            if (rd.Read())
            {
                V1 = new SqlVersion();
                V1.ProductVersion = rd[0].ToString();
                V1.ProductLevel = rd[1].ToString();
                V1.Edition = rd[2].ToString();
            }
            rd.Close();

            return V1;
        }

        public bool TruncateLog(string dbName,string LogFile)
        {
            string SqlQuery;
            // Switches to dbName, runs SHRINKFILE with TRUNCATEONLY on logical file LogFile, which
            // releases free space at the end of the file without moving pages, and switches back.
            SqlQuery = @"USE {0};DBCC SHRINKFILE ({1}, TRUNCATEONLY);USE {2}";
            SqlQuery = string.Format(SqlQuery, QuoteName(dbName), QuoteName(LogFile), QuoteName(Database));
            return ExecuteNoQuery(SqlQuery) == -1;  // DBCC不影响行，成功时返回-1，失败时返回0
        }
        #endregion

        #region 表操作
        public void AddFeld(string tableName, string fieldName, string fieldType, string defaultValue)
        {
            string SqlQuery;
            // Every part is concatenated with a space. Example: ("T", "F", "int", "NOT NULL
            // DEFAULT 0") gives "Alter Table T Add F int NOT NULL DEFAULT 0". defaultValue is
            // therefore a raw clause, not a bare value.
            SqlQuery = "Alter Table "+ tableName+" Add "+ fieldName + " "+ fieldType + " " + defaultValue;
            ExecuteNoQuery(SqlQuery);
        }

        /// <summary>
        /// Sets IDENTITY_INSERT ON, so inserts into tableName may supply explicit identity values.
        /// OpenIdentity turns it OFF.
        /// </summary>
        public void CloseIdentity(string tableName)
        {
            string Sql;
            Sql = "SET IDENTITY_INSERT " + tableName + " ON";
            ExecuteNoQuery(Sql);
        }

        public void DeleteField(string tableName, string fieldName)
        {
            string Sql;
            Sql = "Alter Table {0} Drop Column {1}";
            Sql = string.Format(Sql, tableName, fieldName);
            ExecuteNoQuery(Sql);
        }

        public void DeleteTable(string tableName)
        {
            string SqlQuery;
            SqlQuery = "Drop Table " + tableName;
            ExecuteNoQuery(SqlQuery);
        }

        public string GetFieldDefaultValue(string tableName, string fieldName)
        {
            string Sql;
            // Looks up the default constraint by the naming rule df_<table>_<field>, the same rule
            // ModifyFieldDefaultValue uses. A constraint named any other way is not found.
            Sql = @"SELECT definition FROM sys.default_constraints WHERE name = 'df_{0}_{1}'";
            Sql = string.Format(Sql, EscapeLiteral(tableName), EscapeLiteral(fieldName));
            // A null default makes a missing row come back as null, which turns into "".
            object Value = GetValue(Sql, null);
            if (Value != null)
                return Value.ToString();
            else
                return "";
        }

        /// <summary>
        /// Reads the table's schema and returns the first primary-key column's name. It returns ""
        /// when there is no key or the schema read returned null.
        /// </summary>
        public string GetKeyField(string tableName)
        {
            DataTable dt;
            dt = GetSchemaTable(tableName);
            if (dt != null)
            {
                if (dt.PrimaryKey.Length > 0)
                    return dt.PrimaryKey[0].ColumnName;
            }
            
            return "";
        }

        public int GetLastId(string tableName)
        {
            string Sql;
            // IDENT_CURRENT returns a numeric value, which arrives as decimal and is narrowed to
            // int.
            Sql = string.Format("Select Ident_Current('{0}')", EscapeLiteral(tableName));
            object Value = GetValue(Sql);
            if (Value is decimal)
                return decimal.ToInt32((decimal)Value);
            else
                return (int)Value;
        }

        public object GetMaxValue(string tableName, string Field)
        {
            string Sql;
            // Takes the largest value by sorting descending. An empty table yields "", the default
            // from GetValue.
            Sql = "Select Top 1 {0} From {1} Order By {0} Desc";
            Sql = string.Format(Sql, Field, tableName);
            return GetValue(Sql);
        }

        /// <summary>
        /// Builds a DataSet with one schema-only table, holding columns and keys but no rows, for
        /// each user table.
        /// </summary>
        public DataSet GetSchemaDataSet()
        {
            DataSet ds = null;
            SqlDataAdapter da = null;
            SqlDataReader rd = null;
            Hashtable tables = null;

            try
            {
                string Query = "SELECT id, name FROM sysobjects WHERE xtype = 'U' and name <> 'dtproperties'";
                tables = new Hashtable();
              
                // The ids and names are read first and the reader is closed before the adapter
                // runs, because the same connection cannot serve the adapter while the reader is
                // open.
                rd = GetDataReader(Query, CommandBehavior.Default);
 
                while (rd.Read())
                {
                    tables.Add(rd[0], rd[1]);
                }
                rd.Close();
                
                // The adapter is created once, and only its CommandText is replaced for each
                // table.
                da = new SqlDataAdapter(Query, cn);

                ds = new DataSet();   // 不能带有参数，因为表明是动态确定的

                string tableName;
                // Hashtable order is unspecified, so the tables may appear in the DataSet in any
                // order.
                foreach (DictionaryEntry de in tables)
                {
                    tableName = de.Value.ToString();
                    da.SelectCommand.CommandText = "Select * From " + tableName;
                    if (Tran!=null)
                        da.SelectCommand.Transaction = Tran;
                    // SchemaType.Source keeps the column names and keys as the server reports
                    // them, under a DataTable named after the table.
                    da.FillSchema(ds, SchemaType.Source, tableName);
                }

                return ds;
            }
            catch (Exception e)
            {
                // With exceptions disabled this returns null without setting LastExceptionMessage,
                // unlike the other helpers.
                if (this.EnableThrowException)
                    throw e;
                else
                    return null;
            }
            finally
            {
                if (da != null)
                {
                    da.Dispose();
                    da = null;
                }

                if (tables != null)
                {
                    tables.Clear();
                    tables = null;
                }
            }
        }

        /// <summary>
        /// Returns a DataTable with the columns and primary key of tableName and no rows. It
        /// returns null on error when exceptions are disabled.
        /// </summary>
        public DataTable GetSchemaTable(string tableName)
        {
            DataTable dt = new DataTable();
            SqlDataAdapter da = null;

            string Sql = "Select * From "+tableName;

            try
            {
                da = new SqlDataAdapter(Sql, cn);
                // Assigned even when Tran is null, which leaves the command unenlisted.
                da.SelectCommand.Transaction = Tran;
                da.FillSchema(dt, SchemaType.Source);

                return dt;
            }
            catch (Exception e)
            {
                if (this.EnableThrowException)
                    throw e;
                else
                {
                    this._LastExceptionMessage = e.Message;
                    return null;
                }
            }
            finally
            {
                if (da != null)
                {
                    da.Dispose();
                    da = null;
                }
                   
            }
        }

        public String GetValue(string tableName, string fieldName, string filter, string defaultValue)
        {
            string Sql;

            // Builds "Select Top 1 field From table", with " Where filter" appended when filter is
            // not empty.
            Sql = "Select Top 1 {0} From {1}";
            Sql = string.Format(Sql, fieldName, tableName);
            if (filter != "")
            {
                Sql += " Where " + filter;
            }
            // No row gives "", and a NULL column gives DBNull, whose text is "". Both return
            // defaultValue. Example: an empty table with default "0" returns "0".
            string v = GetValue(Sql).ToString();
            if (v == "")
            {
                return defaultValue;
            }
            else
            {
                return v;
            }
        }

        /// <summary>
        /// Same query as the string overload but returns the raw object: "" when there is no row,
        /// DBNull for a NULL value.
        /// </summary>
        public object GetValue(string tableName, string fieldName, string filter)
        {
            string Sql;

            Sql = "Select Top 1 {0} From {1}";
            Sql = string.Format(Sql, fieldName, tableName);
            if (filter != "")
            {
                Sql += " Where " + filter;

            }
            return GetValue(Sql);
        }

        public void ModifyFieldDefaultValue(string tableName, string fieldName, string DefaultValue)
        {
            string Sql;
            // Drops and re-creates the constraint in one batch. The drop fails if the constraint
            // does not already exist under the df_<table>_<field> name.
            Sql = "ALTER TABLE {0} DROP CONSTRAINT {1};";
            Sql += "ALTER TABLE {0} ADD CONSTRAINT {1} DEFAULT {2} FOR {3}";

            string df = "df_" + tableName + "_" + fieldName;
            Sql = string.Format(Sql, tableName, df, DefaultValue, fieldName);
            ExecuteNoQuery(Sql);
        }

        /// <summary>
        /// Sets IDENTITY_INSERT OFF again after CloseIdentity.
        /// </summary>
        public void OpenIdentity(string tableName)
        {
            string Sql;
            Sql = "SET IDENTITY_INSERT " + tableName + " OFF";
            ExecuteNoQuery(Sql);
        }
        #endregion

        #region 数据存取函数

        public double Calc(string tableName, string Function, string CalcField)
        {
            // Applies the aggregate to the whole table.
            return Calc(tableName, Function, CalcField, "");
        }

        public double Calc(string tableName, string Function, string CalcField,string filter)
        {
            string Sql;

            // Function is the name of an aggregate. Example: ("Orders", "Sum", "Price", "Year=2")
            // gives "Select Sum(Price) From Orders Where Year=2".
            Sql = "Select {0}({1}) From {2}";
            Sql = string.Format(Sql, Function, CalcField, tableName);
            if (filter != "")
            {
                Sql += " Where " + filter;
            }
            return Calc(Sql);
        }

        public double Calc(string sqlQuery)
        {
            object o = GetValue(sqlQuery);

            if (o is DBNull || o.ToString() == "")
                return 0;
            else
                return Convert.ToDouble(o);
        }

        /// <summary>
        /// 执行SQL语句，返回受影响的记录数
        /// </summary>
        /// <param name="sqlQuery"></param>
        /// <returns></returns>
        public int ExecuteNoQuery(string sqlQuery)
        {
            // The connection must already be open through Open or StartTran, because this method
            // never opens it.
            SqlCommand cmd = null;       

            try
            {
                cmd = cn.CreateCommand();
                cmd.CommandText = sqlQuery;
                if (Tran != null)
                    cmd.Transaction = Tran;

                // Returns the number of affected rows for INSERT, UPDATE and DELETE, and -1 for
                // other statements. The database-level methods test for that -1.
                int rtn = cmd.ExecuteNonQuery();

                _LastSqlCommand = sqlQuery;

                return rtn;
            }
            catch (Exception e)
            {
                // With exceptions disabled the message is stored and 0 is returned, a value none
                // of the -1 success checks accept.
                if (this.EnableThrowException)
                    throw e;
                else
                {
                    this.LastExceptionMessage = e.Message;
                    return 0;
                }
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
            }

        }

        /// <summary>
        /// 取得当前数据库的大小(对Sql Server有效)
        /// </summary>
        /// <returns>返回当前数据库的大小，单位为KB</returns>
        public long GetDatabaseUsedSize(string dbName)
        {
            string Sql;
            // sysfiles stores sizes in 8 KB pages. The batch switches to dbName, sums the pages
            // and switches back.
            Sql = @"USE {0};Select Sum(Size) From SysFiles;USE {1}";
            Sql = string.Format(Sql, QuoteName(dbName), QuoteName(Database));
            object value = GetValue(Sql);
            if (value == null) return 0;
            int i = (int)value;
            // Pages are converted to KB. Example: 1280 pages gives 10240.
            return i * 8;
        }

        public int GetNumberOfConnectedUser(string dbName)
        {
            string Sql;
            // Counts every process row whose dbid matches the named database.
            Sql = @"Select Count(*) From master..sysprocesses where dbid=db_id('{0}')";
            Sql = string.Format(Sql, EscapeLiteral(dbName));
            return (int)GetValue(Sql);
        }

        /// <summary>
        /// 返回单个数据过后集数据，如果执行出错，则根据属性EnableThrowException决定是否抛出异常
        /// </summary>
        /// <param name="sqlQuery"></param>
        /// <returns></returns>
        public SqlDataReader GetDataReader(string sqlQuery)
        {
            // Uses CommandBehavior.Default.
            return GetDataReader(sqlQuery, CommandBehavior.Default);
        }

        /// <summary>
        /// 返回单个数据过后集数据，如果执行出错，则根据属性EnableThrowException决定是否抛出异常
        /// </summary>
        /// <param name="sqlQuery"></param>
        /// <param name="cmdBehavior"></param>
        /// <returns></returns>
        public SqlDataReader GetDataReader(string sqlQuery, CommandBehavior cmdBehavior)
        {
            SqlCommand cmd = null;    

            // The returned reader stays open on the connection. The caller must Close it before
            // running another command. Disposing the command in finally does not close the reader.
            try
            {
                cmd = cn.CreateCommand();
                cmd.CommandText = sqlQuery;
                if (Tran != null)
                    cmd.Transaction = Tran;
                return cmd.ExecuteReader(cmdBehavior);
            }
            catch (Exception e)
            {
                if (this.EnableThrowException)
                    throw e;
                else
                {
                    this.LastExceptionMessage = e.Message;
                    return null;
                }
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
            }
        }

        public SqlDataReader GetDataReader(string tableName, string filter)
        {
            return GetDataReader(tableName, filter, CommandBehavior.Default);
        }

        public SqlDataReader GetDataReader(string tableName, string filter, CommandBehavior cmdBehavior)
        {
            string SqlQuery;
            // Builds "Select * From table", with " Where filter" appended when filter is not
            // empty.
            SqlQuery = "Select * From " + tableName;
            if (filter != "")
            {
                SqlQuery += " Where " + filter;
            }
            SqlDataReader rtn = GetDataReader(SqlQuery, cmdBehavior);
            return rtn;
        }

        /// <summary>
        /// tableName only names the returned DataTable. The rows come from sqlQuery. The adapter's
        /// Fill opens and closes the connection itself if it is closed.
        /// </summary>
        public DataTable GetDataTable(string tableName, string sqlQuery)
        {
            SqlDataAdapter da = null;
            DataTable dt = null;

            try
            {
                da = new SqlDataAdapter(sqlQuery, cn);
                if (Tran!=null)
                    da.SelectCommand.Transaction = Tran;
                  
                dt = new DataTable(tableName);
                da.Fill(dt);

                return dt;

            }
            catch (Exception e)
            {
                if (this.EnableThrowException)
                    throw e;
                else
                {
                    this._LastExceptionMessage = e.Message;
                    return null;
                }
 
            }
            finally
            {
                if (da != null)
                {
                    da.Dispose();
                    da = null;
                }
            }
        }

        public object GetValue(string sqlQuery)
        {
            // Uses "" as the default, so a query with no row returns "", not null.
            return GetValue(sqlQuery,"");
        }

        /// <summary>
        /// 取得第一行第一列的值
        /// </summary>
        /// <param name="sqlQuery"></param>
        /// <param name="DefaultValue">如查没有找到则返回指定的值</param>
        /// <returns></returns>
        public object GetValue(string sqlQuery, object DefaultValue)
        {
            SqlCommand cmd = null;    

            try
            {
                cmd = cn.CreateCommand();
                cmd.CommandText = sqlQuery;
                if (Tran != null)
                    cmd.Transaction = Tran;

                // ExecuteScalar returns null when there is no row, and that case gets
                // DefaultValue. A NULL in the first column comes back as DBNull and is returned
                // unchanged.
                object rtn = cmd.ExecuteScalar();

                if (rtn != null)
                    return rtn;
                else
                    return DefaultValue;
            }
            catch (Exception e)
            {
                if (this.EnableThrowException)
                    throw e;
                else
                {
                    this.LastExceptionMessage = e.Message;
                    // Returns null on error when exceptions are disabled, regardless of
                    // DefaultValue.
                    return null;
                }
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
            }

        }

        /// <summary>
        /// 根据指定的表和条件只返回一行数据,没有则返回NULL
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public NameValueCollection GetSingleRow(string tableName, string filter)
        {
            NameValueCollection rtn = null;

            // Maps each column name to the text of its value, with NULL becoming "". Only the
            // first row is read.
            SqlDataReader rd = GetDataReader(tableName,filter);
            if (rd.Read())
            {
                rtn = new NameValueCollection();
                int i;
                for (i = 0; i < rd.FieldCount; i++)
                {
                    rtn.Add(rd.GetName(i), rd[i].ToString());
                }
            }
            rd.Close();
            return rtn;
        }

        /// <summary>
        /// 根据指定的SQL查询语句只返回一行数据,没有则返回NULL
        /// </summary>
        /// <param name="sqlQuery"></param>
        /// <returns></returns>
        public NameValueCollection GetSingleRow(string sqlQuery)
        {
            NameValueCollection rtn = null;

            // Same mapping as the table-and-filter overload, but for an arbitrary query. A
            // duplicated column name adds a second value under the same key.
            SqlDataReader rd = GetDataReader(sqlQuery);          
            if (rd.Read())
            {
                rtn = new NameValueCollection();
                int i;
                for (i = 0; i < rd.FieldCount; i++)
                {
                    rtn.Add(rd.GetName(i), rd[i].ToString());
                }
            }           
            rd.Close();
            return rtn;
        }

        /// <summary>
        /// Turns text into a quoted SQL literal by doubling each quote. Example: it's gives
        /// 'it''s'.
        /// </summary>
        public string SqlStr(string str)
        {
            if (str == "")
                return "''";

            str = str.Replace("'", "''");
            return "'" + str + "'";
        }

        #endregion

       
        #region 二进制文件处理
  
        /// <summary>
        /// Reads the blob column of the row whose IdField equals IdValue and writes it to SaveTo,
        /// replacing any existing file. It returns false when no row matches.
        /// </summary>
        public bool LoadBlob(string tableName,string BlobField,string IdField,int IdValue,string SaveTo)
        {
            string SqlQuery;
            SqlQuery = "Select {0} From {1} Where {2}={3}";
            SqlQuery = string.Format(SqlQuery, BlobField, tableName, IdField, IdValue);

            SqlCommand cmd = new SqlCommand(SqlQuery, cn, Tran);
            SqlDataReader rd = cmd.ExecuteReader(CommandBehavior.SingleResult);

            bool rtn;
            if (rd.Read())
            {
                FileStream Stream = new FileStream(SaveTo, FileMode.Create);
                BinaryWriter Writer = new BinaryWriter(Stream);

                byte[] data = rd[0] as byte[];
                Writer.Write(data, 0, data.Length - 1);
                Writer.Close();
                Stream.Close();
                rtn = true;
            }
            else
                rtn = false;

            rd.Close();
            cmd.Dispose();
  
            return rtn;
        }

        /// <summary>
        /// Inserts one row holding the extra fields and a placeholder blob, then streams FileName
        /// into the blob column. It returns the new identity value.
        /// </summary>
        public int SaveBlob(string FileName, string tableName, string IdField, string BlobField,
            string[] fieldName, SqlDbType[] FieldType, object[] Values, int BufferLen)
        {
            // Negative results report bad input before anything is written: -1 for an empty name,
            // -2 for a missing file, -3 for arrays of different lengths.
            if (tableName == "" || FileName == "" || IdField == "" || BlobField == "") return -1;
            if (!System.IO.File.Exists(FileName)) return -2;
            if (fieldName.Length != FieldType.Length
                || fieldName.Length != Values.Length || FieldType.Length != Values.Length)
                return -3;

            // Chunks are at least 1024 bytes.
            if (BufferLen < 1024) BufferLen = 1024;
            int i;
            string sFields = BlobField;
            // The blob column starts as the literal 0x0, so the row exists and TEXTPTR can return
            // a pointer for it. The other values go in as parameters named after their fields.
            string sParam = "0x0";

            for (i = 0; i < fieldName.Length; i++)
            {
                sFields += "," + fieldName[i];
                sParam += ",@" + fieldName[i];
            }

            string SqlQuery;
            SqlQuery = "Insert Into {0} ({1}) Values ({2});";
            // Example: BlobField "Data" with fields {"Name"} gives "Insert Into T (Data,Name)
            // Values (0x0,@Name);".
            SqlQuery = string.Format(SqlQuery, tableName, sFields, sParam);

            // Set up command to save new row and retrieve BlobId
            SqlCommand cmd = new SqlCommand(SqlQuery +
                "Select @BlobId=SCOPE_IDENTITY();" +
                string.Format("Select @BlobPointer=TEXTPTR({0}) From {1} Where {2}=@BlobId",BlobField,tableName, IdField),
                cn, Tran);

            // The batch returns the new row's identity through @BlobId from SCOPE_IDENTITY.
            // IdField must be that identity column for the TEXTPTR lookup to find the row.
            SqlParameter parmBlobId = cmd.Parameters.Add("@BlobId", SqlDbType.Int);
            parmBlobId.Direction = ParameterDirection.Output;

            // TEXTPTR yields a 16-byte text pointer, which UPDATETEXT needs to address the column.
            SqlParameter parmPointer = cmd.Parameters.Add("@BlobPointer", SqlDbType.Binary, 16);
            parmPointer.Direction = ParameterDirection.Output;

            for (i = 0; i < fieldName.Length; i++)
            {
                SqlParameter p = cmd.Parameters.Add("@" + fieldName[i], FieldType[i]);
                p.Direction = ParameterDirection.Input;
                p.Value = Values[i];
            }

            cmd.ExecuteNonQuery();

            // The id is read before the blob is streamed. StoreBlob then works on the same
            // connection and transaction.
            int ret = (int)parmBlobId.Value;
            StoreBlob(FileName, tableName, BlobField, (byte[])parmPointer.Value, BufferLen);
            return ret;

        }

        /// <summary>
        /// Writes the file into the blob column in chunks of BufferLen bytes through repeated
        /// UPDATETEXT calls.
        /// </summary>
        private void StoreBlob(string FileName, string tableName, string BlobField, byte[] pointer, int BufferLen)
        {
            string SqlQuery;
            // UPDATETEXT with delete length 0 inserts @Bytes at @Offset without removing existing
            // data.
            SqlQuery = "UPDATETEXT {0}.{1} @Pointer @Offset 0 @Bytes";
            SqlQuery = string.Format(SqlQuery, tableName, BlobField);

            SqlCommand cmd = new SqlCommand(SqlQuery, cn, Tran);

            SqlParameter parmPointer = cmd.Parameters.Add("@Pointer", SqlDbType.Binary, 16);
            parmPointer.Value = pointer;

            SqlParameter parmOffset = cmd.Parameters.Add("@Offset", SqlDbType.Int);
            parmOffset.Value = 0;

            SqlParameter parmBytes = cmd.Parameters.Add("@Bytes", SqlDbType.Image, BufferLen);

            FileStream Stream = new FileStream(FileName, FileMode.Open);
            BinaryReader Reader = new BinaryReader(Stream);

            int offset = 0;
            int num=0;
            byte[] data = Reader.ReadBytes(BufferLen);
            // The offset advances by BufferLen after each chunk. Example: BufferLen 1024 and a
            // 2500-byte file send chunks of 1024, 1024 and 452 bytes at offsets 0, 1024 and 2048.
            // ReadBytes returns an empty array at the end of the file, which stops the loop.
            while (data.Length > 0)
            {
                num += data.Length;

                parmBytes.Value = data;
                cmd.ExecuteNonQuery();
                offset += BufferLen;
                parmOffset.Value = offset;

                data = Reader.ReadBytes(BufferLen);
                
            }

            Reader.Close();
            Stream.Close();
        }

        #endregion

        #region 私有方法
        private bool IsSystemDatabase(string dbName)
        {
            // The comparison is case-sensitive, so "Master" is not treated as a system database.
            if (dbName == "master" || dbName=="tempdb" || dbName=="model" || dbName=="msdb" )
                return true;
            else
                return false;
        }

        /// <summary>
        /// Doubles single quotes so that the value fits inside a '...' literal. Null becomes "".
        /// </summary>
        private string EscapeLiteral(string value)
        {
            if (value == null)
                return "";
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Wraps the name in brackets and doubles any closing bracket. Example: a]b gives [a]]b].
        /// Null gives [].
        /// </summary>
        private string QuoteName(string name)
        {
            if (name == null)
                name = "";
            return "[" + name.Replace("]", "]]") + "]";
        }

        #endregion
    }
}

/*
 * Copies the rows of a DataTable, either passed in or loaded from a data file, into a SQL table,
 * one SqlRecord per row. Start first builds a caption-to-column map from comma-separated settings
 * chosen by the destination table. It then walks every row, reading only the mapped source columns
 * into a Hashtable, and InsertIntoDB turns each of these into a saved record. Stopped is checked
 * between rows, and two events report each row's result and a final message.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace Norsalia.ManageOne
{

	public class ImportTableClass
	{
		// 欲导入的原始表格
		private DataTable importTable;
		// 列的映射关系
		private Hashtable availableFields = null;
		// 导入的记录总数
		private int TotalRow = 0;
		// 当前处理的行记数
		private int RowID = 0;
		/// <summary>
		/// 用户自定义的资料转换关系
		/// </summary>
		private NameValueCollection ValueMaps = null;
		/// <summary>
		/// 是否中断导入
		/// </summary>
		public bool Stopped = false;


		// 数据转入原始数据文件
		private string database = null;
		// 数据表名称
		private string sourceTableName;
		// 当使用表格时 过滤的条件
		private string filterValue;

		// 导入到的目标数据库名称
		private string destTableName = null;

		// 目标表格的列名称组
		private string [] destFields;

		// 进度事件声明
		public delegate void ImportEventHandler(string  Message);
		public event ImportEventHandler ImportEvent;

		// 进度事件声明
		public delegate void ImportRowEventHandler(int TotalRow, int CurrentRow, bool Succeed);
		public event ImportRowEventHandler ImportRowEvent;
   
		public ImportTableClass(System.Data.DataTable table, System.Collections.Hashtable mapFields, string destTable)
		{
			importTable = table;
			availableFields = mapFields;

			destTableName = destTable;

			// Keys are copied once, so rows are read and the full value is built in this fixed key
			// order.
			destFields = new string [availableFields.Keys.Count];
			availableFields.Keys.CopyTo(destFields, 0);
		}

		public ImportTableClass(string dataFile, string sourceTable, string filter, System.Collections.Hashtable mapFields, string destTable)
		{
			database = dataFile;
			sourceTableName		= sourceTable;

			filterValue = filter;
			availableFields = mapFields;
			destTableName = destTable;

			destFields = new string [availableFields.Keys.Count];
			availableFields.Keys.CopyTo(destFields, 0);
		}


		/// <summary>
		/// 将表格内容复制到SQL数据表中
		/// </summary>
		private void ImportFromTableToDB(DataTable table)
		{
			Hashtable data = new Hashtable();
			string xVal;
			for(int i = 0; i < table.Rows.Count; i ++)
			{
				// 判断是否中断导入
				if (Stopped)  break;

				// 获取数据项
				for(int j = 0; j < destFields.Length; j ++)
				{
					// A key missing from the table throws; Start catches it and reports the error.
					xVal = table.Rows[i][destFields[j]].ToString().Trim();

					// 增加数据项
					data.Add(destFields[j], xVal);

				}
				InsertIntoDB(data);
				// Cleared so the next row's Add calls do not hit duplicate keys.
				data.Clear();
			}
		}


		private void InsertIntoDB(Hashtable data)
		{
			object o;
			string value;
			string fullValue = "";

			SqlRecord record = new SqlRecord(destTableName, 0);
			for(int i = 0; i < destFields.Length; i ++)
			{
				value = availableFields[destFields[i]].ToString();
				// An empty mapping skips the field, so it is neither written nor part of the full
				// value.
				if (value == "")
					continue;

				// A caption absent from ValueMaps gives null here.
				value = this.ValueMaps[value];

				if (destTableName == "{表格1}")
				{
					if (value == "{列0}")
					{
						// Replaces the imported text with the lookup result; an empty result is
						// stored as 0.
						o = AppObjects.AccessDB.GetValue("{查询0}" + EscapeSql(data[destFields[i]]) + "{查询0结尾}");
						if (o.ToString() == "")
							o = 0;
						data[destFields[i]] = o;
					}
				}
				else if (destTableName == "{表格2}" && value.EndsWith("{后缀}"))
				{
					// Starts at 0, so a name with the suffix that matches no case stores 0.
					o = 0;
					switch (value)
					{
						case "{列1}":
							o = AppObjects.AccessDB.GetValue("{查询1}" + EscapeSql(data[destFields[i]]) + "{查询1结尾}");
							break;
						case "{列2}":
							o = AppObjects.AccessDB.GetValue("{查询2}" + EscapeSql(data[destFields[i]]) + "{查询2结尾}");
							break;
						case "{列3}":
							o = AppObjects.AccessDB.GetValue("{查询3}" + EscapeSql(data[destFields[i]]) + "{查询3结尾}");
							break;
						default:
							if (value == "{列4}")
							{
								o = AppObjects.AccessDB.GetValue("{查询4}" + EscapeSql(data[destFields[i]]) + "{查询4结尾}");
							}
							else if (value == "{列5}")
							{
								o = AppObjects.AccessDB.GetValue("{查询5}" + EscapeSql(data[destFields[i]]) + "{查询5结尾}");
							}
							break;
					}
					if (o.ToString() == "")
						o = 0;
					data[destFields[i]] = o;
				}

				// Written under the translated destination column, not the source name.
				record[value] = data[destFields[i]];

				// 生成完整值
				fullValue += data[destFields[i]].ToString();
			}

			// Incremented before the event, so the first row reports 1.
			RowID ++;
			// Written values joined with no separator, e.g. "A1" and "B" give "A1B".
			record["{完整值列}"] = fullValue;
			UpdateRowEvent(record.Save());
		}

		/// <summary>
		/// 转义查询语句中的单引号
		/// </summary>
		private static string EscapeSql(object value)
		{
			// For example, O'Brien becomes O''Brien before being put into the query text.
			return Convert.ToString(value).Replace("'", "''");
		}

		/// <summary>
		/// 获取主表的配件名称(是客户的取客户的，否则取采购的)
		/// </summary>
		private string GetDestColumnName 
		{
			get 
			{
				string s;
				// Both properties choose between two settings pairs by destination table, and
				// their lists must line up by position.
				if (destTableName == "手机资料库")
				{
					s = SystemSettings.DestColumnName;
				}
				else
				{
					s = SystemSettings.DestColumnNameCustomer;
				}
				return s;
			}
		}

		/// <summary>
		/// 获取主表的配件名称(是客户的取客户的，否则取采购的)
		/// </summary>
		private string GetDestColumnCaption 
		{
			get 
			{
				string s;
				if (destTableName == "手机资料库")
				{
					s = SystemSettings.DestColumnCaption;
				}
				else
				{
					s = SystemSettings.DestColumnCaptionCustomer;
				}
				return s;
			}
		}

		/// <summary>
		/// 开始分析，启动所有导入过程
		/// </summary>
		public void Start()
		{
			try  
			{
				string [] tmp;
				string [] xTmp;
				int i;


				ValueMaps = new NameValueCollection();

				// 分析所有列名称
				tmp = GetDestColumnName.Split(',');
				xTmp = GetDestColumnCaption.Split(',');

				// Pairs by position: names "a,b" and captions "A,B" map A to a and B to b. Fewer
				// captions than names throws, which the catch below reports.
				for(i = 0; i < tmp.Length; i ++)
					ValueMaps.Add(xTmp[i], tmp[i]);

				// Only the file-based constructor leaves the table null, so it is loaded here.
				if (importTable == null)
					importTable = Tools.GetDataTable(database, sourceTableName, filterValue);

				TotalRow = importTable.Rows.Count;

				ImportFromTableToDB(importTable);
				importTable.Dispose();

				// An empty message signals that the import ended, whether finished or stopped.
				UpdateEvent("");
			}
			catch (System.Exception exp)
			{
				// Errors are reported through the event instead of being thrown to the caller.
				UpdateEvent("错误发生在转换期间： " + exp.Message);
			}
		}


		/// <summary>
		/// 停止数据导入过程
		/// </summary>
		public void Stop()
		{
			// Takes effect before the next row, so the row being inserted still finishes.
			Stopped = true;
		}

		/// <summary>
		/// 传递事件到各个外部对象
		/// </summary>
		private void UpdateEvent(string info)
		{
			// 如果没有添加导入处理事件，则什么也不做
			if (this.ImportEvent != null)
				this.ImportEvent(info);
		}

		/// <summary>
		/// Reports the running row count against the total found by Start.
		/// </summary>
		private void UpdateRowEvent(bool succeed)
		{
		
			// 如果没有添加导入处理事件，则什么也不做
			if (this.ImportRowEvent != null)
				this.ImportRowEvent(this.TotalRow, this.RowID, succeed);
		}

	}
}

using System;

namespace Norsalia.ManageOne.XmlObject
{
    /// <summary>
    /// 字段类
    /// </summary>
    [Norsalia.XmlObjects.MappingTo("Field")]
    [Norsalia.XmlObjects.Key("Name")]
    public class XmlField : XmlObjects.XmlItem
    {
        /// <summary>
        /// 别名
        /// </summary>
        public string Alias;
        /// <summary>
        /// 可否搜索
        /// </summary>
        public bool AllowSearch;
        /// <summary>
        /// 可否在表格内显示
        /// </summary>
        public bool AllowShowInGrid;
        /// <summary>
        /// 标题
        /// </summary>
        public string Caption;
        /// <summary>
        /// 附加数据
        /// </summary>
        public object Tag;
        /// <summary>
        /// 数据类型
        /// </summary>
        public System.Data.SqlDbType DbType;
        /// <summary>
        /// 默认值
        /// </summary>
        public object DefaultValue;
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool Enabled;
        /// <summary>
        /// Backing store for Value; null means no value has been set yet.
        /// </summary>
        private object _Value;
        /// <summary>
        /// 显示格式
        /// </summary>
        public string FormatString;
        /// <summary>
        /// 长度
        /// </summary>
        public int MaxLength;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 父字段标题
        /// </summary>
        public string ParentCaptionColumn;
        /// <summary>
        /// 所参照的字段
        /// </summary>
        public string ParentColumn;
        /// <summary>
        /// 参照表
        /// </summary>
        public string ParentTable;
        /// <summary>
        /// 参照表别名
        /// </summary>
        public string ParentTableAlias;
        /// <summary>
        /// 参照表显示名称
        /// </summary>
        public string ParentTableCaption;
        /// <summary>
        /// 参照表属性
        /// </summary>
        public string ParentTableFilter;
        /// <summary>
        /// 属性控制的表的名称
        /// </summary>
        public string TableName;
        /// <summary>
        /// 字段类型
        /// </summary>
        public string Type;
        /// <summary>
        /// 是否可见
        /// </summary>
        public bool Visible;
        /// <summary>
        /// 显示顺序
        /// </summary>
        public int VisibleIndex;
        /// <summary>
        /// 宽度
        /// </summary>
        public string Width;
        /// <summary>
        /// 是否只读
        /// </summary>
        public bool ReadOnly;

        /// <summary>
        /// 构造函数
        /// </summary>
        public XmlField():base()
        {
            Name = "";
            TableName = "";
            Visible = true;
            //默认的数据类型为字符
            DbType = System.Data.SqlDbType.VarChar;
            Enabled = true;
            ParentTableCaption = "";
            // Referenced tables are looked up by the "ID" column and shown by the "Name" column
            // unless the metadata says otherwise.
            ParentCaptionColumn = "Name";
            ParentTableAlias = "";
            ParentColumn = "ID";
            ParentTable = "";
            ParentTableFilter = "";
            Alias = "";
            Type = "";
            FormatString = "";
            Caption = "";
            Width = "";
            Tag = "";
            //设为显示
            AllowShowInGrid = true;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="value">取值</param>
        public XmlField(string name, object value) : this()
        {
            // Name is assigned before Value so the field has its key when the setter runs.
            Name = name;
            Value = value;
        }

        /// <summary>
        /// 取得字段值的长度是否有效
        /// </summary>
        public bool IsValidValueLength {
            get {
                //超出字符、字节数，都认为验证不成功
                bool b = true;
                // Only string values are measured; numbers, dates, null and other objects always
                // pass.
                if (Value is string)
                    b = Norsalia.Utils.LocalStringHelper.GBStrLen(this.Value.ToString()) <= MaxLength;
                return b;
            }
        }

        /// <summary>
        /// 取得或设置字段的值
        /// </summary>
        public object Value
        {
            // Reading Value when nothing is set copies DefaultValue into the backing field, so
            // later reads return that stored object even if DefaultValue changes afterwards; a
            // null DefaultValue leaves it null and is looked up again on each read.
            get
            {
                //未设置值时，使用默认值
                if (_Value == null)
                    _Value = this.DefaultValue;

                return _Value;
            }
            set
            {
                // ReadOnly is checked on every write, including the (name, value) constructor, so
                // a field must not be marked read-only before its value is assigned there;
                // ReadOnly starts false after the default constructor.
                if(ReadOnly)
                    throw new Exception("系统错误：当前字段不允许设置Value属性！");
                _Value = value;
            }
        }
    }
}

/*
 * Typed collection of XmlField items stored under a "Fields" node. It turns the fields into SQL
 * fragments in collection order, with each value formatted by SqlHelper.GetSqlValue.
 */
using System.Collections.Generic;
using Norsalia.XmlObjects;

namespace Norsalia.ManageOne.XmlObject
{
    /// <summary>
    /// 字段集合
    /// </summary>
    [CollectionNodeName("Fields")]
    [XmlItemType(typeof(XmlField))]
    public class XmlFieldCollection : XmlItemCollection
    {
        /// <summary>
        /// Hides the base indexer; the cast throws InvalidCastException if the stored item is not
        /// an XmlField.
        /// </summary>
        public new XmlField this[int index]
        {
            get { return (XmlField)base[index]; }
        }

        public new XmlField this[string name]
        {
            get { return (XmlField)base[name]; }
        }

        /// <summary>
        /// 插入语句的字段和值部分，如 "(a,b) values (1,N'x')"
        /// </summary>
        public string InsertFormat
        {
            get
            {
                List<string> names = new List<string>();
                List<string> values = new List<string>();
                foreach (XmlField item in this)
                {
                    names.Add(item.Name);
                    // Names go in as they are and are not quoted; only the values pass through
                    // GetSqlValue.
                    values.Add(SqlHelper.GetSqlValue(item.Value));
                }
                // Fields a=1 and b="x" give "(a,b) values (1,N'x')"; an empty collection gives "()
                // values ()".
                return string.Format("({0}) values ({1})", string.Join(",", names.ToArray()), string.Join(",", values.ToArray()));
            }
        }

        /// <summary>
        /// 修改语句的赋值部分，如 "a=1,b=N'x'"
        /// </summary>
        public string UpdateFormat
        {
            get
            {
                List<string> sets = new List<string>();
                foreach (XmlField item in this)
                    sets.Add(item.Name + "=" + SqlHelper.GetSqlValue(item.Value));
                // An empty collection yields an empty string.
                return string.Join(",", sets.ToArray());
            }
        }
    }
}

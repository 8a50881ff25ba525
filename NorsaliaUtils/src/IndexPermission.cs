/*
 * Holds a string of '0' and '1' flags, one permission per character position, which CanDo reads
 * and Add and Remove toggle.
 */
namespace Norsalia.Utils
{
    using System;

    [Serializable]
    public class IndexPermission
    {
        private string _Value = "";

        public IndexPermission(string Value)
        {
            this.Value = Value;
        }

        /// <summary>
        /// Out-of-range indexes and characters other than '0' are left unchanged; the '0' at Index
        /// becomes '1' through StringHelper.Replace.
        /// </summary>
        public virtual void Add(int Index)
        {
            if (((Index >= 0) && (Index < this.Value.Length)) && (this.Value[Index] == '0'))
            {
                this.Value = StringHelper.Replace(this.Value, Index, 1, "1");
            }
        }

        public virtual bool CanDo(int Index)
        {
            return (((Index >= 0) && (Index < this.Value.Length)) && (this.Value[Index] == '1'));
        }

        public virtual void Remove(int Index)
        {
            if (((Index >= 0) && (Index < this.Value.Length)) && (this.Value[Index] == '1'))
            {
                this.Value = StringHelper.Replace(this.Value, Index, 1, "0");
            }
        }

        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                // Null or empty input is ignored, so the previous value, initially empty, stays.
                if ((value != null) && (value != ""))
                {
                    this._Value = value;
                }
            }
        }
    }
}

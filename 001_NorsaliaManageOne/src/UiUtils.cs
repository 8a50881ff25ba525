using System;

namespace Norsalia.ManageOne
{
    public static class UiUtils
    {
        /// <summary>
        /// 转为整数；null 或 DBNull 为 0。
        /// </summary>
        public static int ObjectToInt(object value)
        {
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
        }
    }
}

namespace Norsalia.Utils {
    /// <summary>
    /// 用于对字符串的格式化(字符串转换方法的枚举)
    /// </summary>
    public enum ConversionType {

        /// <summary>
        /// 转为平假名(显示日本的平假名)。
        /// </summary>
        Hiragana = 32,

        /// <summary>
        /// 转为片假名(显示日本的片假名)
        /// </summary>
        Katakana = 16,

        /// <summary>
        /// 语言转换
        /// </summary>
        LinguisticCasing = 1024,

        /// <summary>
        /// 转成小写
        /// </summary>
        LowerCase = 2,

        /// <summary>
        /// 转换窄
        /// </summary>
        Narrow = 8,

        /// <summary>
        /// 不转换
        /// </summary>
        None = 0,

        /// <summary>
        /// 首字母大写
        /// </summary>
        ProperCase = 3,

        /// <summary>
        /// 简体
        /// </summary>
        SimplifiedChinese = 256,

        /// <summary>
        /// 繁体
        /// </summary>
        TraditionalChinese = 512,

        /// <summary>
        /// 转成大写
        /// </summary>
        UpperCase = 1,

        /// <summary>
        /// 转换为宽(显示日文)
        /// </summary>
        Wide = 4
    }

}

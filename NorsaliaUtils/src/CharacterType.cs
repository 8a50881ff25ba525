namespace Norsalia.Utils {
    /// <summary>
    ///字符串的解析规则枚举
    /// </summary>
    public enum CharacterType {

        /// <summary>
        /// 大小写字母
        /// </summary>
        Letter,

        /// <summary>
        /// 大写字母
        /// </summary>
        UpperCase,

        /// <summary>
        /// 小写字母
        /// </summary>
        LowerCase,

        /// <summary>
        /// 数字
        /// </summary>
        Number,

        /// <summary>
        /// 字母和数字
        /// </summary>
        LetterAndNumber,

        /// <summary>
        /// Ascii码
        /// </summary>
        Ascii

    }
}

namespace Norsalia.Utils {

    /// <summary>
    /// 客户端浏览器类型
    /// </summary>
    public enum ClientBrowserType {

        /// <summary>
        /// 未知浏览器
        /// </summary>
        DownLevel,

        /// <summary>
        /// Netscape 5 浏览器。
        /// </summary>
        Netscape5,

        /// <summary>
        /// Netscape 6 浏览器
        /// </summary>
        Netscape6,

        /// <summary>
        /// Netscape 7 浏览器。
        /// </summary>
        Netscape7,

        /// <summary>
        /// Microsoft Internet Explorer 6 浏览器。
        /// </summary>
        MSIE6,

        /// <summary>
        /// Microsoft Internet Explorer 5.5 浏览器。
        /// </summary>
        MSIE55,

        /// <summary>
        /// Microsoft Internet Explorer 5 浏览器。
        /// </summary>
        MSIE5,

        /// <summary>
        /// Microsoft Internet Explorer 4 浏览器。
        /// </summary>
        MSIE4,

        /// <summary>
        /// Opera 7 浏览器
        /// </summary>
        Opera7,

        /// <summary>
        /// Konqueror 浏览器
        /// </summary>
        Konqueror

    }
}

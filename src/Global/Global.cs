/*
 * Holds process-wide settings and lookups. These are the folder under the program directory where
 * frame definitions are cached, and the culture used for messages, which is zh-CN until changed.
 * There is also a lookup of message text by culture, class and key in an XML resource embedded in
 * this assembly, loaded on first use and then kept.
 */
using System;
using System.IO;
using System.Xml;

namespace Global
{
    /// <summary>
    /// 系统常量
    /// </summary>
    public static class SystemConst
    {
        /// <summary>
        /// 框架定义文件的缓存目录（程序目录下的FrameMode）
        /// </summary>
        public static readonly string vFrameModeDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FrameMode");
    }

    /// <summary>
    /// 全局语言设置
    /// </summary>
    public static class GlobalCulture
    {
        static string currentculture = "zh-CN";

        /// <summary>
        /// 提示信息所用的语言名称，默认“zh-CN”
        /// </summary>
        public static string CurrentCulture
        {
            get
            {
                return currentculture;
            }
            set
            {
                currentculture = value;
            }
        }
    }

    /// <summary>
    /// 全局资源（提示信息文本），读自内嵌的GlobalResource.xml
    /// </summary>
    public static class GlobalResource
    {
        static XmlDocument resourcedoc;

        /// <summary>
        /// 取得指定语言、类、键的提示信息文本，找不到时返回键本身
        /// </summary>
        /// <param name="vCulture">语言名称</param>
        /// <param name="vClassName">类全名</param>
        /// <param name="vKey">键</param>
        public static string GetResourceValue(string vCulture, string vClassName, string vKey)
        {
            if (resourcedoc == null)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(typeof(GlobalResource).Assembly.GetManifestResourceStream("Global.GlobalResource.xml"));
                resourcedoc = doc;
            }
            // For culture zh-CN, class BuildFrameWithResouceID.BuildFrameWithResouceID and key
            // ResourceNoFrameErrorMessage, this selects the matching item under that culture and
            // class. With no match the key itself is returned, so missing text shows as its key.
            XmlNode node = resourcedoc.SelectSingleNode(string.Format("resources/culture[@name='{0}']/class[@name='{1}']/item[@key='{2}']", vCulture, vClassName, vKey));
            return node == null ? vKey : node.InnerText;
        }
    }
}

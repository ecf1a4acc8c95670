using System.Configuration;

namespace Wellazo.Dratetra.Exam.Configuration
{
    /// <summary>
    /// 菜单/按钮配置: whether a button of the client is shown, its text and the address it opens,
    /// e.g. &lt;customButton isShow="true" title="官网" url="http://..."/&gt;.
    /// </summary>
    public class MenuConfigruationElement : ConfigurationElement
    {
        /// <summary>
        /// 是否显示; a button is hidden unless its element says isShow="true"
        /// </summary>
        [ConfigurationProperty("isShow", DefaultValue = false)]
        public bool IsShow
        {
            get { return (bool)this["isShow"]; }
            set { this["isShow"] = value; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        [ConfigurationProperty("title")]
        public string Title
        {
            get { return this["title"] as string; }
            set { this["title"] = value; }
        }

        /// <summary>
        /// 链接地址
        /// </summary>
        [ConfigurationProperty("url")]
        public string Url
        {
            get { return this["url"] as string; }
            set { this["url"] = value; }
        }
    }
}

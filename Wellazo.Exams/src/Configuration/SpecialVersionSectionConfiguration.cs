using System.Configuration;

namespace Wellazo.Dratetra.Exam.Configuration
{
    /// <summary>
    /// 特殊版本配置节 "encryptConfig", declared in the application config as
    /// &lt;section name="encryptConfig" type="Wellazo.Dratetra.Exam.Configuration.SpecialVersionSectionConfiguration, Wellazo.Exams"/&gt;
    /// &lt;encryptConfig useChoiceNotice="true" useKeywords="true" debugVersion="false"/&gt;. Every switch is off unless configured.
    /// </summary>
    public class SpecialVersionSectionConfiguration : ConfigurationSection
    {
        /// <summary>
        /// 选择题提示
        /// </summary>
        [ConfigurationProperty("useChoiceNotice", DefaultValue = false)]
        public bool UseChoiceNotice
        {
            get { return (bool)this["useChoiceNotice"]; }
            set { this["useChoiceNotice"] = value; }
        }

        /// <summary>
        /// 关键词
        /// </summary>
        [ConfigurationProperty("useKeywords", DefaultValue = false)]
        public bool UseKeywords
        {
            get { return (bool)this["useKeywords"]; }
            set { this["useKeywords"] = value; }
        }

        /// <summary>
        /// 调试版本: graders show their rule text and messages
        /// </summary>
        [ConfigurationProperty("debugVersion", DefaultValue = false)]
        public bool DebugVersion
        {
            get { return (bool)this["debugVersion"]; }
            set { this["debugVersion"] = value; }
        }
    }
}

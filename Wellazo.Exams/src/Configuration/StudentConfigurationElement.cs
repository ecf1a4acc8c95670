using System.Configuration;

namespace Wellazo.Dratetra.Exam.Configuration
{
    /// <summary>
    /// 默认考生: &lt;defaultStudent no="..."/&gt;
    /// </summary>
    public class StudentConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// 考号; null when not configured (an empty attribute counts as not configured), so
        /// Student falls back to Student.DefaultNo.
        /// </summary>
        [ConfigurationProperty("no")]
        public string No
        {
            get
            {
                var v = this["no"] as string;
                return string.IsNullOrEmpty(v) ? null : v;
            }
            set { this["no"] = value; }
        }
    }
}

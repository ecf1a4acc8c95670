using System.Configuration;

namespace Wellazo.Dratetra.Exam.Configuration
{
    /// <summary>
    /// 客户定制信息配置节, declared in the application config as
    /// &lt;section name="customInfo" type="Wellazo.Dratetra.Exam.Configuration.CustomInfoConfiguration, Wellazo.Exams"/&gt;.
    /// Each element switches one button of the client; an element not written keeps its button hidden.
    /// </summary>
    public class CustomInfoConfiguration : ConfigurationSection
    {
        /// <summary>
        /// 未配置时使用的默认配置: nothing configured, every button hidden
        /// </summary>
        public static CustomInfoConfiguration Default { get; } = new CustomInfoConfiguration();

        /// <summary>
        /// 默认考生
        /// </summary>
        [ConfigurationProperty("defaultStudent")]
        public StudentConfigurationElement DefaultStudent => (StudentConfigurationElement)this["defaultStudent"];

        /// <summary>
        /// 主界面自定义按钮
        /// </summary>
        [ConfigurationProperty("customButton")]
        public MenuConfigruationElement CustomButton => (MenuConfigruationElement)this["customButton"];

        /// <summary>
        /// 二维码
        /// </summary>
        [ConfigurationProperty("qcr")]
        public MenuConfigruationElement QCR => (MenuConfigruationElement)this["qcr"];

        /// <summary>
        /// 考试资源
        /// </summary>
        [ConfigurationProperty("examResource")]
        public MenuConfigruationElement ExamResource => (MenuConfigruationElement)this["examResource"];

        /// <summary>
        /// 客服
        /// </summary>
        [ConfigurationProperty("customServices")]
        public MenuConfigruationElement CustomServices => (MenuConfigruationElement)this["customServices"];

        /// <summary>
        /// 教程视频
        /// </summary>
        [ConfigurationProperty("tutorialVideo")]
        public MenuConfigruationElement TutorialVideo => (MenuConfigruationElement)this["tutorialVideo"];

        /// <summary>
        /// 报名
        /// </summary>
        [ConfigurationProperty("enroll")]
        public MenuConfigruationElement Enroll => (MenuConfigruationElement)this["enroll"];

        /// <summary>
        /// 打印准考证
        /// </summary>
        [ConfigurationProperty("print")]
        public MenuConfigruationElement Print => (MenuConfigruationElement)this["print"];

        /// <summary>
        /// 查询成绩
        /// </summary>
        [ConfigurationProperty("seek")]
        public MenuConfigruationElement Seek => (MenuConfigruationElement)this["seek"];

        /// <summary>
        /// 考试时间
        /// </summary>
        [ConfigurationProperty("examTime")]
        public MenuConfigruationElement ExamTime => (MenuConfigruationElement)this["examTime"];

        /// <summary>
        /// 领证时间
        /// </summary>
        [ConfigurationProperty("cerTime")]
        public MenuConfigruationElement CerTime => (MenuConfigruationElement)this["cerTime"];

        /// <summary>
        /// 在线视频
        /// </summary>
        [ConfigurationProperty("onlineUrl")]
        public MenuConfigruationElement OnlineUrl => (MenuConfigruationElement)this["onlineUrl"];

        /// <summary>
        /// 本地视频
        /// </summary>
        [ConfigurationProperty("localVideoUrl")]
        public MenuConfigruationElement LocalVideoUrl => (MenuConfigruationElement)this["localVideoUrl"];

        /// <summary>
        /// 下载
        /// </summary>
        [ConfigurationProperty("downloadUrl")]
        public MenuConfigruationElement DownloadUrl => (MenuConfigruationElement)this["downloadUrl"];

        /// <summary>
        /// 帮助
        /// </summary>
        [ConfigurationProperty("btnHelper")]
        public MenuConfigruationElement BtnHelper => (MenuConfigruationElement)this["btnHelper"];

        /// <summary>
        /// 笔记
        /// </summary>
        [ConfigurationProperty("btnNote")]
        public MenuConfigruationElement BtnNote => (MenuConfigruationElement)this["btnNote"];

        /// <summary>
        /// 收藏
        /// </summary>
        [ConfigurationProperty("btnCollection")]
        public MenuConfigruationElement BtnCollection => (MenuConfigruationElement)this["btnCollection"];

        /// <summary>
        /// 单题评分
        /// </summary>
        [ConfigurationProperty("oneQuestionGrade")]
        public MenuConfigruationElement OneQuestionGrade => (MenuConfigruationElement)this["oneQuestionGrade"];

        /// <summary>
        /// 解析
        /// </summary>
        [ConfigurationProperty("analyse")]
        public MenuConfigruationElement Analyse => (MenuConfigruationElement)this["analyse"];
    }
}


/*
 * Holds three integer page-setup settings (a section number, a header/footer index and a text
 * frame count) that derived classes inherit; all three start at 1.
 */
namespace DalmeNo.ParseParam
{
    /// <summary>
    /// 存储   文字   处理  参数的
    /// </summary>
    internal abstract class AbstractWordParseParamOfPageSetup : IFindParseParam
    {
        public int SectionsNum
        {
            get;
            set;
        }

        public int HeaderFooterIndex
        {
            get;
            set;
        }

		private int _find_TextFrameNum;
		/// <summary>
		/// The setter takes any value, including zero or negatives, without a check.
		/// </summary>
		public int Find_TextFrameNum
		{
			get { return _find_TextFrameNum; }
			set { _find_TextFrameNum = value; }
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		public AbstractWordParseParamOfPageSetup()
		{
			this.SectionsNum = 1;
			this.HeaderFooterIndex = 1;
			this.Find_TextFrameNum=1;
		}
    }
}

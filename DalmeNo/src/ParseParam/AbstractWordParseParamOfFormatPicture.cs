/*
 * Holds the paragraph, row, column and picture-name parameters for picture-format readers, with
 * Para, Row and Col starting at 1.
 */
namespace DalmeNo.ParseParam
{
	abstract internal class AbstractWordParseParamOfFormatPicture : IFindParseParam
	{
		public int Para
		{
			get;
			set;
		}
		public int Row
		{
			get;
			set;
		}
		public int Col
		{
			get;
			set;
		}
		public string Pic_Name
		{
			get;
			set;
		}
		public AbstractWordParseParamOfFormatPicture()
		{
			this.Para = 1;
			this.Row = 1;
			this.Col = 1;
		}
	}
}

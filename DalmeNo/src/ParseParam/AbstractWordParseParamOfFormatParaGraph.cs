/*
 * Holds the paragraph-selection parameters for paragraph-format readers; the constructor sets Para
 * and DropCapNum to 1, the first 1-based index.
 */
namespace DalmeNo.ParseParam
{
	abstract internal class AbstractWordParseParamOfFormatParaGraph : IFindParseParam
	{
		public int Para
		{
			get;
			set;
		}
		public int Count
		{
			get;
			set;
		}
		public int DropCapNum
		{
			get;
			set;
		}
		public string FindWordString
		{
			get;
			set;
		}
		public AbstractWordParseParamOfFormatParaGraph()
		{
			this.Para = 1;
			this.DropCapNum = 1;
		}
	}
}

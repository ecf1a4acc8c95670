/*
 * Keeps a shape count and a search text in plain get/set properties backed by private fields, with
 * no checks on either value.
 */
namespace DalmeNo.ParseParam
{
    /// <summary>
    /// 替换内容为图片的参数的抽象类
    /// </summary>
    abstract class AbstractWordParseParamOfShape : IFindParseParam
    {
        private int _ShapeNum;
        public int ShapeNum
        {
            get
            {
                return _ShapeNum;
            }
            set
            {
                _ShapeNum = value;
            }
        }
        private string _Find;
        public string Find
        {
            get
            {
                return _Find;
            }
            set
            {
                _Find = value;
            }
        }
        public AbstractWordParseParamOfShape()
        {
            // Each new instance starts with a count of 1, while Find stays null until something
            // sets it.
            ShapeNum = 1;
        }
    }
}

/*
 * Holds the locating settings for a Document-type Word check as plain get/set properties for
 * subclasses to read. These cover paragraph, range, page, search text, count, section and extra
 * definitions.
 */
using System;
using DalmeNo.Utils;

namespace DalmeNo.ParseParam {
    abstract class AbstractWordParseParamOfDocument : IFindParseParam {
        /// <summary>
        /// PageIndex starts at 1, so a parser that skips an empty PageIndex attribute still leaves
        /// a first-page default. All other int properties start at 0 and strings at null.
        /// </summary>
        public AbstractWordParseParamOfDocument() {
            this.PageIndex = 1;
        }

        private int _para;

        public int Para {
            get { return _para; }
            set { _para = value; }
        }
        private int _beginPara;

        /// <summary>
        /// The Word parameter parser fills this from the Row attribute, and EndPara from Col.
        /// </summary>
        public int BeginPara {
            get { return _beginPara; }
            set { _beginPara = value; }
        }
        private int _endPara;

        public int EndPara {
            get { return _endPara; }
            set { _endPara = value; }
        }
        private int _pageIndex;

        public int PageIndex {
            get { return _pageIndex; }
            set { _pageIndex = value; }
        }
        private String _find;

        public String Find {
            get { return _find; }
            set { _find = value; }
        }
        private int _count;

        public int Count {
            get { return _count; }
            set { _count = value; }
        }
        private String _extendDefine;

        public String ExtendDefine {
            get { return _extendDefine; }
            set { _extendDefine = value; }
        }
        private String _find_Result;

        public String Find_Result {
            get { return _find_Result; }
            set { _find_Result = value; }
        }
        private int _sectionsNum;

        public int SectionsNum {
            get { return _sectionsNum; }
            set { _sectionsNum = value; }
        }
    }
}

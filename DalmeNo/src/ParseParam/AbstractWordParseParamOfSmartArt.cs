namespace DalmeNo.ParseParam {
    /// <summary>
    /// Abstract holder for a search string plus paragraph, SmartArt and SmartArt node numbers, each
    /// exposed as a plain read-write property with no validation.
    /// </summary>
    abstract class AbstractWordParseParamOfSmartArt : IFindParseParam {
        private string find;
        private int para;
        private int smartArtNum;
        private int smartArtNodeNum;

        public string Find { get => find; set => find = value; }
        public int Para { get => para; set => para = value; }
        public int SmartArtNum { get => smartArtNum; set => smartArtNum = value; }
        public int SmartArtNodeNum { get => smartArtNodeNum; set => smartArtNodeNum = value; }

        /// <summary>
        /// Sets all three numbers to 1; Find stays null until a caller assigns it.
        /// </summary>
        public AbstractWordParseParamOfSmartArt() {
            this.Para = 1;
            this.SmartArtNum = 1;
            this.SmartArtNodeNum = 1;
        }

    }
}

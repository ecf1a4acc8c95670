namespace MSOptionUtils
{
    // The OfficeType numbers a rule's group carries, as the graders read them: 014 DalmeNo treats
    // 1 (its default) as Microsoft Word and 4 as WPS Writer; 012 GalleRio treats 2 (its default)
    // as Microsoft Excel and 5 as WPS spreadsheets. No grader spells out a number for PowerPoint
    // or WPS presentation (013 FenlaFen tests its own OfficeType.PowerPoint and .Wps), so they take
    // the next numbers, 3 and 6.

    /// <summary>
    /// Microsoft Office 组件
    /// </summary>
    public enum MSOffice
    {
        Word = 1,
        Excel = 2,
        PPT = 3
    }

    /// <summary>
    /// WPS Office 组件
    /// </summary>
    public enum WPSOffice
    {
        Writer = 4,
        Excel = 5,
        Office = 6
    }
}

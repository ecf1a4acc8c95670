/*
 * Holds a form control's name together with its tab index, both set through the constructor.
 */
namespace ZenvoVia.ParseParam
{
    class AccessFormTabIndex
    {
        public string FormCtlName { get; set; }
        public int TabIndex { get; set; }
        public AccessFormTabIndex(string formCtlName, int tabIndex)
        {
            this.FormCtlName = formCtlName;
            this.TabIndex = tabIndex;
        }
    }
}

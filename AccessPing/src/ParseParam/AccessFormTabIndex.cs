/*
 * Holds a form control name paired with its tab index, both set through the constructor.
 */
namespace AccessPing.ParseParam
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

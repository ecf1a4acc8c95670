// Stand-in for the enumerations of Microsoft.Office.Interop.Access (msacc.olb), its DAO library and
// Office core that the Access grader uses; only the members it names, with the type libraries' values.
namespace Microsoft.Office.Interop.Access
{
    public enum AcCloseSave
    {
        acSaveNo = 2
    }

    public enum AcFormOpenDataMode
    {
        acFormPropertySettings = -1
    }

    public enum AcFormView
    {
        acDesign = 1
    }

    public enum AcObjectType
    {
        acReport = 3
    }

    public enum AcQuitOption
    {
        acQuitSaveNone = 2
    }

    public enum AcView
    {
        acViewDesign = 1
    }

    public enum AcWindowMode
    {
        acWindowNormal = 0
    }
}

namespace Microsoft.Office.Interop.Access.Dao
{
    public enum RecordsetOptionEnum
    {
        dbFailOnError = 128
    }
}

namespace Microsoft.Office.Core
{
    // Office core (office.dll) type; only the Access grader sets it, so it stands here.
    public enum MsoAutomationSecurity
    {
        msoAutomationSecurityForceDisable = 3
    }
}

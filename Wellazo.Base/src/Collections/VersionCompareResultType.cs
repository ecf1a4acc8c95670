/*
 * Flags where IsSame is 0, the two Exist flags are 1 and 2, Conflict is 3 and Combine is 7.
 */
using System;

namespace Wellazo.Collections
{
    [Flags]
    public enum VersionCompareResultType
    {
        IsSame,
        TargetExist,
        SourceExist,
        Conflict = TargetExist | SourceExist,
        Newset = 4,
        Combine = TargetExist | SourceExist | Newset
    }
}

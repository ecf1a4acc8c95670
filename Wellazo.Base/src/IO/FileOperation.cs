/*
 * Flags for file changes; Rename is 4, between Delete at 2 and Modify at 8, and None is 0.
 */
using System;

namespace Wellazo.IO
{
    [Flags]
    public enum FileOperation
    {
        Create = 0x01,
        Delete = 0x02,
        Modify = 0x08,
        ChangeAttribute = 0x10,
        Rename = 0x04,
        None = 0x00,
    }
}

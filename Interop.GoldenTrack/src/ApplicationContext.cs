/*
 * Names eight contexts as fixed integers 1 through 8; no member is 0, so
 * default(ApplicationContext) matches none of them.
 */
namespace GoldenTrack
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("40D4FF92-B88B-4073-94D9-4D98BAC84C2C")]
    public enum ApplicationContext
    {
        ctProcessPendants = 1,
        ctProcessFiled = 2,
        ctCreatingProcess = 3,
        ctErasedProcess = 4,
        ctChangingPassword = 5,
        ctSearchProcess = 6,
        ctAdvancedSearchProcess = 7,
        ctEditProcess = 8
    }
}

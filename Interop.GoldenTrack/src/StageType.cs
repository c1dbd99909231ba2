/*
 * COM enumeration of stage kinds numbered 1 to 4 with no member for 0, so a default-initialized
 * StageType holds 0, which names no member.
 */
namespace GoldenTrack
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("40C8221C-98FA-4995-870D-19E6F6B681D2")]
    public enum StageType
    {
        
        stFiled = 1,
        
        stTrash = 2,
        
        stNormal = 3,
        
        stDecisionPoint = 4,
    }
}

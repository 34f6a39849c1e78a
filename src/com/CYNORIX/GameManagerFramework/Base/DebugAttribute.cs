using UnityEngine;

namespace com.CYNORIX.GameManagerFramework.Base{
    /// <summary>
    /// Parameterless marker for fields shown for debugging.
    /// </summary>
    public class DebugAttribute : PropertyAttribute{
        public DebugAttribute(){}
    }
}

/*
 * Empty PropertyAttribute with no data; it only marks the field it is placed on.
 */
using UnityEngine;

namespace com.CYNORIX.GameManagerFramework.Base{
    public class RedNullAttribute : PropertyAttribute{
        public RedNullAttribute(){}
    }
}

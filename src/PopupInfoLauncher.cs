/*
 * Holds a localization id and a key code, both set in the inspector.
 */
using UnityEngine;
using com.CYNORIX.GameManagerFramework.Base;

public class PopupInfoLauncher : MonoBehaviour {
    [RedNull]
    public string localizationId = string.Empty;

    public KeyCode keyCode = KeyCode.Space;
}

/*
 * Holds a popup source, a key code and a popup id as inspector-set data, with no behavior.
 */
using com.CYNORIX.PopUpsManager;
using com.CYNORIX.GameManagerFramework.Base;
using UnityEngine;

public class PopupLauncher : CustomMono {
    [RedNull]
    public PopUpsSource popupSource;

    public KeyCode keyCode = KeyCode.Space;

    public string popupId = string.Empty;
}

using UnityEngine;

/// <summary>
/// An object that reacts to a tap, which reaches it as Unity's OnMouseUpAsButton message.
/// </summary>
public class ActionObjectTap : MonoBehaviour {

    void OnMouseUpAsButton() {
        DoTap();
    }

    protected virtual void DoTap() {
    }
}

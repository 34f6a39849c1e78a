using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The top bar's buttons.
/// </summary>
public class MenuTop : MonoBehaviour {
    public Button[] buttons;

    public void SetAllBtnActive(bool active) {
        for (int i = 0; i < buttons.Length; i++) {
            buttons[i].interactable = active;
        }
    }
}

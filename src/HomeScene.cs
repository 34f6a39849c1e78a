using System.Collections;
using UnityEngine;

/// <summary>
/// The home screen: its buttons lead to the other scenes.
/// </summary>
public class HomeScene : Scene {
    public ButtonHomeGoToScene[] buttons;

    public CameraMovement cameraMovement;

    /// <summary>
    /// Turns every button off, plays the chosen one and moves the camera to its target looking at
    /// it; its scene loads timeBeforeLoad seconds later.
    /// </summary>
    public void StartLoadSceneProcess(ButtonHomeGoToScene button) {
        for (int i = 0; i < buttons.Length; i++) {
            buttons[i].SetActive(false);
        }
        button.StartAnimation();

        cameraMovement.SetTarget(button._cameraTarget.position, button.transform.position);
        cameraMovement.StartMovement();

        StartCoroutine(LoadScene(button));
    }

    private IEnumerator LoadScene(ButtonHomeGoToScene button) {
        yield return new WaitForSeconds(button.timeBeforeLoad);
        Debug.Log(string.Format("[HomeScene] LoadLevel {0}", button.sceneName));
        Application.LoadLevel(button.sceneName);
    }
}

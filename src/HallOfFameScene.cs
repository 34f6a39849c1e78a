/*
 * Hall of fame scene that builds the fame objects after the base setup, and lets other code toggle
 * the camera scroll and the top menu buttons.
 */
using System.Collections;
using UnityEngine;
using com.CYNORIX.GameManagerFramework.Base;

public class HallOfFameScene : Scene {
    [RedNull]
    public ColliderScroll colliderScroll;

    [RedNull]
    public HallOfFameActionObjectManager fameObjectsManager;

    [RedNull]
    public TouchCameraControl camera;

    protected override IEnumerator SetupScene() {
        yield return StartCoroutine(base.SetupScene());

        // The user data controller is handed over before SetupFameObjects runs, so the manager has
        // it during setup.
        fameObjectsManager.userDataController = userDataController;
        fameObjectsManager.SetupFameObjects();
    }

    public void ActiveCameraScroll() {
        // Dragging is cleared on both toggles so that a half-finished drag does not continue.
        camera._active = true;
        camera._dragging = false;
    }
    public void DeactiveCameraScroll() {
        camera._active = false;
        camera._dragging = false;
    }

    public void ActivateTopButtons() {
        if (menuTop != null) {
            menuTop.SetAllBtnActive(true);
        }
    }

    public void DeactivateTopButtons() {
        if (menuTop != null) {
            menuTop.SetAllBtnActive(false);
        }
    }
}

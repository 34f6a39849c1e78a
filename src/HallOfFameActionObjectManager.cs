using System.Collections.Generic;
using com.CYNORIX.GameManagerFramework.Base;
using UnityEngine;

/// <summary>
/// The hall of fame's trophies: shows them locked or unlocked and sells the locked ones through the
/// purchase popup.
/// </summary>
public class HallOfFameActionObjectManager : MonoBehaviour {
    public UserDataController userDataController;

    [RedNull]
    public HallOfFameFameObjectSetup[] fameObjects;

    [RedNull]
    public PopupFamePurchase popupPrefab;

    /// <summary>
    /// Trophies that the user has unlocked are shown so at once; the others are locked and show
    /// their price.
    /// </summary>
    public void SetupFameObjects() {
        List<string> unlocked = userDataController.GetUserHallOfFameUnblockObjects();
        for (int i = 0; i < fameObjects.Length; i++) {
            if (unlocked.Contains(fameObjects[i].name)) {
                fameObjects[i].DoUnlock();
            }
            else {
                fameObjects[i].DoLock();
                fameObjects[i].SetPrizeOff();
            }
        }
    }

    public void OnActionObjectTap(HallOfFameActionObjectTap actionObject) {
        for (int i = 0; i < fameObjects.Length; i++) {
            if (fameObjects[i].actionObject == actionObject) {
                OnFameObjectTap(fameObjects[i]);
            }
        }
    }

    /// <summary>
    /// An unlocked trophy plays its touch; a locked one that the user can't pay shows that, and one
    /// that they can opens the purchase popup.
    /// </summary>
    private void OnFameObjectTap(HallOfFameFameObjectSetup fameObject) {
        if (userDataController.GetUserHallOfFameUnblockObjects().Contains(fameObject.name)) {
            if (fameObject.IsAllowedTouchAnimation()) {
                fameObject.DoTouchAnimation();
            }
        }
        else if (userDataController.GetUserPoints() < fameObject.data.prize) {
            fameObject.DoNoPointsAnimation();
            userDataController.userDataView.DoAnimNoCollectStars();
        }
        else {
            OpenPurchasePopup(fameObject);
        }
    }

    /// <summary>
    /// The popup turns the scroll and the top buttons back on and closes itself; a purchase takes
    /// the points and saves the trophy unlocked.
    /// </summary>
    private void OpenPurchasePopup(HallOfFameFameObjectSetup fameObject) {
        Debug.Log(string.Format("[HallOfFameActionObjectManager] Purchase popup for {0}", fameObject.name));
        GameObject popupObj = GameObject.Instantiate(popupPrefab.gameObject, fameObject.popupPlaceholder.position, Quaternion.identity) as GameObject;
        PopupFamePurchase popup = popupObj.GetComponent<PopupFamePurchase>();
        popup.SetData(fameObject.data);

        HallOfFameScene scene = SingletonGameObject<GameManager>.Instance.currentScene as HallOfFameScene;
        scene.DeactiveCameraScroll();
        scene.DeactivateTopButtons();

        popup.OnPurchase.AddListener(purchased => {
            if (purchased) {
                userDataController.SubstractUserPoints(fameObject.data.prize);
                userDataController.AddUserHallOfFameUnblockObject(fameObject.name);
                fameObject.DoUnlockAnimation();
            }
        });
    }
}

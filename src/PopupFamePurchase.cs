/*
 * Purchase popup for a hall of fame object. SetData fills the header and prize texts and places an
 * idle copy of the object's prefab in the popup. OK reports true through OnPurchase, plays the
 * copy's buy animation, and closes when that animation finishes. Cancel reports false and closes
 * at once. Before closing, both paths switch the HallOfFameScene's camera scroll and top buttons
 * back on.
 */
using System;
using FyberPlugin;
using com.CYNORIX.PopUpsManager;
using UnityEngine;
using UnityEngine.Events;
using com.CYNORIX.GameManagerFramework.Base;
using UnityEngine.UI;

[Serializable]
public class PopupFamePurchaseEvent : UnityEvent<bool> { }

public class PopupFamePurchase : PopUpLayer {

    public Text headerTxt;

    public Text prizeTxt;

    public Transform objectPlaceholder;

    [RedNull]
    public Animator uiAnimator;

    [RedNull]
    public string hideButtonsState = string.Empty;

    public PopupFamePurchaseEvent OnPurchase = new PopupFamePurchaseEvent();
    private HallOfFameFameObjectSetup fameObjectSetup;

    public float xOffSet;
    public float yOffSet;

    void OnDestroy() {
        if (fameObjectSetup != null) {
            fameObjectSetup.OnBuyAnimationFinish -= HandleOnBuyAnimationFinish;
            Destroy(fameObjectSetup.gameObject);
        }

        OnPurchase.RemoveAllListeners();
    }

    public void SetData(HallOfFameFameObjectData data) {
        xOffSet = data.xOffSet;
        yOffSet = data.yOffSet;

        SetHeader(data.description);
        SetPrize(data.prize);

        // With no prefab, fameObjectSetup stays null, and OK will then close the popup directly.
        if (data.prefab == null) {
            Debug.LogWarning(string.Format("[PopupFamePurchase] {0} has no prefab", data.gameObject.name));
            return;
        }

        // The copy spawns at the placeholder's world position shifted by the data's x and y
        // offsets, with z kept.
        Vector3 position = new Vector3(objectPlaceholder.position.x + xOffSet, objectPlaceholder.position.y + yOffSet, objectPlaceholder.position.z);
        GameObject gameObj = GameObject.Instantiate(data.prefab, position, Quaternion.identity) as GameObject;
        fameObjectSetup = gameObj.GetComponent<HallOfFameFameObjectSetup>();
        // SetParent keeps world scale by default, which changes localScale under a scaled
        // placeholder, so the prefab's own local scale is saved first and put back afterwards.
        Vector3 localScale = fameObjectSetup.CachedTransform.localScale;
        fameObjectSetup.CachedTransform.SetParent(objectPlaceholder);
        fameObjectSetup.CachedTransform.localScale = localScale;
        fameObjectSetup.DoIdleAnimation();
    }
    public void SetHeader(string text) {
        headerTxt.text = text;
    }
    public void SetPrize(int prize) {
        prizeTxt.text = prize.ToString();
    }
    public void OnOkBtnClick() {
        OnPurchase.Invoke(true);

        if (fameObjectSetup != null) {
            if (uiAnimator != null && !string.IsNullOrEmpty(hideButtonsState)) {
                uiAnimator.Play(hideButtonsState);
            }

            // Removing the handler before adding it keeps a second OK tap from subscribing it
            // twice.
            fameObjectSetup.OnBuyAnimationFinish -= HandleOnBuyAnimationFinish;
            fameObjectSetup.OnBuyAnimationFinish += HandleOnBuyAnimationFinish;
            fameObjectSetup.DoBuyAnimation();
        }
        else {
            ActiveTopControls();
            ActiveCameraScroll();

            Close();
        }
    }

    private void HandleOnBuyAnimationFinish() {

        // The handler detaches itself so that it runs once per buy animation.
        if (fameObjectSetup != null) {
            fameObjectSetup.OnBuyAnimationFinish -= HandleOnBuyAnimationFinish;
        }

        ActiveTopControls();
        ActiveCameraScroll();

        Close();
    }

    public void OnCancelBtnClick() {
        ActiveTopControls();
        ActiveCameraScroll();

        OnPurchase.Invoke(false);
        Close();
    }

    private void ActiveCameraScroll() {
        // These helpers rely on the current scene being a HallOfFameScene; for any other scene the
        // cast gives null.
        HallOfFameScene scene = SingletonGameObject<GameManager>.Instance.currentScene as HallOfFameScene;
        scene.ActiveCameraScroll();
    }

    private void ActiveTopControls() {
        HallOfFameScene scene = SingletonGameObject<GameManager>.Instance.currentScene as HallOfFameScene;
        scene.ActivateTopButtons();
    }
}

/*
 * Drives one hall of fame object: it shows the object's prize on a text label and switches its
 * main and prize animators between named states. Lock, unlock, touch, idle, no-points and buy each
 * play a state on layer 0 of the main animator, and the unlock calls also hide the prize, either
 * instantly or animated. The buy animation runs as a coroutine whose callback raises
 * OnBuyAnimationFinish, which the purchase popup listens to. Each animator call skips, or logs,
 * when its animator is unassigned.
 */
using UnityEngine;
using com.CYNORIX.GameManagerFramework.Base;

public class HallOfFameFameObjectSetup : CustomMono {
    private const string ANIM_PRIZE_OFF = "FameObjectPrizeOff";
    private const string ANIM_PRIZE_HIDE_ANIM = "FameObjectPrizeHide";
    private const string ANIM_PRIZE_HIDE = "FameObjectPrizeHidden";

    [RedNull]
    public SpriteRenderer[] sprites;

    [RedNull]
    public TextMesh prizeText;

    [RedNull]
    public Transform popupPlaceholder;

    public Animator animator;

    public Animator animatorPrize;
    

    /// <summary>
    /// Tener en cuenta que para que funcione IsAllowedTouchAnimation tiene que estar en estado ON de animacion
    /// </summary>
    public const string DOUNLOCKSTATE = "On";

    public const string DOLOCKSTATE = "Off";
    public const string DOTRANSITIONSTATE = "Transition";
    public const string DOTOUCHSTATE = "Touch";
    public const string DOIDLESTATE = "Idle";
    public const string DOBUYSTATE = "Compra";
    public const string DONOPOINTS = "No_Points";

    public event System.Action OnBuyAnimationFinish;

    [RedNull]
    public HallOfFameFameObjectData data;

    [RedNull]
    public HallOfFameActionObjectTap actionObject;
    
    void Start() {
        // The label starts from the prize stored in data; SetPrize changes both the stored prize
        // and the label later.
        if (data != null && prizeText != null) {
            prizeText.text = data.prize.ToString();
        }
    }

    
    /// <summary>
    /// Touch is allowed only while layer 0's current state is On; during a transition into On the
    /// current state is still the old one, so this returns false.
    /// </summary>
    public bool IsAllowedTouchAnimation() {
        if (animator == null) {
            return false;
        }

        return animator.GetCurrentAnimatorStateInfo(0).IsName(DOUNLOCKSTATE);
    }

    public void SetPrizeOff() {
        if (animatorPrize != null) {
            animatorPrize.Play(ANIM_PRIZE_OFF);
        }
    }
    public void SetPrizeHidden() {
        if (animatorPrize != null) {
            animatorPrize.Play(ANIM_PRIZE_HIDE);
        }
    }
    public void DoHidePrize() {
        if (animatorPrize != null) {
            animatorPrize.Play(ANIM_PRIZE_HIDE_ANIM);
        }
    }

    public void SetPrize(int prize) {
        if (data == null) {
            Debug.LogWarning("[HallOfFameFameObjectSetup] data == NULL");
            return;
        }
        if (prizeText == null) {
            Debug.LogWarning("[hallOfFameFameObjectSetup] prizeText == NULL");
            return;
        }
        // Both checks run before any write, so when the label is missing the stored prize is left
        // unchanged too.
        data.prize = prize;
        prizeText.text = data.prize.ToString();
    }

    public void DoLock() {
        if (animator == null) {
            Debug.Log("[HallOfFameFameObjectSetup] animator == NULL");
            return;
        }
        animator.Play(DOLOCKSTATE, 0);
    }
    public void DoUnlock() {
        if (animator == null) {
            Debug.Log("[HallOfFameFameObjectSetup] animator == NULL");
            return;
        }
        // DoUnlock jumps straight to On with the prize set to its hidden state, while
        // DoUnlockAnimation plays Transition and the animated prize hide.
        animator.Play(DOUNLOCKSTATE, 0);
        SetPrizeHidden();
    }
    public void DoUnlockAnimation() {
        Debug.Log("[HallOfFameFameObjectSetup] DoUnlockAnimation");
        if (animator == null) {
            Debug.Log("[HallOfFameFameObjectSetup] animator == NULL");
            return;
        }
        animator.Play(DOTRANSITIONSTATE, 0);
        DoHidePrize();
    }
    public void DoTouchAnimation() {
        Debug.Log("[HallOfFameFameObjectSetup] DoTouchAnimation");
        if (animator == null) {
            Debug.Log("[HallOfFameFameObjectSetup] animator == NULL");
            return;
        }
        // The normalized time of 0 restarts Touch from its first frame even if it is already
        // playing, so rapid taps replay it.
        animator.Play(DOTOUCHSTATE, 0, 0);
    }

    public void DoNoPointsAnimation() {
        Debug.Log("[HallOfFameFameObjectSetup] DoNoPointsAnimation");
        if (animator == null) {
            Debug.Log("[HallOfFameFameObjectSetup] animator == NULL");
            return;
        }
        animator.Play(DONOPOINTS, 0, 0);

    }
    public void DoIdleAnimation() {
        if (animator == null) {
            Debug.Log("[HallOfFameFameObjectSetup] animator == NULL");
            return;
        }
        animator.Play(DOIDLESTATE, 0);
    }
    public void DoBuyAnimation() {
        if (animator == null) {
            Debug.Log("[HallOfFameFameObjectSetup] animator == NULL");
            return;
        }
        // HandleBuyAnimationFinish is passed as the callback of this coroutine-based Play
        // overload.
        StartCoroutine(animator.Play(DOBUYSTATE, HandleBuyAnimationFinish, 0, 0f, 1f));
    }

    private void HandleBuyAnimationFinish() {
        if (OnBuyAnimationFinish != null) {
            OnBuyAnimationFinish();
        }
    }
}

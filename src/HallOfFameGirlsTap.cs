/*
 * On each tap, runs the base tap handling, then plays animState on this object's Animator.
 */
using UnityEngine;

public class HallOfFameGirlsTap : ActionObjectTap {

    public string animState;

    protected override void DoTap() {
        base.DoTap();
        GetComponent<Animator>().Play(animState);
    }
}

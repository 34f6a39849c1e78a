using System;
using System.Collections;
using UnityEngine;

public static class AnimatorExtensions {

    /// <summary>
    /// Run as a coroutine: plays the state, then calls onFinish once its normalizedTime reaches
    /// endTime or the animator has left the state.
    /// </summary>
    public static IEnumerator Play(this Animator animator, string state, Action onFinish, int layer, float normalizedTime, float endTime) {
        animator.Play(state, layer, normalizedTime);
        AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(layer);
        while (info.IsName(state) && info.normalizedTime < endTime) {
            yield return null;
            info = animator.GetCurrentAnimatorStateInfo(layer);
        }
        if (onFinish != null) {
            onFinish();
        }
    }
}

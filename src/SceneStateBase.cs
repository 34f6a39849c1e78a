using UnityEngine;

/// <summary>
/// One state of a Scene, which calls InitState on entering it, UpdateState each frame and
/// FinishState on leaving it.
/// </summary>
public class SceneStateBase : MonoBehaviour {

    public virtual void InitState() {
        Debug.Log("[SceneStateBase] InitState " + GetType().Name);
    }

    public virtual void UpdateState() {
    }

    public virtual void FinishState() {
        Debug.Log("[SceneStateBase] FinishState " + GetType().Name);
    }

    protected virtual void OnDestroy() {
    }
}

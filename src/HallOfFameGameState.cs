/*
 * Scene state that forwards each of its lifecycle calls to SceneStateBase and adds no behavior of
 * its own.
 */
using UnityEngine;

public class HallOfFameGameState : SceneStateBase {

    protected override void OnDestroy() {
        base.OnDestroy();
    }

    public override void InitState() {
        base.InitState();
    }

    public override void UpdateState() {
        base.UpdateState();
    }

    public override void FinishState() {
        base.FinishState();
    }
}

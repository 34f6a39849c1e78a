/*
 * Scene state whose overrides only call the SceneStateBase versions and add nothing else.
 */
using UnityEngine;

public class HallOfFameInitState : SceneStateBase {

    public override void InitState () {
		base.InitState ();
	}
	
	public override void UpdateState () {
		base.UpdateState ();
	}

    public override void FinishState () {
        base.FinishState ();
    }
}

using com.CYNORIX.GameManagerFramework.Base;
using UnityEngine;

/// <summary>
/// A trophy's tap, handed to the current hall of fame scene's trophies.
/// </summary>
public class HallOfFameActionObjectTap : ActionObjectTap {

    protected override void DoTap() {
        base.DoTap();
        HallOfFameScene scene = SingletonGameObject<GameManager>.Instance.currentScene as HallOfFameScene;
        scene.fameObjectsManager.OnActionObjectTap(this);
    }
}

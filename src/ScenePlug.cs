using com.CYNORIX.GameManagerFramework.Base;
using UnityEngine;

/// <summary>
/// A part of a scene that is handed the current scene when it starts.
/// </summary>
public class ScenePlug : MonoBehaviour {

    void Start() {
        OnSceneInit(SingletonGameObject<GameManager>.Instance.currentScene);
    }

    protected virtual void OnSceneInit(BaseScene scene) {
    }
}

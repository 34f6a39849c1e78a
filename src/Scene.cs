using System.Collections;
using com.CYNORIX.GameManagerFramework.Base;
using UnityEngine;

/// <summary>
/// A game scene: enters initState, runs SetupScene, then enters gameState and updates it each frame.
/// </summary>
public class Scene : BaseScene {
    public UserDataController userDataController;

    public UserDataViewController userDataView;

    public MenuTop menuTop;

    public SceneStateBase initState;

    public SceneStateBase gameState;

    private SceneStateBase _currentState;

    IEnumerator Start() {
        ChangeState(initState);
        yield return StartCoroutine(SetupScene());
        ChangeState(gameState);
    }

    void Update() {
        if (_currentState != null) {
            _currentState.UpdateState();
        }
    }

    /// <summary>
    /// The user's data lives on the GameManager's persistent object; this scene's view shows it.
    /// </summary>
    protected virtual IEnumerator SetupScene() {
        userDataController = SingletonGameObject<GameManager>.Instance.GetComponent<UserDataController>();
        userDataController.SetUserDataView(userDataView);
        yield break;
    }

    /// <summary>
    /// The old state finishes before the new one starts; a scene may leave either state empty.
    /// </summary>
    private void ChangeState(SceneStateBase state) {
        if (_currentState != null) {
            _currentState.FinishState();
        }
        _currentState = state;
        if (_currentState != null) {
            _currentState.InitState();
        }
    }
}

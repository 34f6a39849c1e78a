/*
 * Home screen button that asks the current HomeScene to start loading a scene when a click raycast
 * lands on the button's own collider. OnClick looks up the HomeScene lazily from the GameManager
 * singleton. It does nothing while the button is inactive or while the current scene is not a
 * HomeScene. StartAnimation plays the configured animator state.
 */
using UnityEngine;
using com.CYNORIX.GameManagerFramework.Base;
using UnityEngine.EventSystems;
public class ButtonHomeGoToScene : CustomMono {
    [RedNull]
    public Camera raycastCamera;

    public Transform _cameraTarget;

    [RedNull]
    public Collider scrollCollider;

    [RedNull]
    public Animator animator;

    [Range(1, 1000)]
    public float scrollMultiplier = 1;

    [HideInInspector]
    [Range(0, 100), Tooltip("% de Animacion para cambiar escena")]
    public float animationPercentage = 90;

    [Range(0, 10), Tooltip("Tiempo para comenzar a cargar Scene")]
    public float timeBeforeLoad = 2;

    [RedNull, Tooltip("Nombre del estado de la animacion")]
    public string animationName = string.Empty;

    [Tooltip("Escena que vamos a cargar")]
    public string sceneName = string.Empty;

    private HomeScene _scene;

    void Start() {
        if (animator == null) {
            Debug.LogWarning("[ButtonHomeGoToScene] animator == null");
        }
    }

    public void SetActive(bool active) {
        _active = active;
    }

    public void OnPointerClick(PointerEventData eventData) {
        Debug.Log("ButtonHomeGoToScene OnPointerClick");
    }

    public void OnClick(PointerEventData eventData) {
        // The scene is cached after the first successful cast, and a null result is retried on the
        // next click.
        if (_scene == null) {
            _scene = SingletonGameObject<GameManager>.Instance.currentScene as HomeScene;
        }

        if (_scene == null) {
            Debug.LogWarning("[BtnHomeGoToScene] _scene == NULL");
        }
        else if (_active) {
            // The scroll collider is switched off for the raycast so it cannot be the first hit in
            // front of the button, and it is switched back on afterwards whether or not anything
            // was hit.
            scrollCollider.enabled = false;
            Ray ray = raycastCamera.ScreenPointToRay(eventData.position);
            RaycastHit hit;


            if (Physics.Raycast(ray, out hit)) {
                // Only a hit on this button's own transform counts; a hit on any other collider is
                // ignored.
                if (hit.transform == _transform) {
                    Debug.Log("<color=green>[ButtonHomeGoToScene] StartLoadSceneProcess</color>");
                    _scene.StartLoadSceneProcess(this);
                }
            }
            scrollCollider.enabled = true;
        }
    }

    public void StartAnimation() {
        if (animator != null && !string.IsNullOrEmpty(animationName)) {
            animator.Play(animationName);
        }
    }

    void OnDestroy() {
        _scene = null;
    }
}

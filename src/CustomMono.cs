using UnityEngine;

/// <summary>
/// Base of the game's behaviours: the _active switch and the cached transform.
/// </summary>
public class CustomMono : MonoBehaviour {
    public bool _active = true;

    protected Transform _transform;

    public Transform CachedTransform {
        get {
            return _transform;
        }
    }

    protected virtual void Awake() {
        _transform = transform;
    }
}

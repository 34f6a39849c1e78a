/*
 * Moves this transform from a captured start pose toward a target position over movementTime
 * seconds, easing with an AnimationCurve and optionally turning to face a look-at point. SetTarget
 * must be called before StartMovement, because it records the start pose and resets progress to 0.
 * Update then advances progress each frame and raises OnFinishMovement once progress reaches 1.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {
    public AnimationCurve curve;

    public bool lookAt;

    public float movementTime = 2f;

    public event System.Action OnFinishMovement;

    private Vector3 _targetPosition;
    private Vector3 _targetLookAt;

    private Vector3 _startPosition;
    private Quaternion _startRotation;

    private bool _isMovementActive;
    private float _time;
    private float _rate;


    private Transform _transform;

    public bool IsMovementActive {
        get {
            return _isMovementActive;
        }
        set {
            _isMovementActive = value;
        }
    }

    void Awake() {
        _transform = transform;
        _isMovementActive = false;
    }

    public void SetTarget(Vector3 _targetPosition, Vector3 _targetLookAt) {
        _startPosition = _transform.position;
        _startRotation = _transform.rotation;

        this._targetPosition = _targetPosition;
        this._targetLookAt = _targetLookAt;

        _time = 0;
    }

    public void StartMovement() {
        IsMovementActive = true;
    }

    void Update() {
        // Progress runs from 0 to 1: with movementTime 2 and a 60 fps frame, each frame adds about
        // 0.0083, so the move takes about 120 frames.
        _rate = 1f / movementTime;
        if (IsMovementActive) {
            _time += Time.deltaTime * _rate;
            _transform.position = Vector3.Lerp(_startPosition, _targetPosition, curve.Evaluate(_time));
            if (lookAt) {
                Vector3 dir = _targetLookAt - _transform.position;
                Quaternion rot = Quaternion.LookRotation(dir, Vector3.up);
                // Rotation blends by raw progress rather than by the curve, toward a direction
                // recomputed from the current position each frame.
                _transform.rotation = Quaternion.Lerp(_startRotation, rot, _time);
            }

            // Movement stops at the end, then any listener is told.
            if (_time >= 1) {
                IsMovementActive = false;
                if (OnFinishMovement != null) {
                    OnFinishMovement();
                }
            }
        }
    }
}

using UnityEngine;

/// <summary>
/// Scrolls the camera sideways while the pointer is held down and moved, so that the hall follows
/// the finger.
/// </summary>
public class TouchCameraControl : CustomMono {
    public bool _dragging;

    private Vector3 _lastPointer;

    /// <summary>
    /// A drag starts from where the pointer is, so clearing _dragging makes the next frame start a
    /// new one.
    /// </summary>
    void Update() {
        if (!_active || !Input.GetMouseButton(0)) {
            _dragging = false;
            return;
        }
        if (_dragging) {
            _transform.position -= new Vector3(Input.mousePosition.x - _lastPointer.x, 0, 0);
        }
        _lastPointer = Input.mousePosition;
        _dragging = true;
    }
}

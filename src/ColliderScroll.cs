using UnityEngine;

/// <summary>
/// The collider behind the hall that takes the scrolling drags.
/// </summary>
public class ColliderScroll : MonoBehaviour {
}

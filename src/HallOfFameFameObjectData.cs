using UnityEngine;

/// <summary>
/// A trophy's price, its description and the object previewed in the purchase popup, moved by the
/// offsets. The trophy's id is its GameObject's name.
/// </summary>
public class HallOfFameFameObjectData : MonoBehaviour {
    public int prize;

    public string description = string.Empty;

    public GameObject prefab;

    public float xOffSet;
    public float yOffSet;
}

using UnityEngine;

/// <summary>
/// A cover point on each "Obstacle". AIMovement runs to it only while CanMove is true.
/// </summary>
public class HidePosition : MonoBehaviour
{
    public bool CanMove = true;
}

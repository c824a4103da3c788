using UnityEngine;

/// <summary>
/// Counts the enemies left in a level. AIMovement finds it as "GameManager" and lowers it once per death.
/// </summary>
public class GameManager : MonoBehaviour
{
    public int totalEnemies;
}

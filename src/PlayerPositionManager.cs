using UnityEngine;

/// <summary>
/// Holds the level being played: 0 is the first level.
/// </summary>
public class PlayerPositionManager : MonoBehaviour {

    public static int currentLevel;
}

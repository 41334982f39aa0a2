using UnityEngine;

/// <summary>
/// Holds the level being played, 0 being the first, and puts the player at that level's start.
/// </summary>
public class PlayerPositionManager : MonoBehaviour {

    public static int currentLevel;
    public LevelInfoRickShaw[] levels;

    void initPlayerPosition(GameObject player)
    {
        player.transform.position = levels[currentLevel].RickShawPosition.position;
    }
}

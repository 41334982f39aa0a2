// Stand-in for uSky's sky manager: it holds the time of day, Timeline, that EnviormentSetting sets,
// and draws no sky.
using UnityEngine;

public class uSkyManager : MonoBehaviour
{
	public float Timeline;
}

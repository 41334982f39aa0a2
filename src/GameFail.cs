using UnityEngine;

/// <summary>
/// Fails the level 1.5 seconds after the player touches this object.
/// </summary>
public class GameFail : MonoBehaviour
{
    public GameObject GameFailed;
    // Use this for initialization
    void Start()
    {
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Invoke("PlayerOnGround", 1.5f);
        }
    }

    public void PlayerOnGround()
    {
        GameFailed.SetActive(true);
        // A near-zero scale rather than 0 keeps time moving imperceptibly.
        Time.timeScale = 0.0001f;
        Debug.Log("GameOver");
    }
    // Update is called once per frame
    void Update()
    {

    }
}

using UnityEngine;

/// <summary>
/// Fails the level through levelFailed on gp three seconds after touching an object tagged "GroundCollider".
/// </summary>
public class GroundCollider : MonoBehaviour
{
    public GameObject gp;
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("GroundCollider"))
        {
            Debug.Log("Game Over");
            Invoke("GameOver", 3);
        }
    }
    void GameOver()
    {
        gp.SendMessage("levelFailed");
    }
}

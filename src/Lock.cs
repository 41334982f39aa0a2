/*
 * Holds the locked or owned state of one purchasable item, stored in PlayerPrefs under the key
 * formed by prefix followed by id.
 */
using UnityEngine;

public class Lock : MonoBehaviour {
    public bool isLock;
    public string prefix;
    public int id;
    public ColourSelectionManager CSM;

  
    void OnEnable()
    {
        

        // Re-read on every enable. A missing key reads 0, which means locked; with prefix "c" and
        // id 2 the key is "c2".
        int unlocked = PlayerPrefs.GetInt(prefix + id);

        Debug.Log("What is prefix: " + prefix);

        Debug.Log("what is unlocked: " + unlocked);

        if (unlocked == 0)
        {
            Unlock(true);
           
        }
        else
        {
            Unlock(false);

        }
    }
       

    public void Purchased()
    {
        Debug.Log("prefix " + prefix + " id " + id);

        PlayerPrefs.SetInt(prefix + id, 1);

        Unlock(false);
    }

    /// <summary>
    /// The argument becomes the new isLock value, so Unlock(true) locks.
    /// </summary>
    void Unlock(bool u) {

        isLock = u;
    }

    public void isClicked()
    {
        if (isLock)
        {
            
        }
        else
        {
            return;
        }
    }
}

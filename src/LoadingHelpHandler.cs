/*
 * Shows one of three help panels at random each time the loading screen starts.
 */
using UnityEngine;

public class LoadingHelpHandler : MonoBehaviour {

    public GameObject Help1;
    public GameObject Help2;
    public GameObject Help3;
    // Use this for initialization
    void Start () {

        Help1.SetActive(false);
        Help2.SetActive(false);
        Help3.SetActive(false);

        // Integer Random.Range excludes its upper bound, giving 0, 1 or 2: 0 shows Help1, 2 shows
        // Help2 and 1 shows Help3.
        int num = Random.Range(0, 3);
        if(num == 0)
        {
            Help1.SetActive(true);
        }
        else if(num == 2)
        {
            Help2.SetActive(true);
        }
        else
        {
            Help3.SetActive(true);
        }
        
        
	}
}

using UnityEngine;

/// <summary>
/// Shows exactly one jeep asset by index.
/// </summary>
public class JeepAssetsImplementation : MonoBehaviour {
    [SerializeField]
    public GameObject[] JeepAssets;
    private int assetNum;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// An out-of-range n hides every asset.
    /// </summary>
    public void AssetShow(int n) {
      for(int i =0; i<JeepAssets.Length;i++) {
        if(i == n) {
            JeepAssets[i].SetActive(true);
        }
        else {
            JeepAssets[i].SetActive(false);
        }


      }  
    }

   

}

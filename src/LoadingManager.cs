/*
 * Loads the scene named by LevelName in the background, mirrors its progress on a slider and lets
 * it activate once progress passes 0.8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class LoadingManager : MonoBehaviour
{
    public string LevelName;
    public Slider loadingSlider;
    AsyncOperation asyncOper;
    float num;
    // Use this for initialization
    void Start()
    {
        // StartCoroutine runs load up to its first yield at once, so asyncOper is set before the
        // first Update reads it.
        startLoading();

    }

    public void startLoading()
    {

        StartCoroutine(load());

    }
    IEnumerator load()
    {
        asyncOper = Application.LoadLevelAsync(LevelName);
        asyncOper.allowSceneActivation = false;

        yield return asyncOper;


    }

    public void ActivateScene()
    {
        asyncOper.allowSceneActivation = true;
    }

    // Update is called once per frame
    void Update()
    {
        loadingSlider.value = asyncOper.progress;
        // While activation is held back, Unity reports progress only up to 0.9, so 0.8 serves as
        // the ready mark.
        if (asyncOper.progress > 0.8f)
        {

            ActivateScene();
        }
    }
}

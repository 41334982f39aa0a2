/*
 * Serializable per-level settings record: a start transform, asset and passenger indices, a time
 * value, feature flags and display texts.
 */
using UnityEngine;
using System;

[Serializable]
public class LevelInfoRickShaw  {

    public Transform RickShawPosition;
    public int selectedAssetsIndex;
    public int selectedPassengerIndex;
    public float LTime;
    public int TampoIndex;
    public bool isObjectCollection;
    public bool isPhotoCaptured;
    public bool isCheckpoint;
    public string LevelHelpText;
    public string ObjectiveText;
}

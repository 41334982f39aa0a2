/*
 * Serializable holder for a material array, shown nested in the Inspector.
 */
using System;
using UnityEngine;


[Serializable]
public class JeepMaterials {
    [SerializeField]
    public Material[] mat;
}

/*
 * Serializable settings for one effect: a prefab, a timer, a sorting layer and order, and a
 * position, rotation and scale, with foldout flags for an editor view.
 */
using UnityEngine;

[System.Serializable]
public class EffectData
{
    //Effect timer
    public float  m_fTimeSec;

    //Reference to effect prefab
    public GameObject  m_goEffect;

    public bool m_bFoldoutOpen = true;


    //Foldout helper
    public bool m_bTransformFoldout = true;

    public int m_SortingLayerID;
    public int m_SortingOrder;

    public Vector3 m_goPos   = new Vector3(0.0f, 0.0f, 0.0f);
    public Vector3 m_goRotation   = new Vector3(0.0f, 0.0f, 0.0f);
    /// <summary>
    /// Scale starts at one on every axis, while position and rotation start at zero.
    /// </summary>
    public Vector3 m_goScale   = new Vector3(1.0f, 1.0f, 1.0f);

    //Foldout helper
    public bool m_bSortingFoldout = true;


}

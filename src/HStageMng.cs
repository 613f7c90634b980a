/*
 * Builds a name-to-HState lookup from SceneList on wake, then starts on HStage1. It carries the
 * counters and the bStageUpAccess flag that the hero scripts and HGameMng share.
 */
using MHomiLibrary;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HStageMng : HSingletonScene<HStageMng>
{
    protected HStageMng() { }

    public int nStagePoint = 1;
    public int nPlanetPoint = 0;
    public int nPoint = 0;

    public bool bStageUpAccess = false;

    public GameObject StageOffsetGam;
    public GameObject UISceneOffsetGam;
    
    void Awake()
    {
        cSceneList = new Dictionary<string, HState>();

        for (int i = 0; i < SceneList.Count; i++)
        {
            // Dictionary.Add throws ArgumentException if two entries give the same class name.
            cSceneList.Add(GetClassName(SceneList[i].ToString()), SceneList[i]);
        }
    }

    // Use this for initialization
    void Start()
    {
        ChangeScene("HStage1");
    }

    void OnDestroy()
    {
        cSceneList.Clear();
        cSceneList = null;
    }

    public void ChangeInfo(string sText)
    {
    }
}

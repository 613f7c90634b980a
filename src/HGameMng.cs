/*
 * Holds nStageNum and, while it is 2, 3 or 4, checks each frame whether the bStageUpAccess flag on
 * HStageMng.I is raised. When it is, the flag is lowered and ChangeScene is called with HStage2,
 * HStage3 or HStage4. The hero scripts ask for the next stage by setting nStageNum and raising a
 * bStageUpAccess flag.
 */
using MHomiLibrary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HGameMng : HSingleton<HGameMng>
{
    protected HGameMng() { }
    
    public int nDieCount = 0;
    public int nStageNum = 1;

    /// <summary>
    /// Only the first instance is kept, and any later copy destroys its whole GameObject.
    /// </summary>
    void Awake()
    {
        if (m_Instance == null)
        {
            m_Instance = this;
        }

        else
        {
            GameObject.Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start ()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        // Lowering the flag before the call means each raise leads to one ChangeScene call. For
        // any other nStageNum, a raised flag is left as it is.
        if (nStageNum == 2)
        {
            if (HStageMng.I.bStageUpAccess == true)
            {
                HStageMng.I.bStageUpAccess = false;
                HStageMng.I.ChangeScene("HStage2");
            }
        }
        if (nStageNum == 3)
        {
            if (HStageMng.I.bStageUpAccess == true)
            {
                HStageMng.I.bStageUpAccess = false;
                HStageMng.I.ChangeScene("HStage3");
            }
        }
        if (nStageNum == 4)
        {
            if (HStageMng.I.bStageUpAccess == true)
            {
                HStageMng.I.bStageUpAccess = false;
                HStageMng.I.ChangeScene("HStage4");
            }
        }
    }
    
    void OnDestroy()
    {
        Debug.Log("OnDestroy()/HGameMng.cs");
    }
}

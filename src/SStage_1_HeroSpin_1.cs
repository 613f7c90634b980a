/*
 * Runs the first hero of stage 1. A ring spins, and once the ring's world y has reached 0 the
 * stage UI and the collider are switched on. A tap outside the top-right pause area launches the
 * hero along its own up axis. Leaving the local box sets bNextHeroDie, which SStage_1_HeroSpin_2
 * waits on. bGameStop, set by a wall hit after setup, blocks that script's taps. Planet contacts
 * add to nPlanetPoint, and wall contacts disarm the hero and raise the wall-hit flags.
 */
using UnityEngine;
using MHomiLibrary;

public class SStage_1_HeroSpin_1 : MonoBehaviour
{
    public GameObject Stage1_InstantiateGams;
    public HStage1 Stage1_InstantiateSc;
    public HStageMng StageMngSc;

    public GameObject HeroRoundGams;
    public GameObject HeroGams;
    public GameObject StageGams;
    public GameObject PauseGams;
    public GameObject PointGams;
    public GameObject HeroWallDieEffectGams;
    public GameObject NowStageGams;
    public GameObject HeroNormalTypeGams;


    public SPauseBtn PauseBtnSc;

    public UISprite SHeroSprite;
    public BoxCollider SHeroBCol;
    public TrailRenderer SHeroTrail;

    public float fHeroSpeed = 3;

    public bool bHeroDie = false;
    public bool bNextHeroDie = false;
    public bool bShowDie = false;
    public bool bGameStop = false;
    public bool bSpriteDie = false;
    public bool bDieAccess = false;
    public bool bPauseBtnDie = false;
    public bool bHeroWallDie = false;

    public bool bStartSetting = false;
    public bool bInstantiateDie = false;

    // Use this for initialization
    void Start ()
    {

        // Needs scene objects named HGameMng, SPauseBtn and Point, since GameObject.Find returns
        // null otherwise and the GetComponent calls throw. The objects found replace any PauseGams
        // or PointGams set in the inspector.
        Stage1_InstantiateGams = GameObject.Find("HGameMng");
        Stage1_InstantiateSc = Stage1_InstantiateGams.transform.GetComponent<HStage1>();
        StageMngSc = Stage1_InstantiateGams.transform.GetComponent<HStageMng>();
        PauseGams = GameObject.Find("SPauseBtn");
        PointGams = GameObject.Find("Point");
        PauseBtnSc = PauseGams.transform.GetComponent<SPauseBtn>();
        SHeroTrail.enabled = false;
        SHeroSprite.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        HeroRoundSpin();
        HeroMng();
    }

    public void HeroRoundSpin()
    {
        if (bShowDie == false)
        {
            // -360 × 0.5 gives 180 degrees per second clockwise about z, a full turn every 2
            // seconds. bShowDie, set by the launch tap, freezes the ring where it is.
            HeroRoundGams.transform.Rotate(new Vector3(0, 0, -360) * 0.5f * Time.deltaTime, Space.Self);
        }
    }

    public void HeroMng()
    {
        if (HeroRoundGams.transform.position.y <= 0)
        {
            // Runs once. The bDieAccess set here is what lets a later wall hit set bGameStop.
            if (bStartSetting == false)
            {
                HeroNormalTypeGams.SetActive(true);
                StageGams.SetActive(true);
                PauseGams.SetActive(true);
                PointGams.SetActive(true);
                bDieAccess = true;
                SHeroBCol.enabled = true;
                bStartSetting = true;
                
            }

            if (bSpriteDie == false)
            {
                // The sprite is re-enabled every frame only until launch, so a trigger that hides
                // it afterwards keeps it hidden.
                SHeroSprite.enabled = true;
            }

            if (Input.GetMouseButtonDown(0))
            {
                // mousePosition starts at the bottom-left, so this is the top-right corner: on a
                // 1080×1920 screen, x above 980 and y above 1720.
                if (Input.mousePosition.x > Screen.width - 100)
                {
                    if (Input.mousePosition.y > Screen.height - 200)
                    {
                        bPauseBtnDie = true;
                        return;
                    }
                }

                if (bPauseBtnDie == false)
                {
                    if (bShowDie == false)
                    {
                        bSpriteDie = true;
                        bHeroDie = true;
                        bShowDie = true;
                        SHeroTrail.enabled = true;
                    }
                }
            }

            if (bHeroDie == true)
            {
                HeroGams.transform.Translate(Vector3.up * fHeroSpeed * Time.deltaTime);
            }

            // Out of bounds means a local x of 325 or more in either direction, or a local y of 10
            // or more in either direction.
            if (HeroGams.transform.localPosition.x >= 325 || HeroGams.transform.localPosition.x <= -325 || HeroGams.transform.localPosition.y >= 10 || HeroGams.transform.localPosition.y <= -10)
            {
                bNextHeroDie = true;
            }

            if (bHeroWallDie == true)
            {
                HeroWallDieEffectGams.SetActive(true);
            }
        }
    }

    public void OnTriggerEnter(Collider Col)
    {
        if (Col.tag == "Planet")
        {
            SHeroSprite.enabled = false;
            SHeroBCol.enabled = false;
            bHeroDie = false;
            HSingletonScene<HStageMng>.I.nPlanetPoint++;
        }

        if (Col.tag == "UpWall" || Col.tag == "DownWall" || Col.tag == "LeftWall" || Col.tag == "RightWall")
        {
            SHeroSprite.enabled = false;
            SHeroBCol.enabled = false;
            bHeroDie = false;
            bHeroWallDie = true;
            PauseBtnSc.bNotDie = true;
            
            SHeroBCol.enabled = false;
            bInstantiateDie = true;

            if (bDieAccess == true)
            {
                bGameStop = true;
            }
        }
    }
}

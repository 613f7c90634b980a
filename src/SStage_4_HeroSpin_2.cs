/*
 * Runs stage 4's second hero, a straight-flying hero that follows the bouncing first one. Start
 * sets its own bPauseBtn2Die and the first hero's bPauseAccessDie, which its launch condition
 * requires, and shows the normal graphic. Once the pivot's world y is at or below 0, setup runs
 * one time. A tap then launches the hero only when the first hero has launched without a pause or
 * wall loss and this hero has had no pause-corner tap. Leaving the ±325/±10 local box activates
 * NextHeroGams and raises bNextHeroDie. A planet hit only scores, and any wall tag, the two
 * special walls included, is a loss.
 */
using UnityEngine;
using MHomiLibrary;

public class SStage_4_HeroSpin_2 : MonoBehaviour
{
    public SStage_4_HeroSpin_1 Hero_1Sc;

    public GameObject HeroRoundGams;
    public GameObject HeroGams;
    public GameObject StageGams;
    public GameObject PauseGams;
    public GameObject PointGams;
    public GameObject HeroWallDieEffectGams;
    public GameObject NextHeroGams;
    public GameObject HeroNormalTypeGams;

    public SPauseBtn PauseBtnSc;

    public UISprite SHeroSprite;

    public BoxCollider SHeroBCol;

    public TrailRenderer SHeroTrail;

    public bool bHeroDie = false;
    public bool bNextHeroDie = false;
    public bool bShowDie = false;
    public bool bGameStop = false;
    public bool bSpriteDie = false;
    public bool bDieAccess = false;
    public bool bPauseBtnDie = false;
    public bool bHeroWallDie = false;
    public bool bStartSetting = false;
    public bool bPauseBtn2Die = false;
    public bool bInstantiateDie = false;

    public float fHeroSpeed = 3f;

    void Start()
    {
        PauseGams = GameObject.Find("SPauseBtn");
        PointGams = GameObject.Find("Point");
        PauseBtnSc = PauseGams.transform.GetComponent<SPauseBtn>();

        bPauseBtn2Die = true;

        SHeroTrail.enabled = false;
        SHeroSprite.enabled = false;

        // Setting this here satisfies the launch condition's check on bPauseAccessDie from the
        // start, even if the first hero never sees a pause tap.
        Hero_1Sc.bPauseAccessDie = true;
        HeroNormalTypeGams.SetActive(true);
    }

    void Update()
    {
        HeroRoundSpin();
        HeroMng();
    }

    public void HeroRoundSpin()
    {
        if (bShowDie == false)
        {
            HeroRoundGams.transform.Rotate(new Vector3(0, 0, -360) * 0.5f * Time.deltaTime);
        }
    }

    public void HeroMng()
    {
        if (HeroRoundGams.transform.position.y <= 0f)
        {
            if (bStartSetting == false)
            {
                StageGams.SetActive(true);
                PauseGams.SetActive(true);
                PointGams.SetActive(true);
                bDieAccess = true;
                SHeroBCol.enabled = true;
                bStartSetting = true;
            }
            if (bSpriteDie == false)
            {
                SHeroSprite.enabled = true;
            }

            // A pause-corner tap sets bPauseBtnDie. It is never cleared here, so this hero can no
            // longer launch.
            if (Input.GetMouseButtonDown(0))
            {
                if (Input.mousePosition.x > Screen.width - 100)
                    if (Input.mousePosition.y > Screen.height - 200)
                    {
                        bPauseBtnDie = true;
                        return;
                    }
            }

            // GetMouseButtonDown stays true for the whole frame. Whether the tap that launches the
            // first hero also launches this one depends on which script's Update runs first that
            // frame.
            if (Input.GetMouseButtonDown(0) && Hero_1Sc.bGameStop == false && bPauseBtn2Die == true && Hero_1Sc.bNextHeroDie == true && Hero_1Sc.bPauseAccessDie == true && bPauseBtnDie == false && bShowDie == false)
            {
                bSpriteDie = true;
                bHeroDie = true;
                bShowDie = true;
                SHeroTrail.enabled = true;
            }

            if (bHeroDie == true)
            {
                // The hero flies straight along its local up at 3 units per second. No bounce
                // handling is done here.
                HeroGams.transform.Translate(Vector3.up * fHeroSpeed * Time.deltaTime);
            }
            // This is the same ±325 local x and ±10 local y box as in stage 3, checked on every
            // frame after setup, so NextHeroGams is re-activated on each frame once the hero is
            // outside.
            if (HeroGams.transform.localPosition.x >= 325 || HeroGams.transform.localPosition.x <= -325 ||
            HeroGams.transform.localPosition.y >= 10 || HeroGams.transform.localPosition.y <= -10)
            {
                NextHeroGams.SetActive(true);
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
        #region 본게임_행성
        // There is no counter on the first hero to lower here. The hit only adds to the scene
        // score.
        if (Col.tag == "Planet")
        {
            SHeroSprite.enabled = false;
            SHeroBCol.enabled = false;
            bHeroDie = false;
            HSingletonScene<HStageMng>.I.nPlanetPoint += 1;
        }
        #endregion

        #region 본게임_벽
        // All six tags end the hero. As with the first hero, bGameStop waits for setup to have
        // run.
        if (Col.tag == "UpWall" || Col.tag == "DownWall" || Col.tag == "LeftWall" ||
            Col.tag == "RightWall" || Col.tag == "SpecialWall_Left" || Col.tag == "SpecialWall_Right")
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
        #endregion
    }
}

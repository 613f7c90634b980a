/*
 * Runs the second stage-3 twin, with the same activation and tap gates as Twins_1 but without a
 * graphic swap. It also handles the move to stage 4. Once EndRocket's local y reaches 800,
 * bStageUp is raised, and the same frame writes stage 4 to the game manager and sets
 * bStageUpAccess on the scene's stage manager. bRocketStageUpAccess makes that transition happen
 * only once, even though the rocket stays above the threshold.
 */
using UnityEngine;
using MHomiLibrary;

public class SStage_3_HeroSpin_3_Twins_2 : MonoBehaviour
{
    public GameObject Stage3_InstantiateGams;
    public HStage3 Stage3_InstantiageSc;
    public HStageMng StageMngSc;

    public SStage_3_HeroSpin_1 SHero_1Sc;
    public SStage_3_HeroSpin_2 SHero_2Sc;
    public GameObject PauseBtnGams;
    public SPauseBtn PauseBtnSc;

    public GameObject HeroRoundGams;
    public GameObject HeroGams;
    public GameObject StageEndRocket;
    public GameObject EndRocket;
    public GameObject HeroWallDieEffectGams;

    public UISprite SHeroSprite;

    public BoxCollider SHeroBCol;

    public TrailRenderer SHeroTrail;

    public TweenAlpha SHero3Tween;

    public bool bHeroDie = false;
    public bool bShowDie = false;
    public bool bGameStop = false;
    public bool bSpriteDie = false;
    public bool bPauseBtnDie = false;
    public bool bPauseBtn2Die = false;
    public bool bHeroWallDie = false;
    public bool bColTrue = false;
    public bool bInstantiateDie = false;
    public bool bRocketStageUpAccess = false;
    public bool bStageUp = false;

    public float fHeroSpeed = 3f;

    void Start()
    {
        // The object is found by its name, and the components are read from it. GetComponent
        // returns null when a component is missing, so the stage manager must sit on this same
        // object for the stage-up step to work.
        Stage3_InstantiateGams = GameObject.Find("HGameMng");

        Stage3_InstantiageSc = Stage3_InstantiateGams.transform.GetComponent<HStage3>();
        StageMngSc = Stage3_InstantiateGams.transform.GetComponent<HStageMng>();

        PauseBtnGams = GameObject.Find("SPauseBtn");
        PauseBtnSc = PauseBtnGams.transform.GetComponent<SPauseBtn>();

        SHeroTrail.enabled = false;
        SHeroSprite.enabled = false;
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
            // The twin pivot turns at -90 degrees per second, matching Twins_1.
            HeroRoundGams.transform.Rotate(new Vector3(0, 0, -360) * 0.25f * Time.deltaTime);
        }
    }

    public void HeroMng()
    {
        if (SHero_2Sc.bNextHeroDie == true)
        {
            if (bShowDie == false)
            {
                SHeroBCol.enabled = true;
                SHero3Tween.enabled = true;
                SHeroSprite.enabled = true;
            }

            #region 본게임_터치
            if (PauseBtnSc.bPauseBtnNotDie == false)
            {
                // The gates match Twins_1, so a single accepted tap launches both twins on the
                // same frame.
                if (Input.GetMouseButtonDown(0) && SHero_2Sc.bGameStop == false && bPauseBtn2Die == false && SHero_2Sc.bRetryError == true)
                {
                    if (Input.mousePosition.x > Screen.width - 100)
                        if (Input.mousePosition.y > Screen.height - 200)
                        {
                            bPauseBtnDie = true;
                            return;
                        }

                    // bShowDie limits this to one launch and stops the pivot spin. bSpriteDie is
                    // set, but the sprite is shown here through bShowDie.
                    if (bShowDie == false)
                    {
                        bSpriteDie = true;
                        bHeroDie = true;
                        bShowDie = true;
                        SHeroTrail.enabled = true;
                    }
                }

                if (bHeroDie == true)
                {
                    HeroGams.transform.Translate(Vector3.up * fHeroSpeed * Time.deltaTime);
                }

                if (bColTrue == true)
                {
                    // This shows the same rocket as Twins_1 does, once the shared counter has
                    // latched bColTrue, again one frame late.
                    StageEndRocket.SetActive(true);
                }

                if (bHeroWallDie == true)
                {
                    HeroWallDieEffectGams.SetActive(true);
                }

                // The check fires when the rocket's local y is 800 or more. Once
                // bRocketStageUpAccess is true, this never fires again.
                if (EndRocket.transform.localPosition.y >= 800 && bRocketStageUpAccess == false)
                {
                    bStageUp = true;
                    
                }

                if (SHero_1Sc.nStage_3_MonsterPoint == 0)
                {
                    bColTrue = true;
                }

                // The flag is set and consumed in the same HeroMng call, because the threshold
                // check comes first. nStageNum goes to the HGameMng singleton, while
                // bStageUpAccess goes to the component found in Start.
                if(bStageUp.Equals(true))
                {
                    HSingleton<HGameMng>.I.nStageNum = 4;
                    bStageUp = false;
                    bRocketStageUpAccess = true;
                   
                    StageMngSc.bStageUpAccess = true;
                }
            }
            #endregion
        }
    }

    public void OnTriggerEnter(Collider Col)
    {
        #region 본게임_행성
        if (Col.tag == "Planet")
        {
            SHeroSprite.enabled = false;
            SHeroBCol.enabled = false;
            bHeroDie = false;
            HSingletonScene<HStageMng>.I.nPlanetPoint += 1;
            // This lowers the shared counter on the first hero, the same as every other stage-3
            // hero.
            SHero_1Sc.nStage_3_MonsterPoint -= 1;
        }
        #endregion

        #region 본게임_벽
        // Any of the four wall tags is a loss. The outcome matches Twins_1: the twin is hidden,
        // disarmed, stopped and its wall effect is flagged.
        if (Col.tag == "UpWall" || Col.tag == "DownWall" || Col.tag == "LeftWall" ||
            Col.tag == "RightWall")
        {
            SHeroSprite.enabled = false;
            SHeroBCol.enabled = false;
            PauseBtnSc.bNotDie = true;
            bHeroDie = false;
            bGameStop = true;
            bHeroWallDie = true;
            SHeroBCol.enabled = false;
            bInstantiateDie = true;
        }
        #endregion
    }
}

/*
 * Runs the first of the stage-3 twins, which become active once the second hero raises
 * bNextHeroDie. The twin shows itself and arms its collider while its pivot turns slowly. It
 * accepts a tap only after the second hero has seen a mouse release and has not ended on a wall.
 * Twins_2 checks the same gates, so one tap can launch both twins at once. When the shared planet
 * counter on the first hero reaches 0, bColTrue latches and the stage-end rocket is shown from
 * then on.
 */
using UnityEngine;
using MHomiLibrary;

public class SStage_3_HeroSpin_3_Twins_1 : MonoBehaviour
{
    public SStage_3_HeroSpin_1 SHero_1Sc;
    public SStage_3_HeroSpin_2 SHero_2Sc;
    public GameObject PauseBtnGams;
    public SPauseBtn PauseBtnSc;

    public GameObject HeroRoundGams;
    public GameObject HeroGams;
    public GameObject StageEndRocket;
    public GameObject EndRocket;
    public GameObject HeroWallDieEffectGams;
    public GameObject HeroTwinTypeGams;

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
    public bool bHeroSpin = false;
    public bool bColTrue = false;
    public bool bInstantiateDie = false;

    public float fHeroSpeed = 3f;

    void Start()
    {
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
            // The angle is -360 * 0.25 = -90 degrees per second, a quarter turn per second and
            // half the speed of the single heroes' pivots.
            HeroRoundGams.transform.Rotate(new Vector3(0, 0, -360) * 0.25f * Time.deltaTime);
        }
    }

    public void HeroMng()
    {
        if(SHero_2Sc.bNextHeroDie == true)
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
                // All four conditions must hold on the press frame: the press is new, the second
                // hero has no wall loss, this twin has had no pause-corner block, and the second
                // hero has seen a release.
                if (Input.GetMouseButtonDown(0) && SHero_2Sc.bGameStop == false && bPauseBtn2Die == false && SHero_2Sc.bRetryError == true)
                {
                    if (Input.mousePosition.x > Screen.width - 100)
                        if (Input.mousePosition.y > Screen.height - 200)
                        {
                            bPauseBtnDie = true;
                            return;
                        }

                    // This hides the twin graphic that the second hero switched on when it was
                    // launched.
                    HeroTwinTypeGams.SetActive(false);
                    bHeroSpin = true;
                    if (bShowDie == false)
                    {
                        bSpriteDie = true;
                        bHeroDie = true;
                        bShowDie = true;
                        SHeroTrail.enabled = true;
                    }
                }

                // The twin moves along its own local up at 3 units per second until a planet or
                // wall hit clears bHeroDie.
                if (bHeroDie == true)
                {
                    HeroGams.transform.Translate(Vector3.up  * fHeroSpeed * Time.deltaTime);
                }

                // bColTrue is set further down in this method. On the frame the counter reaches 0,
                // the rocket is therefore activated one frame later.
                if(bColTrue == true)
                {
                    StageEndRocket.SetActive(true);
                }

                if (bHeroWallDie == true)
                {
                    HeroWallDieEffectGams.SetActive(true);
                }

                // Only an exact 0 latches bColTrue. Each further planet hit keeps lowering the
                // counter, but bColTrue never goes back to false.
                if (SHero_1Sc.nStage_3_MonsterPoint == 0)
                {
                    bColTrue = true;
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
            // Twin planet hits lower the same counter on the first hero that this script checks
            // above.
            SHero_1Sc.nStage_3_MonsterPoint -= 1;
        }
        #endregion

        #region 본게임_벽
        // A wall hit ends this twin and tells the pause button through bNotDie. No setup check is
        // needed here.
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

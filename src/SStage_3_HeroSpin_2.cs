/*
 * Runs the second stage-3 hero, which stays idle until the first hero's bNextHeroDie turns true.
 * From then on it shows itself and arms its collider, and its body spins on top of the pivot until
 * the player taps. A tap outside the pause corner swaps the normal graphic for the twin graphic
 * and launches the hero along its local up axis. Releasing the mouse sets bRetryError, and both
 * twin scripts need it before they accept a tap. When the hero leaves the local bounds, the twin
 * object is switched on and bNextHeroDie is raised for the twins.
 */
using UnityEngine;
using MHomiLibrary;

public class SStage_3_HeroSpin_2 : MonoBehaviour
{
    /// <summary>
    /// The first hero supplies the start gate (bNextHeroDie), the loss flag that blocks taps
    /// (bGameStop) and the shared planet counter.
    /// </summary>
    public SStage_3_HeroSpin_1 SHero_1Sc;
    public GameObject PauseBtnGams;
    public SPauseBtn PauseBtnSc;

    public GameObject HeroRoundGams;
    public GameObject HeroGams;
    public GameObject Stage_3_Hero_3_Twin_1Gams;
    public GameObject HeroWallDieEffectGams;
    public GameObject HeroNormalTypeGams;
    public GameObject HeroTwinTypeGams;

    public UISprite SHeroSprite;

    public BoxCollider SHeroBCol;

    public TrailRenderer SHeroTrail;

    public TweenAlpha SHero2Tween;

    public bool bHeroDie = false;
    public bool bShowDie = false;
    public bool bGameStop = false;
    public bool bSpriteDie = false;
    public bool bPauseBtnDie = false;
    public bool bPauseBtn2Die = false;
    public bool bHeroWallDie = false;
    public bool bNextHeroDie = false;
    public bool bHeroSpin = false;
    public bool bRetryError = false;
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
        if(bShowDie == false)
        {
           HeroRoundGams.transform.Rotate(new Vector3(0, 0, -360) * 0.5f * Time.deltaTime);
        }
        if (SHero_1Sc.bNextHeroDie == true && bHeroSpin == false)
        {
            // The body spins at 0.3 * 360 = 108 degrees per second, against the pivot's 180. It
            // starts when the first hero hands over and stops for good once bHeroSpin is set by a
            // tap.
            HeroGams.transform.Rotate(new Vector3(0, 0, -360) * 0.3f * Time.deltaTime);
        }
    }

    public void HeroMng()
    {
        if(SHero_1Sc.bNextHeroDie == true)
        {
            if (bShowDie == false)
            {
                // The collider is armed only until the hero has been shot, so a hit that turns it
                // off keeps it off.
                SHeroBCol.enabled = true;
                SHero2Tween.enabled = true;
                SHeroSprite.enabled = true;
            }

            #region 본게임_터치랑 삭제차이
            // While bPauseBtnNotDie is true, this block is skipped whole. Input, movement, the
            // bounds check and the wall effect all freeze, not only the taps.
            if (PauseBtnSc.bPauseBtnNotDie == false)
            {
                // A tap is refused once the first hero has ended on a wall. This script never sets
                // bPauseBtn2Die, so it stays false here.
                if (Input.GetMouseButtonDown(0) && SHero_1Sc.bGameStop == false && bPauseBtn2Die == false)
                {
                    if (Input.mousePosition.x > Screen.width - 100)
                        if (Input.mousePosition.y > Screen.height - 200)
                        {
                            bPauseBtnDie = true;
                            return;
                        }

                    // The type swap and bHeroSpin run after the pause-corner check, so a pause
                    // tap leaves this hero's graphic and own spin as they were.
                    HeroNormalTypeGams.SetActive(false);
                    HeroTwinTypeGams.SetActive(true);
                    bHeroSpin = true;
                    if (bShowDie == false)
                    {
                        bSpriteDie = true;
                        bHeroDie = true;
                        bShowDie = true;
                        SHeroTrail.enabled = true;
                    }
                }

                // Any release while the tap gates are open sets this for good. The twins will not
                // launch until it is set, so a twin launch needs a full press and release to have
                // happened here first.
                if(Input.GetMouseButtonUp(0) && SHero_1Sc.bGameStop == false && bPauseBtn2Die == false)
                {
                    bRetryError = true;
                }

                if (bHeroDie == true)
                {
                    // Motion stops when a planet or wall hit clears bHeroDie, and also while
                    // paused, because this line sits inside the pause gate.
                    HeroGams.transform.Translate(Vector3.up * fHeroSpeed * Time.deltaTime);
                }
                // The box is the same ±325 local x and ±10 local y as for the first hero. Once the
                // hero is outside it, the twin object is activated and the flag is raised again on
                // every frame.
                if (HeroGams.transform.localPosition.x >= 325 || HeroGams.transform.localPosition.x <= -325 ||
                HeroGams.transform.localPosition.y >= 10 || HeroGams.transform.localPosition.y <= -10)
                {
                    Stage_3_Hero_3_Twin_1Gams.SetActive(true);
                    bNextHeroDie = true;
                }

                if (bHeroWallDie == true)
                {
                    HeroWallDieEffectGams.SetActive(true);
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
            // The counter lives on the first hero, so every stage-3 hero counts down one shared
            // total.
            SHero_1Sc.nStage_3_MonsterPoint -= 1;
        }
        #endregion

        #region 본게임_벽
        if (Col.tag == "UpWall" || Col.tag == "DownWall" || Col.tag == "LeftWall" ||
            Col.tag == "RightWall")
        {
            SHeroSprite.enabled = false;
            SHeroBCol.enabled = false;
            // Unlike the first hero, this sets bGameStop with no setup check. Both twin scripts
            // read it and refuse taps afterwards.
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

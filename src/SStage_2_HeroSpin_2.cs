/*
 * Runs the second hero of stage 2, which waits until SHero_1Sc reports bNextHeroDie, then shows
 * itself and launches on a tap. A tap only counts when the first hero has not stopped the game and
 * bPauseBtn2Die is false. All input and movement wait while PauseBtnSc.bPauseBtnNotDie is true.
 * Leaving bounds sets bNextHeroDie for SStage_2_HeroSpin_3.
 */
using UnityEngine;
using MHomiLibrary;

public class SStage_2_HeroSpin_2 : MonoBehaviour
{
    public SStage_2_HeroSpin_1 SHero_1Sc;
    public GameObject PauseBtnGams;
    public SPauseBtn PauseBtnSc;
    public GameObject HeroRoundGams;
    public GameObject HeroGams;
    public GameObject HeroWallDieEffectGams;

    public UISprite SHeroSprite;
    public BoxCollider SHeroBCol;
    public TrailRenderer SHeroTrail;
    public TweenAlpha SHero2Tween;

    public float fHeroSpeed = 3;

    public bool bHeroDie = false;
    public bool bShowDie = false;
    public bool bGameStop = false;
    public bool bSpriteDie = false;
    public bool bPauseBtnDie = false;
    public bool bPauseBtn2Die = false;
    public bool bHeroWallDie = false;
    public bool bNextHeroDie = false;

    public bool bInstantiateDie = false;

    // Use this for initialization
    void Start()
    {
        // Needs an object named SPauseBtn, since Find returns null without it and GetComponent
        // throws.
        PauseBtnGams = GameObject.Find("SPauseBtn");
        PauseBtnSc = PauseBtnGams.transform.GetComponent<SPauseBtn>();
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
            HeroRoundGams.transform.Rotate(new Vector3(0, 0, -360) * 0.5f * Time.deltaTime, Space.Self);
        }
    }

    public void HeroMng()
    {
        if (SHero_1Sc.bNextHeroDie == true)
        {
            // Until launch, the collider, fade tween and sprite are re-enabled each frame, so the
            // hero appears as soon as the first one has gone.
            if (bShowDie == false)
            {
                SHeroBCol.enabled = true;
                SHero2Tween.enabled = true;
                SHeroSprite.enabled = true;
            }

            if (PauseBtnSc.bPauseBtnNotDie == false)
            {
                // The game-stop and flag tests come before the corner test here, so a corner tap
                // after the first hero's wall hit does not set bPauseBtnDie.
                if (Input.GetMouseButtonDown(0) && SHero_1Sc.bGameStop == false && bPauseBtn2Die == false)
                {
                    if (Input.mousePosition.x > Screen.width - 100)
                    {
                        if (Input.mousePosition.y > Screen.height - 200)
                        {
                            bPauseBtnDie = true;
                            return;
                        }
                    }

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
                    // Moves 3 units a second along the hero's own up axis.
                    HeroGams.transform.Translate(Vector3.up * fHeroSpeed * Time.deltaTime);
                }

                // Out of bounds is a local x of 325 or more in either direction, or a local y of
                // 10 or more in either direction; for example, x = 330 counts.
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
    }

    public void OnTriggerEnter(Collider Col)
    {
        // A planet hit hides and disarms the hero, stops its movement and adds one to
        // nPlanetPoint.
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
            PauseBtnSc.bNotDie = true;
            bHeroDie = false;
            // A wall hit here sets bGameStop at once, with no setup flag gating it.
            bGameStop = true;
            bHeroWallDie = true;
            SHeroBCol.enabled = false;
            bInstantiateDie = true;
        }
    }
}

/*
 * Runs the third hero of stage 2, which waits for SHero_2Sc's bNextHeroDie, then spins in place
 * until a tap launches it. A planet hit sets bColTrue, which shows the end rocket. Once EndRocket
 * reaches local y 800, it sets nStageNum to 3 on HGameMng and raises bStageUpAccess, so
 * HGameMng.Update calls ChangeScene with HStage3. Taps are ignored after the second hero's wall
 * hit, and all input past the corner check waits on PauseBtnSc.bPauseBtnNotDie.
 */
using UnityEngine;
using MHomiLibrary;

public class SStage_2_HeroSpin_3 : MonoBehaviour
{
    public SStage_2_HeroSpin_2 SHero_2Sc;
    public GameObject Stage2_InstantiateGams;
    public HStage2 Stage2_InstantiateSc;
    public HStageMng StageMngSc;

    public GameObject PauseBtnGams;
    public SPauseBtn PauseBtnSc;
    public GameObject HeroRoundGams;
    public GameObject HeroGams;
    public GameObject StageEndRocket;
    public GameObject EndRocket;
    public GameObject HeroWallDieEffectGams;
    public GameObject HeroNormalTypeGams;

    public UISprite SHeroSprite;
    public BoxCollider SHeroBCol;
    public TrailRenderer SHeroTrail;
    public TweenAlpha SHero3Tween;

    public float fHeroSpeed = 3;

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
    public bool bRocketStageUpAccess = false;
    public bool bStageUp = false;

    // Use this for initialization
    void Start()
    {
        // Requires objects named HGameMng and SPauseBtn, since a null Find result makes the
        // GetComponent calls throw.
        Stage2_InstantiateGams = GameObject.Find("HGameMng");
        Stage2_InstantiateSc = Stage2_InstantiateGams.transform.GetComponent<HStage2>();
        StageMngSc = Stage2_InstantiateGams.transform.GetComponent<HStageMng>();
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

        if (SHero_2Sc.bNextHeroDie == true)
        {
            if (bHeroSpin == false)
            {
                // The hero's own spin is -360 × 0.3, or 108 degrees a second clockwise, and it
                // stops for good once a tap sets bHeroSpin.
                HeroGams.transform.Rotate(new Vector3(0, 0, -360) * 0.3f * Time.deltaTime, Space.Self);
            }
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


            // This corner check sits outside the pause gate, so a corner tap is caught and returns
            // from HeroMng even while bPauseBtnNotDie is true.
            if (Input.GetMouseButtonDown(0))
            {
                if (Input.mousePosition.x > Screen.width - 100)
                {
                    if (Input.mousePosition.y > Screen.height - 200)
                    {
                        bPauseBtnDie = true;
                        return;
                    }
                }
            }

            if (PauseBtnSc.bPauseBtnNotDie == false)
            {
                if (Input.GetMouseButtonDown(0) && SHero_2Sc.bGameStop == false && bPauseBtn2Die == false)
                {
                    // bHeroSpin is set before the bShowDie test, so any accepted tap freezes the
                    // hero's spin and hides HeroNormalTypeGams, even after launch.
                    HeroNormalTypeGams.SetActive(false);
                    bHeroSpin = true;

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

                // Only a Planet contact in OnTriggerEnter sets bColTrue, and nothing here clears
                // it, so the rocket stays shown.
                if (bColTrue == true)
                {
                    StageEndRocket.SetActive(true);
                }

                if (bHeroWallDie == true)
                {
                    HeroWallDieEffectGams.SetActive(true);
                }

                if (EndRocket.transform.localPosition.y >= 800)
                {
                    // bRocketStageUpAccess latches on the first pass, so the stage-up block below
                    // runs once while the rocket stays above 800.
                    if (bRocketStageUpAccess == false)
                    {
                        bStageUp = true;
                    }
                }

                if (bStageUp.Equals(true))
                {
                    HGameMng.I.nStageNum = 3;
                    bStageUp = false;
                    bRocketStageUpAccess = true;
                    // Setting nStageNum to 3 before raising the flag keeps the pair consistent for
                    // HGameMng.Update, which checks the number and then the flag.
                    StageMngSc.bStageUpAccess = true;
                }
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
            bColTrue = true;
            HSingletonScene<HStageMng>.I.nPlanetPoint++;
        }

        if (Col.tag == "UpWall" || Col.tag == "DownWall" || Col.tag == "LeftWall" || Col.tag == "RightWall")
        {
            SHeroSprite.enabled = false;
            SHeroBCol.enabled = false;
            PauseBtnSc.bNotDie = true;
            bHeroDie = false;
            // A wall hit stops the game straight away, and PauseBtnSc.bNotDie is raised with it.
            bGameStop = true;
            bHeroWallDie = true;
            SHeroBCol.enabled = false;
            bInstantiateDie = true;
        }
    }
}

/*
 * Runs the second hero of stage 1, which stays idle until SHero_1Sc reports bNextHeroDie and then
 * shows itself and launches on a tap like the first. It ignores taps once the first hero's
 * bGameStop is set or its own pause-corner tap was seen. When nPlanetPoint reaches exactly 2, the
 * end rocket is shown. Once EndRocket climbs to local y 800, it sets nStageNum to 2 on HGameMng
 * and raises bStageUpAccess, which HGameMng.Update turns into a ChangeScene to HStage2.
 */
using UnityEngine;
using MHomiLibrary;

public class SStage_1_HeroSpin_2 : MonoBehaviour {

    public GameObject Stage1_InstantiateGams;
    public HStage1 Stage1_InstantiateSc;
    public GameObject PauseGams;
    public SPauseBtn PauseBtnSc;
    public HStageMng StageMngSc;
    public SStage_1_HeroSpin_1 SHero_1Sc;

    public GameObject HeroRoundGams;
    public GameObject HeroGams;
    public GameObject StageEndRocket;
    public GameObject EndRocket;
    public GameObject HeroWallDieEffectGams;
    public GameObject HeroNormalTypeGams;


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
    public bool bRocketStageUpAccess = false;
    public bool bStageUp = false;

    // Use this for initialization
    void Start()
    {
        // Depends on objects named HGameMng and SPauseBtn being in the scene, since Find returns
        // null otherwise and the next lines throw.
        Stage1_InstantiateGams = GameObject.Find("HGameMng");
        Stage1_InstantiateSc = Stage1_InstantiateGams.transform.GetComponent<HStage1>();
        StageMngSc = Stage1_InstantiateGams.transform.GetComponent<HStageMng>();
        PauseGams = GameObject.Find("SPauseBtn");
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
            HeroRoundGams.transform.Rotate(new Vector3(0, 0, -360) * 0.5f * Time.deltaTime, Space.Self);
        }
    }

    public void HeroMng()
    {
        // Everything below, including tap handling and the rocket checks, runs only after the
        // first hero has left its bounds.
        if (SHero_1Sc.bNextHeroDie == true)
        {
            if (bShowDie == false)
            {
                SHeroBCol.enabled = true;
                SHero2Tween.enabled = true;
                SHeroSprite.enabled = true;
            }

            if (Input.GetMouseButtonDown(0))
            {
                if (Input.mousePosition.x > Screen.width - 100)
                {
                    if (Input.mousePosition.y > Screen.height - 200)
                    {
                        // bPauseBtn2Die also feeds the launch test below, so after a tap in the
                        // pause corner, taps no longer launch this hero.
                        bPauseBtnDie = true;
                        bPauseBtn2Die = true;
                        return;
                    }
                }

                if (Input.GetMouseButtonDown(0) && SHero_1Sc.bGameStop == false && bPauseBtn2Die == false)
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

            if (HeroGams.transform.localPosition.x >= 325 || HeroGams.transform.localPosition.x <= -325 || HeroGams.transform.localPosition.y >= 10 || HeroGams.transform.localPosition.y <= -10)
            {
                // Leaving the box also hides HeroNormalTypeGams, unlike the first hero.
                HeroNormalTypeGams.SetActive(false);
                bNextHeroDie = true;
            }

            if (HSingletonScene<HStageMng>.I.nPlanetPoint == 2)
            {
                // The test is for exactly 2: one planet hit by each hero gives 2. A third hit
                // leaves the rocket active, since nothing here hides it.
                StageEndRocket.SetActive(true);
            }

            if (bHeroWallDie == true)
            {
                HeroWallDieEffectGams.SetActive(true);
            }

            if (EndRocket.transform.localPosition.y >= 800)
            {
                // bRocketStageUpAccess latches after the first pass, so the stage-up block fires
                // once even though the rocket stays above 800.
                if (bRocketStageUpAccess == false)
                {
                    bStageUp = true;
                }
            }

            if (bStageUp.Equals(true))
            {
                HGameMng.I.nStageNum = 2;
                bStageUp = false;
                bRocketStageUpAccess = true;
                // Setting nStageNum before raising the flag keeps the pair consistent for
                // HGameMng.Update, which checks the number and then the flag.
                StageMngSc.bStageUpAccess = true;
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
            PauseBtnSc.bNotDie = true;
            bHeroDie = false;
            // Unlike the first hero, a wall hit here stops the game without waiting for any setup
            // flag.
            bGameStop = true;
            bHeroWallDie = true;
            SHeroBCol.enabled = false;
            bInstantiateDie = true;
        }
    }
}

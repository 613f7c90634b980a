/*
 * Runs the first hero of stage 2 the way the first hero of stage 1 is run. The ring spins, and
 * once its world y reaches 0 the UI and the collider come on, and a tap outside the pause corner
 * launches the hero. Tapping, movement, the bounds test and the wall effect all wait while
 * PauseBtnSc.bPauseBtnNotDie is true, but the ring keeps spinning. bNextHeroDie and bGameStop are
 * read by SStage_2_HeroSpin_2.
 */
using UnityEngine;
using MHomiLibrary;

public class SStage_2_HeroSpin_1 : MonoBehaviour
{
    public GameObject HeroRoundGams;
    public GameObject HeroGams;
    public GameObject StageGams;
    public GameObject PauseGams;
    public GameObject PointGams;
    public GameObject HeroWallDieEffectGams;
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
    void Start()
    {

        // Requires objects named SPauseBtn and Point, since a null Find result makes the
        // GetComponent call throw. The objects found replace any inspector values.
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
            // Turns 180 degrees per second clockwise about z (-360 × 0.5), which at 60 frames a
            // second is 3 degrees a frame.
            HeroRoundGams.transform.Rotate(new Vector3(0, 0, -360) * 0.5f * Time.deltaTime, Space.Self);
        }
    }

    public void HeroMng()
    {
        if (HeroRoundGams.transform.position.y <= 0)
        {
            // One-time setup. The bDieAccess set here is the condition for a wall hit to set
            // bGameStop.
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
                SHeroSprite.enabled = true;
            }

            // While this is true the hero neither reacts to taps nor moves, so a launched hero
            // holds its place until it turns false.
            if (PauseBtnSc.bPauseBtnNotDie == false)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (Input.mousePosition.x > Screen.width - 100)
                    {
                        // Tests the top-right corner in pixels, with the origin at the
                        // bottom-left: on a 720×1280 screen, x above 620 and y above 1080.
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
                    // Translate uses the hero's own axes, so it travels 3 units a second in
                    // whatever direction it faces.
                    HeroGams.transform.Translate(Vector3.up * fHeroSpeed * Time.deltaTime);
                }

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
        // A planet hit hides and disarms the hero and adds one to nPlanetPoint, without stopping
        // the game.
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

/*
 * Drives the first hero of stage 3. A pivot spins until a tap outside the top-right pause corner
 * launches the hero along its local up axis, and the pivot then stops. The frame on which the
 * pivot's world y first drops to 0 or below switches on the stage, the pause button, the point
 * display and the hero's collider. When the hero leaves a small local box it raises bNextHeroDie,
 * which the second stage-3 hero waits on. A planet hit scores and lowers the planet counter that
 * the later heroes share, and a wall hit flags a loss.
 */
using UnityEngine;
using MHomiLibrary;

public class SStage_3_HeroSpin_1 : MonoBehaviour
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

    public float fHeroSpeed = 3f;

    /// <summary>
    /// Planets still to be hit in stage 3. Every stage-3 hero script decrements this one field, and
    /// both twin scripts show the stage-end rocket once it is exactly 0. Starting from 4, four
    /// planet hits by any mix of heroes bring it to 0.
    /// </summary>
    public int nStage_3_MonsterPoint = 4;

    void Start()
    {
        PauseGams = GameObject.Find("SPauseBtn");
        PointGams = GameObject.Find("Point");
        PauseBtnSc = PauseGams.transform.GetComponent<SPauseBtn>();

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
            // The angle is -360 * 0.5 = -180 degrees per second around z, which is half a turn per
            // second whatever the frame rate.
            HeroRoundGams.transform.Rotate(new Vector3(0, 0, -360) * 0.5f * Time.deltaTime);
        }
    }

    public void HeroMng()
    {
        // Nothing below runs, input included, until the pivot's world y is at or below 0.
        if (HeroRoundGams.transform.position.y <= 0f)
        {
            // bStartSetting makes this setup run on one frame only.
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

            if (Input.GetMouseButtonDown(0) && bPauseBtnDie == false)
            {
                // A tap within 100 px of the right edge and 200 px of the top edge counts as a
                // pause press. This script never clears bPauseBtnDie, so after such a tap it
                // accepts no launch.
                if (Input.mousePosition.x > Screen.width - 100)
                    if (Input.mousePosition.y > Screen.height - 200)
                    {
                        bPauseBtnDie = true;
                        return;
                    }

                // bShowDie allows only one launch. It also halts the pivot spin, and bSpriteDie
                // stops the sprite from being re-enabled on each frame.
                if (bPauseBtnDie == false && bShowDie == false)
                {
                    bSpriteDie = true;
                    bHeroDie = true;
                    bShowDie = true;
                    SHeroTrail.enabled = true;
                }
            }

            if (bHeroDie == true)
            {
                // Translate works in local space by default, so the hero keeps the heading the
                // pivot had at launch and moves 3 units per second.
                HeroGams.transform.Translate(Vector3.up * fHeroSpeed * Time.deltaTime);
            }

            // Local x beyond ±325 or local y beyond ±10 counts as having left. The flag is never
            // cleared.
            if (HeroGams.transform.localPosition.x >= 325 || HeroGams.transform.localPosition.x <= -325 ||
           HeroGams.transform.localPosition.y >= 10 || HeroGams.transform.localPosition.y <= -10)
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
        // A planet hit hides the sprite, disarms the collider and stops the movement. nPlanetPoint
        // is the scene-wide score.
        if (Col.tag == "Planet")
        {
            SHeroSprite.enabled = false;
            SHeroBCol.enabled = false;
            bHeroDie = false;
            HSingletonScene<HStageMng>.I.nPlanetPoint += 1;
            nStage_3_MonsterPoint -= 1;
        }

        if (Col.tag == "UpWall" || Col.tag == "DownWall" || Col.tag == "LeftWall" ||
            Col.tag == "RightWall")
        {
            SHeroSprite.enabled = false;
            SHeroBCol.enabled = false;
            bHeroDie = false;
            bHeroWallDie = true;
            PauseBtnSc.bNotDie = true;
            SHeroBCol.enabled = false;
            bInstantiateDie = true;
            // bGameStop is set only after setup has run. The second hero reads it and accepts no
            // tap once it is set.
            if (bDieAccess == true)
            {
                bGameStop = true;
            }
        }
    }
}

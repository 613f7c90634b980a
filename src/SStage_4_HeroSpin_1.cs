/*
 * Drives stage 4's first hero, which bounces off walls instead of ending on the first hit. It uses
 * the same pivot and once-only setup as stage 3, but the bounce-type graphic stays shown until
 * launch. A launch tap detaches the hero from the pivot and raises bNextHeroDie at once, which
 * shows the next rocket and lets SStage_4_HeroSpin_2 launch. Each collision reflects the heading
 * about the contact normal and lowers nHeroRoundNum. HeroDie, called after HeroMng on each frame,
 * arms bHeroRoundAccess once the count reaches 0, and the collision after that ends the hero as a
 * wall loss.
 */
using UnityEngine;
using MHomiLibrary;

public class SStage_4_HeroSpin_1 : MonoBehaviour
{
    public SStage_4_HeroSpin_2 Hero_2Sc;

    public GameObject HeroRoundGams;
    public GameObject HeroGams;
    public GameObject StageGams;
    public GameObject PauseGams;
    public GameObject PointGams;
    public GameObject NextRocketGams;
    public GameObject HeroWallDieEffectGams;
    public GameObject HeroBounceTypeGams;
    public GameObject HeroNormalTypeGams;
    public Transform NewHeroParent;

    public SPauseBtn PauseBtnSc;

    public UISprite SHeroSprite;

    public BoxCollider SHerobCol;

    public TrailRenderer SHeroTrail;

    public bool bHeroDie = false;
    public bool bNextHeroDie = false;
    public bool bShowDie = false;
    public bool bGameStop = false;
    public bool bSpriteDie = false;
    public bool bDieAccess = false;
    public bool bPauseBtn_1_Die = false;
    public bool bPauseBtn_2_Die = false;
    public bool bHeroWallDie = false;
    public bool bStartSetting = false;
    public bool bHeroRoundAccess = false;
    public bool bPointDie = false;
    public bool bPauseAccessDie = false;
    public bool bBounceTypeSpriteDie = false;

    public bool bNextHeroAccess = false;
    public bool bShootAccess = false;

    public bool bInstantiateDie = false;
    public bool bNotBounceBugDie = false;

    public float fHeroSpeed = 3f;

    /// <summary>
    /// The number of bounces allowed. From 3, collisions lower it to 2, 1 and then 0, each of them
    /// reflecting. HeroDie then arms the loss, so the fourth collision ends the hero.
    /// </summary>
    public int nHeroRoundNum = 3;

    /// <summary>
    /// StartVec3 is the position of the last contact or of the launch, and it is the origin of the
    /// next incoming vector. MoveDirVec3 stays at local up.
    /// </summary>
    Vector3 StartVec3;
    Vector3 MoveDirVec3;

    float fAngle;

    void Start()
    {
        PauseGams = GameObject.Find("SPauseBtn");
        PointGams = GameObject.Find("Point");
        PauseBtnSc = PauseGams.transform.GetComponent<SPauseBtn>();

        MoveDirVec3 = Vector3.up;

        SHeroTrail.enabled = false;
        SHeroSprite.enabled = false;
    }
    void Update()
    {
        HeroRoundSpin();

        HeroMng();

        HeroDie();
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
            if (bBounceTypeSpriteDie == false)
            {
                HeroBounceTypeGams.SetActive(true);
            }
            if (bStartSetting == false)
            {
                StageGams.SetActive(true);
                PauseGams.SetActive(true);
                PointGams.SetActive(true);
                bDieAccess = true;
                SHerobCol.enabled = true;
                bStartSetting = true;
            }

            if (bSpriteDie == false)
            {
                SHeroSprite.enabled = true;
            }

            // A pause-corner tap sets Time.timeScale to 0, so deltaTime is 0 and every spin and
            // Translate halts. It also sets bShootAccess, which blocks the launch below, and
            // clears bNextHeroDie so the second hero's launch condition fails. This script never
            // restores the time scale.
            if (Input.GetMouseButtonDown(0))
            {
                if (Input.mousePosition.x > Screen.width - 100)
                    if (Input.mousePosition.y > Screen.height - 200)
                    {
                        bShootAccess = true;
                        bNextHeroDie = false;
                        Time.timeScale = 0f;
                        bPauseAccessDie = true;
                        bPauseBtn_1_Die = true;
                        return;
                    }
            }

            // The early return above means a pause-corner tap never reaches this check on the same
            // frame.
            if (Input.GetMouseButtonDown(0) && bPauseBtn_1_Die == false)
            {
                if (bShootAccess == false && !(Input.mousePosition.x > Screen.width - 100 && Input.mousePosition.y > Screen.height - 100))
                { 
                    bNextHeroAccess = true;
                    bBounceTypeSpriteDie = true;
                    HeroBounceTypeGams.SetActive(false);
                    // Assigning parent keeps the world pose. The hero stops following the pivot
                    // and moves from where it was.
                    HeroGams.transform.parent = NewHeroParent;
                    // The hand-off is raised at launch, not when the hero leaves a box as in stage
                    // 3.
                    bNextHeroDie = true;

                    if (bPauseBtn_1_Die == false && bShowDie == false)
                    {
                        bSpriteDie = true;
                        bHeroDie = true;
                        bShowDie = true;
                        SHeroTrail.enabled = true;
                        // The first bounce measures the incoming direction from the launch point.
                        StartVec3 = transform.position;
                    }
                }
            }

            if(bHeroDie == true)
            {
                // The hero moves along its local up at 3 units per second. The bounces turn it
                // through ChangeAngle.
                HeroGams.transform.Translate(MoveDirVec3 * fHeroSpeed * Time.deltaTime);
            }

            if (bHeroWallDie == true)
            {
                HeroWallDieEffectGams.SetActive(true);
            }

            // Each time bPointDie is set, it gives exactly one point and is then cleared. This
            // script never sets it itself.
            if (bPointDie == true)
            {
                HSingletonScene<HStageMng>.I.nPoint += 1;
                bPointDie = false;
            }

            if(bNextHeroDie == true)
            {
                // The next rocket is activated on every frame while the hand-off flag stays true.
                NextRocketGams.SetActive(true);
            }
        }
    }

    public void OnCollisionEnter(Collision Col)
    {
        #region 모든_벽
        // The reflection runs only while bounces remain and while bNotBounceBugDie is false.
        if (bHeroRoundAccess == false && bNotBounceBugDie == false)
        {
            // The incoming direction runs from the previous contact point (or launch point) to
            // this contact; reflecting it about the contact normal gives the new heading.
            Vector3 incomeVec3 = Col.contacts[0].point - StartVec3;
            Vector3 normalVec3 = Col.contacts[0].normal;

            // Reflect mirrors the vector about the plane of the normal. For example, incoming
            // (1,1,0) with normal (-1,0,0) gives (-1,1,0).
            Vector3 newVectorVec3 = Vector3.Reflect(incomeVec3, normalVec3);

            // Atan2 gives the heading measured from +x. Subtracting 90 turns it into a z rotation
            // under which local up points that way. For (-1,1,0), that is 135 - 90 = 45 degrees,
            // and for (0,1,0) it is 0.
            fAngle = Mathf.Atan2(newVectorVec3.y, newVectorVec3.x) * Mathf.Rad2Deg - 90f;
            ChangeAngle();
        }
        // This runs after every collision, so each bounce measures its incoming vector from the
        // previous contact.
        StartVec3 = transform.position;

        // Once the bounces are used up, a collision gets the wall-loss handling instead of a
        // reflection, with the setup check on bGameStop as in stage 3.
        if (bHeroRoundAccess == true)
        {
            SHeroSprite.enabled = false;
            SHerobCol.enabled = false;
            bHeroDie = false;
            bHeroWallDie = true;
            PauseBtnSc.bNotDie = true;
            SHerobCol.enabled = false;
            bInstantiateDie = true;

            if (bDieAccess == true)
            {
                bGameStop = true;
            }
        }
        // This runs on every collision, the final one included, so the count can go below 0.
        nHeroRoundNum--;
        #endregion
    }

    // 굴러다니는 공 잡기와 삭제
    public void HeroDie()
    {
        // This is checked on each frame after HeroMng. Using <= keeps the loss armed even after
        // the count goes negative.
        if (nHeroRoundNum <= 0)
        {
            bHeroRoundAccess = true;
        }
    }

    // 벽 바운스 ( 왼쪽 끝 ~ 오른쪽 끝 )
    private void ChangeAngle()
    {
        // Only the z angle is set, and x and y are overwritten with 0. This is the component's own
        // transform, not HeroGams.
        transform.localEulerAngles = Vector3.forward * fAngle;
    }
}

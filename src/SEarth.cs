using MHomiLibrary;
using UnityEngine;


/// <summary>
/// Lowers the earth into place and then reveals the hero manager and the stage UI.
/// </summary>
public class SEarth : MonoBehaviour
{
    public GameObject SHeroMngGams;
    public SStage_1_HeroSpin_1 SHero_1Sc;

    // Use this for initialization
    void Start ()
    {
        SHeroMngGams.SetActive(false);
    }

    // Update is called once per frame
    void Update ()
    {
        // It moves down at 2 units per second while y is at least 10, so the descent stops
        // somewhere in [8,10) and never reaches 0 unless the start position is already below 10.
        if (transform.localPosition.y >= 10)
        {
            transform.Translate(new Vector3(0, -1, 0) * 2 * Time.deltaTime);
        }

        // Once y is at or below 0, these objects are re-activated on every frame.
        if (transform.localPosition.y <= 0)
        {
            SHero_1Sc.StageGams.SetActive(true);
            SHero_1Sc.PauseGams.SetActive(true);
            SHero_1Sc.PointGams.SetActive(true);
            SHeroMngGams.SetActive(true);
        }
    }
}

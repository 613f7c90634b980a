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
        // It moves down at 2 units per second while y is above 0, so it comes to rest at or just
        // below 0.
        if (transform.localPosition.y > 0)
        {
            transform.Translate(Vector3.down * 2 * Time.deltaTime);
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

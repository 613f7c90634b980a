/*
 * While bHeroCol is true, moves two camera objects to a random offset each frame. After fTime
 * seconds it returns them to the origin and clears the flag.
 */
using MHomiLibrary;
using UnityEngine;

public class SCameraShake : MonoBehaviour
{
    public GameObject UIRootCamera;
    public GameObject UIRoot3DCamera;

    public bool bHeroCol = false;

    public float fXCord = 0;
    public float fYCord = 0;
    public float fDeltaTime = 0;
    public float fTime = 0.5f;

    // Use this for initialization
    void Start ()
    {
        fTime = 0.5f;	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (bHeroCol == true)
        {
            fDeltaTime += Time.deltaTime;
            // With int arguments, Random.Range excludes the upper bound, so each offset is a whole
            // number from 0 to 9.
            fXCord = Random.Range(0, 10);
            fYCord = Random.Range(0, 10);

            UIRootCamera.transform.localPosition = new Vector3(fXCord, fYCord, 0);
            UIRoot3DCamera.transform.localPosition = new Vector3(fXCord, fYCord, 0);

            // On the frame the timer reaches 0.5, the random offset set above is replaced by zero
            // at once.
            if (fDeltaTime >= fTime)
            {
                UIRootCamera.transform.localPosition = Vector3.zero;
                UIRoot3DCamera.transform.localPosition = Vector3.zero;
                bHeroCol = false;
                fDeltaTime = 0;
            }
        }
	}
}

using MHomiLibrary;
using UnityEngine;

public class Stage_4_EarthSetting : MonoBehaviour
{
    public GameObject Stage_4_Hero_1Gams;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		// The hero is activated every frame while the earth sits at or below y 0.
		if (transform.localPosition.y <= 0)
        {
            Stage_4_Hero_1Gams.SetActive(true);
        }
	}
}

using UnityEngine;
/// <summary>
/// Holds the two heroes and the twin heroes of stage 3, all read by HStage3.Execute.
/// </summary>
public class SGameObject_Stage_3 : MonoBehaviour 
{
	// Use this for initialization

	public SStage_3_HeroSpin_1 Stage_3_Hero_1Sc;
	public SStage_3_HeroSpin_2 Stage_3_Hero_2Sc;
	public SStage_3_HeroSpin_3_Twins_1 Stage_3_Twin_1Sc;
	public SStage_3_HeroSpin_3_Twins_2 Stage_3_Twin_2Sc;
	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}

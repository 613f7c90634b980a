using UnityEngine;
/// <summary>
/// Holds the three stage 2 hero references for the state and the retry button.
/// </summary>
public class SGameObject_Stage_2 : MonoBehaviour 
{
	// Use this for initialization
	public SStage_2_HeroSpin_1 Stage_2_Hero_1Sc;
	public SStage_2_HeroSpin_2 Stage_2_Hero_2SC;
	public SStage_2_HeroSpin_3 Stage_2_Hero_3Sc;

	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}

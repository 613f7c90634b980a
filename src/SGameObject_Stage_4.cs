using UnityEngine;
/// <summary>
/// Holds the three stage 4 hero references, which HStage4 and SPauseRetryBtn read.
/// </summary>
public class SGameObject_Stage_4 : MonoBehaviour 
{

	public SStage_4_HeroSpin_1 Stage_4_Hero_1Sc;
	public SStage_4_HeroSpin_2 Stage_4_Hero_2Sc;
	public SStage_4_HeroSpin_3 Stage_4_Hero_3Sc;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}

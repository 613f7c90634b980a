using UnityEngine;
/// <summary>
/// Holds the hero references of a stage 1 prefab so HStage1 and SPauseRetryBtn can reach them.
/// </summary>
public class SGameObject_Stage_1 : MonoBehaviour 
{
	public SStage_1_HeroSpin_1 SSHSpinSc_1;
	public SStage_1_HeroSpin_2 SSHSpinSc_2;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}

/*
 * Resume button for the pause panel. Each frame, Update reads nStageNum from HGameMng, casts the
 * current HStageMng scene to the matching HStage class, and caches that stage's spawned object and
 * hero scripts. Retry then hides the panel, restores time scale and clears the pause-related
 * flags. It clears them only on stages whose heroes are already cached, so Retry depends on Update
 * having run for the current stage first.
 */
using UnityEngine;
using MHomiLibrary;
//===================================================
public class SPauseRetryBtn : MonoBehaviour 
{
	//mng
	public SPauseBtn PauseBtnSc;
	public GameObject SPauseSceneGam;
	//================================================
	//Stage_1
	public GameObject Stage_1Gams;
	public SStage_1_HeroSpin_1 Hero1Sc;
	public SStage_1_HeroSpin_2 Hero2Sc;
	//================================================
	
	//================================================
	//Stage_2
	public GameObject Stage_2Gams;
	public SStage_2_HeroSpin_1 HeroStage_2_Hero1Sc;
	public SStage_2_HeroSpin_2 HeroStage_2_Hero2Sc;
	public SStage_2_HeroSpin_3 HeroStage_2_Hero3Sc;
	//================================================

	
	//================================================
	//Stage_3
	public GameObject Stage_3Gams;
	public SStage_3_HeroSpin_1 HeroStage_3_Hero1Sc;
	public SStage_3_HeroSpin_2 HeroStage_3_Hero2Sc;
	public SStage_3_HeroSpin_3_Twins_1 HeroStage_3_Twin_1Sc;
	public SStage_3_HeroSpin_3_Twins_2 HeroStage_3_Twin_2Sc;
	//================================================

	//================================================
	//Stage_4
	public GameObject Stage_4Gams;
	public SStage_4_HeroSpin_1 HeroStage_4_Hero1Sc;
	public SStage_4_HeroSpin_2 HeroStage_4_Hero2Sc;
	public SStage_4_HeroSpin_3 HeroStage_4_Hero3Sc;
	//================================================
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	//================================================
	//PauseRetryBtn
	public void Retry()
	{
		// SPauseBtn shows the panel by placing it at the origin, so shifting it 1000 units left on
		// x hides it again.
		SPauseSceneGam.transform.localPosition = new Vector3(-1000f, 0, 0); //창 사라짐
		// Undoes the zero time scale set by SPauseBtn; without it, every Time.deltaTime-based
		// movement stays frozen.
		Time.timeScale = 1.0f;
		PauseBtnSc.bPauseBtnAccess = true;

		//BtnNotDie = false인 곳 때문에 한번 작동 안함(초기화작업x)
		// CreateGams fills only the stages played so far, so a stage not yet reached is skipped.
		if(Hero1Sc != null)
		{
			// Only Hero1Sc is null-checked, because CreateGams always fills Hero2Sc in the same
			// step.
			Hero1Sc.bPauseBtnDie = false;
			Hero2Sc.bPauseBtn2Die = false;
		}
		// This is reset outside every stage check. Stage 4 hero 3's HeroMng skips all input while
		// the flag is true, so this lets it read taps again.
		PauseBtnSc.bPauseBtnNotDie = false;
		
		//for Stage_2
		if(HeroStage_2_Hero1Sc != null)
		{
			HeroStage_2_Hero1Sc.bPauseBtnDie = false;
			// Each stage block checks only its first hero for null; CreateGams fills the other
			// heroes of that stage at the same time.
			HeroStage_2_Hero3Sc.bHeroSpin = false;
		}
		
		//for Stage_3
		if(HeroStage_3_Hero1Sc != null)
		{
			HeroStage_3_Hero1Sc.bPauseBtnDie = false;
			HeroStage_3_Hero2Sc.bPauseBtn2Die = false;
			HeroStage_3_Hero2Sc.bHeroSpin = false;
		}
		
		//for Stage_4
		if(HeroStage_4_Hero1Sc != null)
		{
			HeroStage_4_Hero1Sc.bPauseBtn_1_Die = false;
			// Stage 4 hero 1 gets a different set of flags from the other stages: one pause flag
			// is cleared, bPauseAccessDie is set and bShootAccess is cleared.
			HeroStage_4_Hero1Sc.bPauseAccessDie = true;
			HeroStage_4_Hero1Sc.bShootAccess = false;
			HeroStage_4_Hero2Sc.bPauseBtnDie = false;
			// Clearing bHeroSpin lets hero 3's HeroRoundSpin turn the hero again once hero 2's
			// bNextHeroDie is set.
			HeroStage_4_Hero3Sc.bHeroSpin = false;
		}
	}
	//================================================
	
	// Update is called once per frame
	void Update () 
	{
		// Runs every frame, so the cached references follow stage changes and restarts without any
		// explicit notification.
		CreateGams();
	}
	
	//================================================
	//PauseRetryBtn
	//현재 스테이지의 게임 오브젝트가 없으면 찾아서 참조
	private void CreateGams()
	{
		// nStageNum decides which HStage class the current scene is cast to. A value outside 1 to
		// 4 leaves all cached references unchanged.
		switch(HSingleton<HGameMng>.I.nStageNum)
		{
		case 1: //HStage1 : HState
			// After an HStage Exit destroys the stage object, Unity's overloaded == makes this
			// field compare equal to null. A restarted stage is therefore looked up afresh instead
			// of reusing the destroyed copy.
			if(Stage_1Gams == null)
			{
				Stage_1Gams = ((HStage1)HSingletonScene<HStageMng>.I.GetCurrentScene()).StageGam;
				Hero1Sc = Stage_1Gams.transform.GetComponent<SGameObject_Stage_1>().SSHSpinSc_1;
				Hero2Sc = Stage_1Gams.transform.GetComponent<SGameObject_Stage_1>().SSHSpinSc_2;
			}
			break;
			
		case 2://HStage2 : HState
			if(Stage_2Gams == null)
			{
				Stage_2Gams = ((HStage2)HSingletonScene<HStageMng>.I.GetCurrentScene()).StageGam;
				HeroStage_2_Hero1Sc = Stage_2Gams.GetComponent<SGameObject_Stage_2>().Stage_2_Hero_1Sc;
				HeroStage_2_Hero2Sc = Stage_2Gams.GetComponent<SGameObject_Stage_2>().Stage_2_Hero_2SC;
				HeroStage_2_Hero3Sc = Stage_2Gams.GetComponent<SGameObject_Stage_2>().Stage_2_Hero_3Sc;
			}
			break;
		case 3:// HStage3 : HState
			if(Stage_3Gams == null)
			{
				Stage_3Gams = ((HStage3)HSingletonScene<HStageMng>.I.GetCurrentScene()).StageGam;
				HeroStage_3_Hero1Sc = Stage_3Gams.GetComponent<SGameObject_Stage_3>().Stage_3_Hero_1Sc;
				HeroStage_3_Hero2Sc = Stage_3Gams.GetComponent<SGameObject_Stage_3>().Stage_3_Hero_2Sc;
				HeroStage_3_Twin_1Sc = Stage_3Gams.GetComponent<SGameObject_Stage_3>().Stage_3_Twin_1Sc;
				HeroStage_3_Twin_2Sc = Stage_3Gams.GetComponent<SGameObject_Stage_3>().Stage_3_Twin_2Sc;
			}
			break;
			
		case 4:// HStage4 : HState
			if(Stage_4Gams==null)
			{
				Stage_4Gams =((HStage4)HSingletonScene<HStageMng>.I.GetCurrentScene()).StageGam; 
				HeroStage_4_Hero1Sc = Stage_4Gams.GetComponent<SGameObject_Stage_4>().Stage_4_Hero_1Sc ;
				HeroStage_4_Hero2Sc = Stage_4Gams.GetComponent<SGameObject_Stage_4>().Stage_4_Hero_2Sc ;
				HeroStage_4_Hero3Sc = Stage_4Gams.GetComponent<SGameObject_Stage_4>().Stage_4_Hero_3Sc;
			}
			break;
		}
	}
	//================================================
}

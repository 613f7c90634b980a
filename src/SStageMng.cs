/*
 * Four stage states for the HStageMng state machine, all built the same way. Enter spawns the
 * stage prefab under StageOffsetGam, gives it a unique name, finds it again by that name and
 * caches its hero scripts. Execute watches each hero's bInstantiateDie; when any is set, it
 * increments HGameMng's nDieCount and calls ChangeScene with the state's own name so the stage is
 * entered again. Exit destroys the spawned copy.
 */
using UnityEngine;
using MHomiLibrary;
//================================================
//Stage_1
public class HStage1 : HState
{
	public GameObject StagePrefabGam;
	public GameObject StageGam;
	public GameObject Stage_1_Gams;
	
	public SStage_1_HeroSpin_1 Stage_1_Hero_1Sc;
	public SStage_1_HeroSpin_2 Stage_1_Hero_2Sc;
	

	/// <summary>
	/// The counter only ever grows and is never reset, so each spawned copy gets a distinct suffix.
	/// </summary>
	int nCnt = 0; //인스턴트로 생성한 게임 오브젝트의 이름 변경을 위함
	
	public override void Enter(params object[] oParams)
	{
		// With a prefab named "Stage", the first Enter names the copy "Stage0" and the next one
		// "Stage1".
		string StageName = StagePrefabGam.name+nCnt; 
		nCnt ++ ;
		
		// With this overload, the position is in world space, so the stage sits at the world
		// origin as a child of StageOffsetGam.
		StageGam = (GameObject)Instantiate(StagePrefabGam, Vector3.zero, Quaternion.identity,HSingletonScene<HStageMng>.I.StageOffsetGam.transform); 
		StageGam.name =StageName; //이름 
		
		//인스턴트로 생성된 게임오브젝트 참조
		Stage_1_Gams = GameObject.Find(StageName);
		// Find is by name, and Destroy only takes effect at the end of the frame. The unique
		// suffix keeps Find from returning an earlier copy that still exists.
		Stage_1_Hero_1Sc = Stage_1_Gams.transform.GetComponent<SGameObject_Stage_1>().SSHSpinSc_1;
		Stage_1_Hero_2Sc = Stage_1_Gams.transform.GetComponent<SGameObject_Stage_1>().SSHSpinSc_2;
	}
	
	//히어로가 죽으면 스테이지를 다시 시작
	public override void Execute()
	{
		// Either hero dying restarts the whole stage; both hero references must already be set by
		// Enter.
		if(Stage_1_Hero_1Sc.bInstantiateDie || Stage_1_Hero_2Sc.bInstantiateDie)
		{
			HSingleton<HGameMng>.I.nDieCount++;
			// Only stage 1 resets nPlanetPoint on a restart; stages 2 to 4 keep it.
			HSingletonScene<HStageMng>.I.nPlanetPoint = 0;
			HSingletonScene<HStageMng>.I.ChangeScene("HStage1");
		}
		
	}
	
	//다른 씬이 불리면 쓴다
	public override void Exit()
	{
		Destroy(StageGam);
		// Only stage 1 nulls StageGam after destroying it. The other stages keep a destroyed
		// reference, which Unity compares equal to null.
		StageGam = null;
	}
	
	
	private void OnDestroy()
	{
		
	}
}
//================================================
//Stage_2
public class HStage2 : HState
{
	public GameObject StagePrefabGam;
	public GameObject StageGam;
	public GameObject Stage_2_Gams;
	
	public SStage_2_HeroSpin_1 Stage_2_Hero1Sc;
	public SStage_2_HeroSpin_2 Stage_2_Hero2Sc;
	public SStage_2_HeroSpin_3 Stage_2_Hero3Sc;

	
	int nCnt = 0; //인스턴트로 생성한 게임 오브젝트의 이름 변경을 위함
	
	public override void Enter(params object[] oParams)
	{
		string StageName = StagePrefabGam.name+ nCnt; 
		nCnt ++ ;
		
		// Spawned the same way as stage 1; the cached hero fields below come from
		// SGameObject_Stage_2's inspector links.
		StageGam = (GameObject)Instantiate(StagePrefabGam, Vector3.zero, Quaternion.identity,HSingletonScene<HStageMng>.I.StageOffsetGam.transform); 
		StageGam.name =StageName; //이름 
		
		//인스턴트로 생성된 게임오브젝트 참조
		Stage_2_Gams = GameObject.Find(StageName);
		Stage_2_Hero1Sc = Stage_2_Gams.GetComponent<SGameObject_Stage_2>().Stage_2_Hero_1Sc;
		Stage_2_Hero2Sc = Stage_2_Gams.GetComponent<SGameObject_Stage_2>().Stage_2_Hero_2SC;
		Stage_2_Hero3Sc = Stage_2_Gams.GetComponent<SGameObject_Stage_2>().Stage_2_Hero_3Sc;
	}
	
	//히어로가 죽으면 스테이지를 다시 시작
	public override void Execute()
	{
		// Any of the three heroes dying restarts stage 2. nPlanetPoint is not reset here, unlike
		// stage 1.
		if(Stage_2_Hero1Sc.bInstantiateDie || Stage_2_Hero2Sc.bInstantiateDie || Stage_2_Hero3Sc.bInstantiateDie)
		{
			HSingleton<HGameMng>.I.nDieCount++;
			HSingletonScene<HStageMng>.I.ChangeScene("HStage2");
		}
		
	}
	
	//다른 씬이 불리면 쓴다
	public override void Exit()
	{
		Destroy(StageGam);
	}
	
	
	private void OnDestroy()
	{
		
	}
}
//================================================
//Stage_3
public class HStage3 : HState
{
	public GameObject StagePrefabGam;
	public GameObject StageGam;
	public GameObject Stage_3_Gams;
	
	public SStage_3_HeroSpin_1 Stage_3_Hero1Sc;
	public SStage_3_HeroSpin_2 Stage_3_Hero2Sc;
	public SStage_3_HeroSpin_3_Twins_1 Stage_3_Twin_1Sc;
	public SStage_3_HeroSpin_3_Twins_2 Stage_3_Twin_2Sc;
	
	int nCnt = 0; //인스턴트로 생성한 게임 오브젝트의 이름 변경을 위함
	
	public override void Enter(params object[] oParams)
	{
		string StageName = StagePrefabGam.name+ nCnt; 
		nCnt ++ ;
		
		// Stage 3 caches four hero scripts, two of them the twins, and Execute below watches all
		// four.
		StageGam = (GameObject)Instantiate(StagePrefabGam, Vector3.zero, Quaternion.identity,HSingletonScene<HStageMng>.I.StageOffsetGam.transform); 
		StageGam.name =StageName; //이름 
		
		//인스턴트로 생성된 게임오브젝트 참조
		Stage_3_Gams = GameObject.Find(StageName);
		Stage_3_Hero1Sc = Stage_3_Gams.GetComponent<SGameObject_Stage_3>().Stage_3_Hero_1Sc;
		Stage_3_Hero2Sc = Stage_3_Gams.GetComponent<SGameObject_Stage_3>().Stage_3_Hero_2Sc;
		Stage_3_Twin_1Sc = Stage_3_Gams.GetComponent<SGameObject_Stage_3>().Stage_3_Twin_1Sc;
		Stage_3_Twin_2Sc = Stage_3_Gams.GetComponent<SGameObject_Stage_3>().Stage_3_Twin_2Sc;
	}
	
	//히어로가 죽으면 스테이지를 다시 시작
	public override void Execute()
	{
		// A death of either twin restarts the stage just as the other heroes' deaths do.
		if(Stage_3_Hero1Sc.bInstantiateDie || Stage_3_Hero2Sc.bInstantiateDie || Stage_3_Twin_1Sc.bInstantiateDie || Stage_3_Twin_2Sc.bInstantiateDie)
		{
			HSingleton<HGameMng>.I.nDieCount++;
			HSingletonScene<HStageMng>.I.ChangeScene("HStage3");
		}
		
	}
	
	//다른 씬이 불리면 쓴다
	public override void Exit()
	{
		Destroy(StageGam);
	}
	
	
	private void OnDestroy()
	{
		
	}
}

//================================================
//Stage_4
public class HStage4 : HState
{
	public GameObject StagePrefabGam;
	public GameObject StageGam;
	public GameObject Stage_4_Gams;
	
	public SStage_4_HeroSpin_1 Stage_4_Hero1Sc;
	public SStage_4_HeroSpin_2 Stage_4_Hero2Sc;
	public SStage_4_HeroSpin_3 Stage_4_Hero3Sc;
	

	int nCnt = 0; //인스턴트로 생성한 게임 오브젝트의 이름 변경을 위함
	
	public override void Enter(params object[] oParams)
	{
		string StageName = StagePrefabGam.name+ nCnt; 
		nCnt ++ ;
		
		StageGam = (GameObject)Instantiate(StagePrefabGam, Vector3.zero, Quaternion.identity,HSingletonScene<HStageMng>.I.StageOffsetGam.transform); 
		StageGam.name =StageName; //이름 
		
		//인스턴트로 생성된 게임오브젝트 참조
		Stage_4_Gams = GameObject.Find(StageName);
		Stage_4_Hero1Sc = Stage_4_Gams.GetComponent<SGameObject_Stage_4>().Stage_4_Hero_1Sc;
		Stage_4_Hero2Sc = Stage_4_Gams.GetComponent<SGameObject_Stage_4>().Stage_4_Hero_2Sc;
		Stage_4_Hero3Sc = Stage_4_Gams.GetComponent<SGameObject_Stage_4>().Stage_4_Hero_3Sc;

	}
	
	//히어로가 죽으면 스테이지를 다시 시작
	public override void Execute()
	{
		// Any of the three stage 4 heroes dying restarts the stage.
		if(Stage_4_Hero1Sc.bInstantiateDie || Stage_4_Hero2Sc.bInstantiateDie || Stage_4_Hero3Sc.bInstantiateDie)
		{
			HSingleton<HGameMng>.I.nDieCount++;
			// This is cleared before ChangeScene, so the value is written to the hero script of
			// the copy that is about to be replaced.
			Stage_4_Hero1Sc.bNotBounceBugDie = false;//마지막 바운스 막기 함 (초기화)
			HSingletonScene<HStageMng>.I.ChangeScene("HStage4");
		}
		
	}
	
	//다른 씬이 불리면 쓴다
	public override void Exit()
	{
		// Like stages 2 and 3, StageGam is left holding the destroyed object.
		Destroy(StageGam);
		
	}
	
	private void OnDestroy()
	{
		
	}
}

/*
 * Stage 4 monster that moves and bounces off walls like SMonster, but it reacts to the tagged
 * stage 4 hero instead of a missile. On that hit it stops hero 1, adds a planet point, hides
 * itself, shows its effect and bonus objects, asks the camera to shake and plays the bomb sound.
 */
using UnityEngine;
using MHomiLibrary;
public class SStage_4_Monster : MonoBehaviour 
{
	public GameObject CameraGams;
	public SCameraShake CameraShakeSc;
	public UISprite SPlanetSprite;
	public BoxCollider SPlanetBCol;
	public GameObject EffectGams;
	public GameObject PlusPointGams;
	public ParticleSystem Effect;
	public Vector3 SWayVec3;
	public AudioSource BombSound;
	public SStage_4_HeroSpin_1 Stage_4_Hero_1Sc;
	public SStage_4_HeroSpin_3 Stage_4_Hero_3Sc;
	/// <summary>
	/// Units per second; the default 0.03 is under a third of SMonster's default of 0.1.
	/// </summary>
	public float fMonsterSpeed = 0.03f;
	// Use this for initialization
	void Start () 
	{
		CameraGams = GameObject.Find("UI Root (3D) Camera");
		CameraShakeSc = CameraGams.transform.GetComponent<SCameraShake>();
		
		Effect.playbackSpeed = 0.3f;
		
		if(transform.localPosition.x <=0)
		{
			SWayVec3 = Vector3.left;
		}
		// As in SMonster, both checks run, so a start at exactly x = 0 moves right.
		if(transform.localPosition.x >= 0)
		{
			SWayVec3 = Vector3.right;
		}

		// This check runs only once, at Start. If hero 3 has already hit a planet by then, the
		// clear scene is shown by moving it to the origin.
		if(Stage_4_Hero_3Sc.bColTrue)
		{
			Stage_4_Hero_3Sc.GameClearGams.transform.localPosition = Vector3.zero;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		MonsterMove();
	}


	//Monster 움직임
	public void MonsterMove()
	{
		transform.Translate(SWayVec3*fMonsterSpeed*Time.deltaTime);
	}

	
	public void OnTriggerEnter(Collider Col)
	{
		if(Col.tag=="LeftWall" || Col.tag == "SpecialWall_Left")
		{
			SWayVec3 = Vector3.right;
		}
		
		if(Col.tag == "RightWall" || Col.tag == "SpecialWall_Right")
		{
			SWayVec3 = Vector3.left;
		}

		//마지막 행성에서의 몬스터 충돌 감지
		if(Col.tag == "Stage_4_Hero")
		{
			// Hero 1 is stopped the same way hero 3 stops on a planet: sprite and collider off,
			// bHeroDie cleared, and one planet point added.
			Stage_4_Hero_1Sc.SHeroSprite.enabled  = false;
			Stage_4_Hero_1Sc.SHerobCol.enabled  = false;
			Stage_4_Hero_1Sc.bHeroDie = false;
			Stage_4_Hero_1Sc.bPointDie = true;
			HSingletonScene<HStageMng>.I.nPlanetPoint++;

			// The monster only hides its sprite and collider, so it keeps moving unseen, but it
			// gets no further trigger events.
			SPlanetSprite.enabled = false;
			SPlanetBCol.enabled = false;
			EffectGams.SetActive(true);
			PlusPointGams.SetActive(true);
			CameraShakeSc.bHeroCol = true;
			
			HSingleton<MGameSoundMng>.I.Play("Bomb", false, false);
		}
	}
}

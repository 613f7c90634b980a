/*
 * A monster that slides sideways and bounces between tagged walls. A missile hit hides its sprite
 * and collider, shows its effect and bonus objects, asks the camera to shake, adds one to the
 * stage's nPoint and plays the bomb sound.
 */
using UnityEngine;
using MHomiLibrary;
public class SMonster : MonoBehaviour 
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
	public float fMonsterSpeed = 0.1f;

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
		// Both checks run in turn, so a monster that starts exactly at x = 0 ends up moving right.
		if(transform.localPosition.x >= 0)
		{
			SWayVec3 = Vector3.right;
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
		// Movement is per second, not per frame: at a speed of 0.1 and 60 frames a second, each
		// frame moves about 0.0017 units along SWayVec3.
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

		if(Col.tag == "Missile") //노멀 타입의 충돌 감지(영상 재활용)
		{
			// The object is not destroyed, so it keeps moving unseen; with its collider off, it
			// gets no further trigger events.
			SPlanetSprite.enabled = false;
			SPlanetBCol.enabled = false;
			EffectGams.SetActive(true);
			PlusPointGams.SetActive(true);
			CameraShakeSc.bHeroCol = true;
			
			HSingletonScene<HStageMng>.I.nPoint ++;
			
			HSingleton<MGameSoundMng>.I.Play("Bomb", false, false);
		}
	}
}

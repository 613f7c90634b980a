using UnityEngine;
using MHomiLibrary;
/// <summary>
/// Third hero of stage 4. It stays hidden until the second hero's bNextHeroDie is set, then shows,
/// waits for a tap, flies straight out and ends on a planet hit or a wall hit.
/// </summary>
public class SStage_4_HeroSpin_3 : MonoBehaviour
{
	//정지 상태인 두번째 Hero 에서 Instantiate 빼옴
	public GameObject Stage4_InstantiateGams;
	public HStage4 Stage4_InstantiateSc;
	public HStageMng StageMngSc;
	public SStage_4_HeroSpin_2 SHero_2Sc;

	public GameObject PauseBtnGams;
	public GameObject GameClearGams;
	public SPauseBtn PauseBtnSc;

	public GameObject HeroRoundGams;
	public GameObject HeroGams;
	public GameObject StageEndRocket;
	public GameObject EndRocket;
	public GameObject HeroWallDieEffectGams;
	public GameObject HeroNormalTypeGams;

	public UISprite SHeroSprite;
	public BoxCollider SHeroBCol;
	public TrailRenderer SHeroTrail;
	public TweenAlpha SHero3Tween;

	public float fHeroSpeed = 3.0f;

	public bool bHeroDie = false;
	public bool bShowDie = false;
	public bool bGameStop = false;
	public bool bSpriteDie = false;
	public bool bPauseBtnDie = false;
	public bool bPauseBtn2Die = false;
	public bool bHeroWallDie = false;
	public bool bHeroSpin = false;
	public bool bColTrue = false;
	public bool bInstantiateDie = false; //Instantiate
	public bool bRocketStageUpAccess = false;
	public bool bStageUp = false;
	// Use this for initialization
	void Start () 
	{
		// Looks up the scene objects by name, so renaming "HGameMng", "SPauseBtn" or
		// "GameEndingScene" in the scene breaks Start with a null reference.
		Stage4_InstantiateGams = GameObject.Find("HGameMng");
		Stage4_InstantiateSc = Stage4_InstantiateGams.transform.GetComponent<HStage4>();
		StageMngSc = Stage4_InstantiateGams.transform.GetComponent<HStageMng>();

		PauseBtnGams = GameObject.Find("SPauseBtn"); 
		GameClearGams = GameObject.Find("GameEndingScene");
		PauseBtnSc = PauseBtnGams.transform.GetComponent<SPauseBtn>();
		// The trail and sprite start off, so this hero is invisible until HeroMng turns it on.
		SHeroTrail.enabled =false;
		SHeroSprite.enabled= false;
	}

	// Update is called once per frame
	void Update () 
	{
		HeroRoundSpin();
		HeroMng();
	}

	//Hero홈 회전하는 코드 // Hero가 도는 코드
	public void HeroRoundSpin()
	{
		//Hero의 Parent인 HeroRound가 360도로 돎
		if(!bShowDie)
		{
			// The parent ring turns at 180 degrees per second (-360 * 0.5) until the hero is
			// launched, since bShowDie stops it.
			HeroRoundGams.transform.Rotate(new Vector3(0, 0, -360)*0.5f*Time.deltaTime,Space.Self); 
		}

		// The hero itself turns at 108 degrees per second only after the previous hero is done and
		// before any tap sets bHeroSpin.
		if(SHero_2Sc.bNextHeroDie && !bHeroSpin)
		{
			HeroGams.transform.Rotate(new Vector3(0, 0, -360)*0.3f*Time.deltaTime,Space.Self); 
		}
	}
	public void HeroMng()
	{
		if(SHero_2Sc.bNextHeroDie)
		{	
			if(!bShowDie)
			{
				SHeroBCol.enabled = true; //콜라이더 true
				SHero3Tween.enabled = true; //트윈 사용
				SHeroSprite.enabled = true; //히어로 다시 보여짐
			}

			//PauseBtn
			if(!PauseBtnSc.bPauseBtnNotDie) // 일시정지 true
			{
				if(Input.GetMouseButtonDown(0) && !SHero_2Sc.bGameStop) //팝업되면 false
				{
					// Taps in the 100 by 100 pixel top-right corner are treated as pause-button
					// taps, not launches. bPauseBtn2Die flips which side of this test counts.
					if(bPauseBtn2Die == (Input.mousePosition.x > Screen.width-100	&& Input.mousePosition.y > Screen.height -100)) // 안되서 작동시킴
					{
						// A tap in the right 100 pixels and top 200 pixels sets bPauseBtnDie and
						// returns without launching, before the type swap and bHeroSpin, so the hero
						// keeps turning.
						if(Input.mousePosition.x > Screen.width - 100)
						{
							if(Input.mousePosition.y > Screen.height - 200)
							{
								//out of range
								bPauseBtnDie = true;
								return;
							}
						}

						HeroNormalTypeGams.SetActive(false);
						bHeroSpin = true;

						// bShowDie latches the launch so that later taps never restart it. It also
						// stops the ring rotation.
						if(!bShowDie)
						{
							bSpriteDie = true; // 스프라이트 사라짐
							bHeroDie = true; // 가도는거 턴
							bShowDie = true;
							SHeroTrail.enabled = true; //트레일 온
						}

					}
				}

				//hero가 이동하는 곳
				if(bHeroDie)
				{
					// The hero moves along its own local up axis at fHeroSpeed units per second,
					// so its heading is whatever angle the spin left it at.
					HeroGams.transform.Translate(Vector3.up*fHeroSpeed*Time.deltaTime);					
				}//

				//행성과 col
				if(bColTrue)
				{
					// Moving the clear scene to the origin is what shows it. GameClearEffect
					// watches for y == 0.
					GameClearGams.transform.localPosition = Vector3.zero;
				}

				if(bHeroWallDie)
				{
					HeroWallDieEffectGams.SetActive(true);
				}
			}
		}
	}
	//이동하다가 벽면에 충돌하면 사망
	public void OnTriggerEnter(Collider Col)
	{
		//충돌 디텍터
		if(Col.tag =="Planet")
		{
			SHeroSprite.enabled  = false;
			SHeroBCol.enabled  = false;
			bHeroDie = false;
			bColTrue = true;
			// Only nPlanetPoint is incremented here. nPoint is left to the monsters.
			HSingletonScene<HStageMng>.I.nPlanetPoint++;
		}



		if(Col.tag == "UpWall" || Col.tag == "DownWall" || Col.tag =="LeftWall" || Col.tag == "RightWall"
		   || Col.tag == "SpecialWall_Left" || Col.tag =="SpecialWall_Right")
		{
			{
				SHeroSprite.enabled = false; // 스프라이트 끔
				SHeroBCol.enabled = false; //콜라이더 끔
				// Disables the pause button so that pausing cannot start over a death.
				PauseBtnSc.bNotDie = true;
				bHeroDie = false;
				bGameStop = true;
				bHeroWallDie = true;
				SHeroBCol.enabled = false;
				// HStage4.Execute polls this flag to count the death and reload the stage.
				bInstantiateDie = true;
			}
		}
	}

}

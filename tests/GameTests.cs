/*
 * Tests send event lines to GameHost.Handle and then read the game's state through
 * FindObjectOfType, the game's static instances, and GameHost.LiveStage and Find. The helpers
 * build on each other. Play sends events and fails on any exception in the answer. StageUp jumps
 * to a later stage without playing the earlier ones. HitPlanetOnce checks that a planet contact
 * cannot count twice. Live reaches objects only in the current stage copy, so a name from a
 * replaced copy throws instead of returning stale state.
 */
using System;
using MHomiLibrary;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Each test loads the example host's game scene anew and plays it with the host's events.
public class GameTests
{
    readonly GameHost host;

    public GameTests()
    {
        // Time.timeScale is static and the pause test leaves it at 0, so it is reset before each
        // host to keep one test's pause from freezing the next.
        Time.timeScale = 1f;
        host = new GameHost();
    }

    // Good input logs no exception.
    void Play(params string[] aEvents)
    {
        foreach (string sEvent in aEvents)
        {
            // Refusals such as "Hero1's collider is off" also pass this check, so a test that
            // needs an event accepted must assert that event's effects separately.
            Assert.DoesNotContain("Exception", host.Handle(sEvent));
        }
    }

    static HStageMng StageMng { get { return Object.FindObjectOfType<HStageMng>(); } }

    static T Live<T>(string sName) where T : class
    {
        // Find gives null when the name is not active in the live copy, and the GetComponent call
        // then throws NullReferenceException.
        return GameHost.Find(GameHost.LiveStage(), sName).GetComponent<T>();
    }

    // As the stage's last hero does: HGameMng moves the game on.
    void StageUp(int nStageNum)
    {
        HGameMng.I.nStageNum = nStageNum;
        StageMng.bStageUpAccess = true;
        Play("frames 2");
    }

    // A planet hit turns the hero's collider off for good, so the same contact cannot count again.
    void HitPlanetOnce(string sName)
    {
        Play("hit " + sName + " Planet");
        Assert.Equal(sName + "'s collider is off", host.Handle("hit " + sName + " Planet"));
    }

    static void AssertHeading(Vector3 expected, Transform hero)
    {
        Vector3 heading = hero.rotation * Vector3.up;
        // Only directions are compared, by their atan2 angle to three decimals, so length does not
        // matter: expected (0.6,-0.8) and a heading (1.2,-1.6) both give about -0.927 rad.
        Assert.Equal(Math.Atan2(expected.y, expected.x), Math.Atan2(heading.y, heading.x), 3);
    }

    [Fact]
    public void LoadingTheSceneStartsStageOneAndTheEarthLowersToShowTheHeroes()
    {
        Assert.IsType<HStage1>(StageMng.GetCurrentScene());
        Assert.Equal("Stage_1_Prefab0", GameHost.LiveStage().name);
        Assert.Same(StageMng.StageOffsetGam.transform, GameHost.LiveStage().transform.parent);
        SEarth earth = Live<SEarth>("Earth");
        Play("frames 1");
        // One frame in, the earth is still above zero. Seventy frames, about 1.17 s, bring it to
        // zero or below and switch the hero manager on.
        Assert.True(earth.transform.localPosition.y > 0);
        Assert.False(earth.SHeroMngGams.activeSelf);

        Play("frames 70");
        Assert.True(earth.transform.localPosition.y <= 0);
        Assert.True(earth.SHeroMngGams.activeSelf);
        Assert.True(earth.SHero_1Sc.StageGams.activeSelf);
    }

    [Fact]
    public void StageOneTwoPlanetHitsSendTheRocketThatMovesTheGameToStageTwo()
    {
        GameObject stage1 = GameHost.LiveStage();
        // The 70 frames let the heroes appear first, and 640,360 lies outside the pause button's
        // corner band, so the tap reaches the hero.
        Play("frames 70", "tap 640 360");
        Assert.True(Live<SStage_1_HeroSpin_1>("Hero1").bNextHeroDie);
        Play("hit Hero1 Planet");
        Assert.Equal(1, StageMng.nPlanetPoint);
        SStage_1_HeroSpin_2 hero2 = Live<SStage_1_HeroSpin_2>("Hero2");
        Assert.False(hero2.StageEndRocket.activeSelf);

        Play("tap 640 360");
        HitPlanetOnce("Hero2");
        Assert.Equal(2, StageMng.nPlanetPoint);
        Assert.True(hero2.bShowDie);
        Assert.True(hero2.StageEndRocket.activeSelf);
        Play("frames 150");
        Assert.Equal(2, HGameMng.I.nStageNum);
        Assert.IsType<HStage2>(StageMng.GetCurrentScene());
        // The old copy compares equal to null because it was destroyed.
        Assert.True(stage1 == null);
        Assert.Equal("Stage_2_Prefab0", GameHost.LiveStage().name);
    }

    [Fact]
    public void AWallContactShowsTheDeathEffectBlocksPauseAndRestartsTheStage()
    {
        Play("frames 70", "tap 640 360", "hit Hero1 Planet");
        SStage_1_HeroSpin_2 hero2 = Live<SStage_1_HeroSpin_2>("Hero2");
        Play("hit Hero2 UpWall");
        Assert.True(hero2.HeroWallDieEffectGams.activeSelf);
        // The live copy's name moving from Prefab0 to Prefab1 shows the stage was replaced by a
        // new copy, and planet points restart at 0 with it.
        Assert.Equal("Stage_1_Prefab1", GameHost.LiveStage().name);
        Assert.Equal(1, HGameMng.I.nDieCount);
        Assert.Equal(0, StageMng.nPlanetPoint);

        // After a death the pause button refuses.
        Play("tap 1250 700");
        // An x of -1000 is the off-screen position, so the pause window stayed hidden and time
        // kept running.
        Assert.Equal(-1000, Object.FindObjectOfType<SPauseBtn>().PauseSceneGams.transform.localPosition.x);
        Assert.Equal(1f, Time.timeScale);

        Play("frames 70", "hit Hero1 DownWall");
        Assert.Equal("Stage_1_Prefab2", GameHost.LiveStage().name);
        Assert.Equal(2, HGameMng.I.nDieCount);
    }

    [Fact]
    public void StageTwoChainsThreeHeroesAndHeroThreesPlanetHitMovesToStageThree()
    {
        StageUp(2);
        SStage_2_HeroSpin_2 hero2 = Live<SStage_2_HeroSpin_2>("Hero2");
        SStage_2_HeroSpin_3 hero3 = Live<SStage_2_HeroSpin_3>("Hero3");
        Play("tap 640 360");
        Assert.False(hero2.bShowDie);
        Play("tap 640 360");
        Assert.True(hero2.bShowDie);
        HitPlanetOnce("Hero2");

        // Hero 3 turns on its own over 10 frames before the tap and holds a fixed rotation after
        // it.
        float fTurn = hero3.transform.localRotation.z;
        Play("frames 10");
        Assert.NotEqual(fTurn, hero3.transform.localRotation.z);
        Play("tap 640 360");
        fTurn = hero3.transform.localRotation.z;
        Play("frames 10");
        Assert.Equal(fTurn, hero3.transform.localRotation.z);

        HitPlanetOnce("Hero3");
        Assert.True(hero3.StageEndRocket.activeSelf);
        Play("frames 150");
        Assert.IsType<HStage3>(StageMng.GetCurrentScene());
    }

    [Fact]
    public void StageThreeCountsEveryPlanetHitDownFromFourAndAtZeroTheTwinsRocketMovesToStageFour()
    {
        StageUp(3);
        Play("tap 640 360", "tap 640 360", "tap 640 360");
        SStage_3_HeroSpin_1 hero1 = Live<SStage_3_HeroSpin_1>("Hero1");
        SStage_3_HeroSpin_3_Twins_1 twin1 = Live<SStage_3_HeroSpin_3_Twins_1>("Twin1");
        Assert.True(twin1.bShowDie);
        Assert.True(Live<SStage_3_HeroSpin_3_Twins_2>("Twin2").bShowDie);

        Play("hit Hero1 Planet");
        HitPlanetOnce("Hero2");
        HitPlanetOnce("Twin1");
        // Three planet hits (Hero1, Hero2 and Twin1) take the count from 4 to 1. The fourth,
        // Twin2, takes it to 0 and shows the rocket.
        Play("frames 2");
        Assert.Equal(1, hero1.nStage_3_MonsterPoint);
        Assert.False(twin1.StageEndRocket.activeSelf);
        Play("hit Twin2 Planet", "frames 1");
        Assert.Equal(0, hero1.nStage_3_MonsterPoint);
        Assert.True(twin1.StageEndRocket.activeSelf);
        Play("frames 150");
        Assert.Equal(4, HGameMng.I.nStageNum);
        Assert.IsType<HStage4>(StageMng.GetCurrentScene());
    }

    [Fact]
    public void StageFourHeroOneBouncesAndScoresOnTheMonsterAndHeroThreesPlanetHitShowsTheClearEffect()
    {
        StageUp(4);
        // The earth, which hero 1 orbits, sits off the world origin.
        GameHost.Find(GameHost.LiveStage(), "Earth").transform.localPosition = new Vector3(200, 0, 0);
        SStage_4_HeroSpin_1 hero1 = Live<SStage_4_HeroSpin_1>("Hero1");
        Play("tap 640 360");
        Assert.Same(hero1.NewHeroParent, hero1.transform.parent);

        // The heading from the launch point to the contact, reflected off an up wall's normal.
        Vector3 incoming = hero1.transform.rotation * Vector3.up;
        Play("bounce Hero1 0 -1");
        AssertHeading(new Vector3(incoming.x, -incoming.y, 0), hero1.transform);

        Play("hit Monster1 Stage_4_Hero");
        Assert.Equal(1, StageMng.nPoint);
        Play("tap 640 360", "frames 2", "tap 640 360");
        HitPlanetOnce("Hero3");
        Play("frames 2");
        GameClearEffect clear = Object.FindObjectOfType<GameClearEffect>();
        Assert.Equal(0, clear.ClearSceneGams.transform.localPosition.y);
        Assert.True(clear.ClearEffectGams.activeSelf);
    }

    [Fact]
    public void StageFourHeroOneSurvivesThreeBouncesAndDiesOnTheNextWallContact()
    {
        StageUp(4);
        // The normals alternate as between the up and down walls. Three bounces leave the same
        // copy and no death, and the fourth restarts the stage.
        Play("tap 640 360", "bounce Hero1 0 -1", "bounce Hero1 0 1", "bounce Hero1 0 -1");
        Assert.Equal("Stage_4_Prefab0", GameHost.LiveStage().name);
        Assert.Equal(0, HGameMng.I.nDieCount);
        Play("bounce Hero1 0 1");
        Assert.Equal("Stage_4_Prefab1", GameHost.LiveStage().name);
        Assert.Equal(1, HGameMng.I.nDieCount);
    }

    [Fact]
    public void TheMonsterTurnsAtWallsAndAMissileHitScoresShakesTheCamerasForHalfASecondAndPlaysBomb()
    {
        Play("frames 70");
        SMonster monster = Live<SMonster>("Monster1");
        float x = monster.transform.localPosition.x;
        Play("frames 10");
        Assert.True(monster.transform.localPosition.x > x);
        x = monster.transform.localPosition.x;
        Play("hit Monster1 RightWall", "frames 10");
        Assert.True(monster.transform.localPosition.x < x);

        // Effects are stopped first, so the clip checked below can only have come from the missile
        // hit.
        HSingleton<MGameSoundMng>.I.Stop(false);
        Play("hit Monster1 Missile");
        Assert.False(monster.SPlanetSprite.enabled);
        Assert.True(monster.EffectGams.activeSelf);
        Assert.True(monster.PlusPointGams.activeSelf);
        Assert.Equal(1, StageMng.nPoint);
        AudioSource sfx = HSingleton<MGameSoundMng>.I.EffectSound;
        Assert.True(sfx.isPlaying);
        Assert.Equal("Bomb", sfx.clip.name);

        SCameraShake shake = Object.FindObjectOfType<SCameraShake>();
        bool bMoved = false, bMoved3D = false;
        // The hit already ran one frame, so 24 more make 25 frames, about 0.42 s, still inside the
        // half second. Eight more make 33 frames, about 0.55 s, by which time the shake is over
        // and both cameras are back at 0,0.
        for (int i = 0; i < 24; i++)
        {
            Play("frames 1");
            Assert.True(shake.bHeroCol);
            bMoved |= shake.UIRootCamera.transform.localPosition.x != 0 || shake.UIRootCamera.transform.localPosition.y != 0;
            bMoved3D |= shake.UIRoot3DCamera.transform.localPosition.x != 0 || shake.UIRoot3DCamera.transform.localPosition.y != 0;
        }
        Assert.True(bMoved && bMoved3D);
        Play("frames 8");
        Assert.False(shake.bHeroCol);
        foreach (GameObject camera in new[] { shake.UIRootCamera, shake.UIRoot3DCamera })
        {
            Assert.Equal(0, camera.transform.localPosition.x);
            Assert.Equal(0, camera.transform.localPosition.y);
        }
    }

    [Fact]
    public void PauseFreezesTimeAndResumeLetsTheCurrentHeroLaunchAgain()
    {
        Play("frames 70", "tap 1250 700");
        SPauseBtn pauseBtn = Object.FindObjectOfType<SPauseBtn>();
        Assert.Equal(0, pauseBtn.PauseSceneGams.transform.localPosition.x);
        Assert.Equal(0f, Time.timeScale);
        SStage_1_HeroSpin_1 hero1 = Live<SStage_1_HeroSpin_1>("Hero1");
        // With timeScale at 0, the orbit's rotation must not change over 10 frames.
        float fOrbit = hero1.HeroRoundGams.transform.localRotation.z;
        Play("frames 10");
        Assert.Equal(fOrbit, hero1.HeroRoundGams.transform.localRotation.z);

        Play("click resume");
        Assert.Equal(-1000, pauseBtn.PauseSceneGams.transform.localPosition.x);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(pauseBtn.bPauseBtnNotDie);
        Play("tap 640 360");
        Assert.True(hero1.bShowDie);
    }

    [Fact]
    public void HomeRestoresTimeLoadsLevelOneAndLoopsTheHomeMusic()
    {
        // Game music is started first, so the switch to the looping home track can be seen.
        HSingleton<MGameSoundMng>.I.Play("Game", true, true);
        Play("frames 70", "tap 1250 700", "click home");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(StageMng == null);
        AudioSource bgm = HSingleton<MGameSoundMng>.I.BgmSound;
        Assert.True(bgm.isPlaying);
        Assert.True(bgm.loop);
        Assert.Equal("Bad+News", bgm.clip.name);
    }

    [Fact]
    public void GameOverRetryLoadsTheGameSceneAnewAtStageOne()
    {
        StageUp(2);
        HGameMng oldMng = HGameMng.I;
        Play("click retry");
        // The old HGameMng now compares equal to null, and the new one starts again at stage 1.
        Assert.True(oldMng == null);
        Assert.Equal(1, HGameMng.I.nStageNum);
        Assert.IsType<HStage1>(StageMng.GetCurrentScene());
        Assert.Equal("Stage_1_Prefab0", GameHost.LiveStage().name);
    }

    [Fact]
    public void TheHudLabelsShowThePointsAndTheDieCount()
    {
        StageMng.nPoint = 7;
        HGameMng.I.nDieCount = 3;
        Play("frames 1");
        Assert.Equal("7", Object.FindObjectOfType<PointMng>().PointLabel.text);
        Assert.Equal("7", Object.FindObjectOfType<GetPoint>().GetPointLabel.text);
        Assert.Equal("3", Object.FindObjectOfType<DieCount>().DieCountLabel.text);
    }

    [Fact]
    public void TheStateMachineLeavesTheCurrentStateBeforeEnteringTheNamedOne()
    {
        HStage1 stage1 = (HStage1)StageMng.GetCurrentScene();
        Assert.Equal("HStage1", StageMng.GetClassName(stage1.ToString()));

        // Re-entering the current state restarts it with a fresh copy that Exit leaves alone.
        GameObject first = stage1.StageGam;
        // Entering the current state again destroys its copy and instantiates a new one named
        // Prefab1, while the state object itself stays the same.
        StageMng.ChangeScene("HStage1");
        Play("frames 1");
        Assert.True(first == null);
        Assert.True(stage1.StageGam != null);
        Assert.Equal("Stage_1_Prefab1", stage1.StageGam.name);
    }

    [Fact]
    public void ASecondHGameMngDestroysItselfAndTheFirstStays()
    {
        HGameMng first = HGameMng.I;
        GameObject second = new GameObject("HGameMng");
        second.AddComponent<HGameMng>();
        // After one frame the second object is gone, and HGameMng.I still returns the first.
        Play("frames 1");
        Assert.True(second == null);
        Assert.Same(first, HGameMng.I);
    }
}

// The example host's game scene (build index 2), built in code in place of the engine's scene
// file: the managers, the pause and game-over windows, the HUD, the UI cameras, the ending scene
// and the four stage prefabs, each script's fields set as the scene would set them.
using System.Collections.Generic;
using System.Reflection;
using MHomiLibrary;
using UnityEngine;

public static class GameScene
{
    public const int nBuildIndex = 2;

    public static void Build()
    {
        GameObject mng = Make("HGameMng", null, 0, 0);
        HGameMng gameMng = mng.AddComponent<HGameMng>();
        HStageMng stageMng = mng.AddComponent<HStageMng>();
        HStage1 stage1 = mng.AddComponent<HStage1>();
        HStage2 stage2 = mng.AddComponent<HStage2>();
        HStage3 stage3 = mng.AddComponent<HStage3>();
        HStage4 stage4 = mng.AddComponent<HStage4>();
        stageMng.SceneList = new List<HState> { stage1, stage2, stage3, stage4 };
        stageMng.StageOffsetGam = Make("StageOffset", mng, 0, 0);

        // The pause button covers the top-right 100 x 200 px of the screen, the corner that the
        // heroes' scripts take for it; its window is parked off screen.
        GameObject pauseBtn = Make("SPauseBtn", null, 590, 260);
        SPauseBtn pauseBtnSc = pauseBtn.AddComponent<SPauseBtn>();
        pauseBtnSc.PauseSceneGams = Make("PauseScene", null, -1000, 0);
        SPauseRetryBtn retry = Make("ResumeBtn", pauseBtnSc.PauseSceneGams, 0, 50).AddComponent<SPauseRetryBtn>();
        retry.PauseBtnSc = pauseBtnSc;
        retry.SPauseSceneGam = pauseBtnSc.PauseSceneGams;
        Make("HomeBtn", pauseBtnSc.PauseSceneGams, 0, -50).AddComponent<SHomeBtn>();
        GameObject gameOver = Make("GameOverScene", null, 0, -1000);
        Make("RetryBtn", gameOver, 0, 0).AddComponent<SGameOverRetryBtn>().SGameOverSceneGam = gameOver;

        GameObject point = Make("Point", null, -500, 310);
        PointMng pointMng = point.AddComponent<PointMng>();
        pointMng.StageMngSc = stageMng;
        pointMng.PointLabel = point.AddComponent<UILabel>();
        GameObject getPointGam = Make("GetPoint", point, 0, -40);
        GetPoint getPoint = getPointGam.AddComponent<GetPoint>();
        getPoint.StageMngSc = stageMng;
        getPoint.GetPointLabel = getPointGam.AddComponent<UILabel>();
        GameObject dieCountGam = Make("DieCount", null, -300, 310);
        DieCount dieCount = dieCountGam.AddComponent<DieCount>();
        dieCount.MngSc = gameMng;
        dieCount.DieCountLabel = dieCountGam.AddComponent<UILabel>();

        GameObject camera3D = Make("UI Root (3D) Camera", null, 0, 0);
        SCameraShake shake = camera3D.AddComponent<SCameraShake>();
        shake.UIRootCamera = Make("UI Root Camera", null, 0, 0);
        shake.UIRoot3DCamera = camera3D;

        GameObject ending = Make("GameEndingScene", null, 0, 2000);
        GameClearEffect clear = ending.AddComponent<GameClearEffect>();
        clear.ClearSceneGams = ending;
        clear.ClearEffectGams = Make("ClearEffect", ending, 0, 0, false);

        // The prefabs stay out of play under an inactive holder until HStageN copies them; the
        // pause window's resume button looks up the live copy's heroes itself.
        GameObject prefabs = Make("Prefabs", null, 0, 0, false);
        Dictionary<string, object> cScene = new Dictionary<string, object>
        {
            ["PauseGams"] = pauseBtn,
            ["PointGams"] = point,
            ["fHeroSpeed"] = 900f,
            ["fMonsterSpeed"] = 30f,
        };

        SGameObject_Stage_1 s1 = Stage1(Make("Stage_1_Prefab", prefabs, 0, 0), cScene);
        stage1.StagePrefabGam = s1.gameObject;

        SGameObject_Stage_2 s2 = Stage2(Make("Stage_2_Prefab", prefabs, 0, 0), cScene);
        stage2.StagePrefabGam = s2.gameObject;

        SGameObject_Stage_3 s3 = Stage3(Make("Stage_3_Prefab", prefabs, 0, 0), cScene);
        stage3.StagePrefabGam = s3.gameObject;

        SGameObject_Stage_4 s4 = Stage4(Make("Stage_4_Prefab", prefabs, 0, 0), cScene);
        stage4.StagePrefabGam = s4.gameObject;
    }

    // Stage 1: the earth starts above y 0 and carries both orbits down; hero 2's orbit comes
    // first, so a tap that launches hero 1 does not reach hero 2 in the same frame.
    static SGameObject_Stage_1 Stage1(GameObject stage, Dictionary<string, object> cScene)
    {
        Dictionary<string, object> cParts = Parts(stage, cScene);
        GameObject earth = Make("Earth", stage, 0, 2);
        GameObject heroMng = Make("HeroMng", earth, 0, 0);
        SStage_1_HeroSpin_2 hero2 = Hero<SStage_1_HeroSpin_2>(heroMng, "Hero2", 160, cParts);
        SStage_1_HeroSpin_1 hero1 = Hero<SStage_1_HeroSpin_1>(heroMng, "Hero1", 120, cParts);
        hero2.SHero_1Sc = hero1;
        SEarth earthSc = earth.AddComponent<SEarth>();
        earthSc.SHeroMngGams = heroMng;
        earthSc.SHero_1Sc = hero1;
        Monster<SMonster>(stage, "Monster1", 100, 300, cParts);
        SGameObject_Stage_1 stageSc = stage.AddComponent<SGameObject_Stage_1>();
        stageSc.SSHSpinSc_1 = hero1;
        stageSc.SSHSpinSc_2 = hero2;
        return stageSc;
    }

    static SGameObject_Stage_2 Stage2(GameObject stage, Dictionary<string, object> cScene)
    {
        Dictionary<string, object> cParts = Parts(stage, cScene);
        GameObject earth = Make("Earth", stage, 0, 0);
        SStage_2_HeroSpin_3 hero3 = Hero<SStage_2_HeroSpin_3>(earth, "Hero3", 200, cParts);
        SStage_2_HeroSpin_2 hero2 = Hero<SStage_2_HeroSpin_2>(earth, "Hero2", 160, cParts);
        SStage_2_HeroSpin_1 hero1 = Hero<SStage_2_HeroSpin_1>(earth, "Hero1", 120, cParts);
        hero3.SHero_2Sc = hero2;
        hero2.SHero_1Sc = hero1;
        SGameObject_Stage_2 stageSc = stage.AddComponent<SGameObject_Stage_2>();
        stageSc.Stage_2_Hero_1Sc = hero1;
        stageSc.Stage_2_Hero_2SC = hero2;
        stageSc.Stage_2_Hero_3Sc = hero3;
        return stageSc;
    }

    // Stage 3: hero 2 leaving its start box shows the twins.
    static SGameObject_Stage_3 Stage3(GameObject stage, Dictionary<string, object> cScene)
    {
        Dictionary<string, object> cParts = Parts(stage, cScene);
        GameObject earth = Make("Earth", stage, 0, 0);
        GameObject twins = Make("Twins", earth, 0, 0, false);
        SStage_3_HeroSpin_3_Twins_2 twin2 = Hero<SStage_3_HeroSpin_3_Twins_2>(twins, "Twin2", 240, cParts);
        SStage_3_HeroSpin_3_Twins_1 twin1 = Hero<SStage_3_HeroSpin_3_Twins_1>(twins, "Twin1", 200, cParts);
        SStage_3_HeroSpin_2 hero2 = Hero<SStage_3_HeroSpin_2>(earth, "Hero2", 160, cParts);
        SStage_3_HeroSpin_1 hero1 = Hero<SStage_3_HeroSpin_1>(earth, "Hero1", 120, cParts);
        twin1.SHero_1Sc = twin2.SHero_1Sc = hero2.SHero_1Sc = hero1;
        twin1.SHero_2Sc = twin2.SHero_2Sc = hero2;
        twin1.HeroTwinTypeGams = Make("TwinType", twin1.gameObject, 0, 0);
        hero2.HeroTwinTypeGams = Make("TwinType", hero2.gameObject, 0, 0, false);
        hero2.Stage_3_Hero_3_Twin_1Gams = twins;
        SGameObject_Stage_3 stageSc = stage.AddComponent<SGameObject_Stage_3>();
        stageSc.Stage_3_Hero_1Sc = hero1;
        stageSc.Stage_3_Hero_2Sc = hero2;
        stageSc.Stage_3_Twin_1Sc = twin1;
        stageSc.Stage_3_Twin_2Sc = twin2;
        return stageSc;
    }

    // Stage 4: the earth shows hero 1, which leaves its orbit for HeroParent when launched and
    // bounces; hero 2 leaving its start box shows hero 3.
    static SGameObject_Stage_4 Stage4(GameObject stage, Dictionary<string, object> cScene)
    {
        Dictionary<string, object> cParts = Parts(stage, cScene);
        GameObject earth = Make("Earth", stage, 0, 0);
        SStage_4_HeroSpin_3 hero3 = Hero<SStage_4_HeroSpin_3>(earth, "Hero3", 200, cParts);
        SStage_4_HeroSpin_2 hero2 = Hero<SStage_4_HeroSpin_2>(earth, "Hero2", 160, cParts);
        SStage_4_HeroSpin_1 hero1 = Hero<SStage_4_HeroSpin_1>(earth, "Hero1", 120, cParts);
        hero3.HeroRoundGams.SetActive(false);
        hero1.HeroRoundGams.SetActive(false);
        hero1.gameObject.tag = "Stage_4_Hero";
        hero1.HeroBounceTypeGams = Make("BounceType", hero1.gameObject, 0, 0, false);
        hero1.NewHeroParent = Make("HeroParent", stage, 0, 0).transform;
        hero1.NextRocketGams = Make("NextRocket", stage, 0, -300, false);
        hero1.Hero_2Sc = hero2;
        hero2.Hero_1Sc = hero1;
        hero2.NextHeroGams = hero3.HeroRoundGams;
        hero3.SHero_2Sc = hero2;
        earth.AddComponent<Stage_4_EarthSetting>().Stage_4_Hero_1Gams = hero1.HeroRoundGams;
        SStage_4_Monster monster = Monster<SStage_4_Monster>(stage, "Monster1", 100, 300, cParts);
        monster.Stage_4_Hero_1Sc = hero1;
        monster.Stage_4_Hero_3Sc = hero3;
        SGameObject_Stage_4 stageSc = stage.AddComponent<SGameObject_Stage_4>();
        stageSc.Stage_4_Hero_1Sc = hero1;
        stageSc.Stage_4_Hero_2Sc = hero2;
        stageSc.Stage_4_Hero_3Sc = hero3;
        return stageSc;
    }

    // The parts every stage has: its stage UI and its end rocket, which climbs once shown.
    static Dictionary<string, object> Parts(GameObject stage, Dictionary<string, object> cScene)
    {
        GameObject rocket = Make("StageEndRocket", stage, 0, 0, false);
        GameObject endRocket = Make("EndRocket", rocket, 0, 0);
        endRocket.AddComponent<RocketFlight>();
        return new Dictionary<string, object>(cScene)
        {
            ["StageGams"] = Make("StageUI", stage, 0, 310, false),
            ["StageEndRocket"] = rocket,
            ["EndRocket"] = endRocket,
        };
    }

    // An orbit at the parent's centre, an arm and, at its end, the hero facing outward with its
    // sprite, collider (off until the hero's script shows it), trail, tween, type marker and
    // wall-death effect.
    static T Hero<T>(GameObject parent, string sName, float fRadius, Dictionary<string, object> cParts) where T : MonoBehaviour
    {
        GameObject round = Make(sName + "Round", parent, 0, 0);
        GameObject hero = Make(sName, Make(sName + "Arm", round, 0, fRadius), 0, 0);
        hero.tag = "Missile";
        BoxCollider col = hero.AddComponent<BoxCollider>();
        col.enabled = false;
        TweenAlpha tween = hero.AddComponent<TweenAlpha>();
        return Set(hero.AddComponent<T>(), new Dictionary<string, object>(cParts)
        {
            ["HeroRoundGams"] = round,
            ["HeroGams"] = hero,
            ["SHeroSprite"] = hero.AddComponent<UISprite>(),
            ["SHeroBCol"] = col,
            ["SHerobCol"] = col,
            ["SHeroTrail"] = hero.AddComponent<TrailRenderer>(),
            ["SHero2Tween"] = tween,
            ["SHero3Tween"] = tween,
            ["HeroNormalTypeGams"] = Make("NormalType", hero, 0, 0, false),
            ["HeroWallDieEffectGams"] = Make("WallDieEffect", hero, 0, 0, false),
        });
    }

    static T Monster<T>(GameObject stage, string sName, float x, float y, Dictionary<string, object> cParts) where T : MonoBehaviour
    {
        GameObject monster = Make(sName, stage, x, y);
        GameObject effect = Make("Effect", monster, 0, 0, false);
        return Set(monster.AddComponent<T>(), new Dictionary<string, object>(cParts)
        {
            ["SPlanetSprite"] = monster.AddComponent<UISprite>(),
            ["SPlanetBCol"] = monster.AddComponent<BoxCollider>(),
            ["EffectGams"] = effect,
            ["Effect"] = effect.AddComponent<ParticleSystem>(),
            ["PlusPointGams"] = Make("PlusPoint", monster, 0, 40, false),
            ["BombSound"] = monster.AddComponent<AudioSource>(),
        });
    }

    // Sets each of the script's public fields that the parts name, as a scene file does.
    static T Set<T>(T script, Dictionary<string, object> cParts)
    {
        foreach (FieldInfo f in typeof(T).GetFields())
        {
            if (cParts.TryGetValue(f.Name, out object value)) f.SetValue(script, value);
        }
        return script;
    }

    static GameObject Make(string sName, GameObject parent, float x, float y, bool bActive = true)
    {
        GameObject g = new GameObject(sName);
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        g.SetActive(bActive);
        return g;
    }
}

// The end rocket's flight animation: it climbs while shown.
public class RocketFlight : MonoBehaviour
{
    public float fSpeed = 400f;

    void Update()
    {
        transform.Translate(Vector3.up * fSpeed * Time.deltaTime);
    }
}

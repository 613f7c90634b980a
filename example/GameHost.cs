// The example host: does the engine's part and no more. It registers the game scene for build
// index 2 and loads it, runs frames of 1/60 s, and turns events into taps, physics contacts and
// NGUI button clicks, answering each with a status line.
using System;
using System.Collections.Generic;
using System.Globalization;
using MHomiLibrary;
using UnityEngine;
using Object = UnityEngine.Object;

public class GameHost
{
    /// <summary>
    /// One frame of game time, about 0.0167 s, so 60 frames make one second.
    /// </summary>
    public const float fFrameStep = 1f / 60f;

    /// <summary>
    /// The builder is registered before the load asks for its build index, and one frame runs on
    /// the loaded scene before any event arrives.
    /// </summary>
    public GameHost()
    {
        EngineLoop.RegisterScene(GameScene.nBuildIndex, GameScene.Build);
        Application.LoadLevel(GameScene.nBuildIndex);
        EngineLoop.Frame(fFrameStep);
    }

    /// <summary>
    /// The first word and the word count together pick the event: "tap 640 360" becomes the key
    /// "tap 3", so a tap with a missing or extra word falls to default. Frames and taps run their
    /// own frames and answer at once. Contacts and clicks give a refusal or null, and only null
    /// leads to one more frame before the status. An empty line has no words, so aWords[0] throws
    /// and the answer is unknown event.
    /// </summary>
    public string Handle(string sLine)
    {
        string[] aWords = sLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string sRefusal;
        try
        {
            // An event's name and how many words it has.
            switch (aWords[0] + " " + aWords.Length)
            {
                case "frames 2":
                    // Runs the given number of frames, none for zero or a negative count. Unlike
                    // Number, int.Parse here uses the current culture.
                    for (int i = int.Parse(aWords[1]); i > 0; i--) EngineLoop.Frame(fFrameStep);
                    return Status();
                case "tap 3":
                    Tap(Number(aWords[1]), Number(aWords[2]));
                    return Status();
                case "hit 3":
                    sRefusal = Contact(aWords[1], "OnTriggerEnter", target =>
                    {
                        // The other party is tagged with the event's third word and switched off
                        // at once, so FindObjectOfType and Find skip it. Its destruction is
                        // queued, and the BoxCollider added to it is what the target's
                        // OnTriggerEnter receives.
                        GameObject other = new GameObject("Contact") { tag = aWords[2] };
                        other.SetActive(false);
                        Object.Destroy(other);
                        return other.AddComponent<BoxCollider>();
                    });
                    break;
                case "bounce 4":
                    // The wall normal comes from the third and fourth words with z at 0, and the
                    // single contact point sits at the target's world position.
                    Vector3 normal = new Vector3(Number(aWords[2]), Number(aWords[3]), 0);
                    sRefusal = Contact(aWords[1], "OnCollisionEnter", target => new Collision
                    {
                        contacts = new[] { new ContactPoint { point = target.transform.position, normal = normal } },
                    });
                    break;
                case "click 2":
                    sRefusal = Click(aWords[1]);
                    break;
                default:
                    return "unknown event: " + sLine;
            }
        }
        catch (FormatException)
        {
            return "not a number in: " + sLine;
        }
        catch (IndexOutOfRangeException)
        {
            return "unknown event: " + sLine;
        }
        // A refused contact or click runs no frame, so the game stays as the previous event left
        // it.
        if (sRefusal != null) return sRefusal;
        EngineLoop.Frame(fFrameStep);
        return Status();
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same on every machine.
    /// </summary>
    static float Number(string sWord) { return float.Parse(sWord, CultureInfo.InvariantCulture); }

    // A press for one frame, the release the next. On the pause button, NGUI clicks it on the
    // release.
    static void Tap(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        EngineLoop.Frame(fFrameStep, true, false);
        SPauseBtn pauseBtn = Object.FindObjectOfType<SPauseBtn>();
        // The pause button counts only inside a band 100 px wide at the right edge and 200 px tall
        // at the top. On a 1280 by 720 screen, 1250,700 is inside (1250 > 1180 and 700 > 520) and
        // 640,360 is not.
        if (pauseBtn != null && x > Screen.width - 100 && y > Screen.height - 200) Call(pauseBtn.PauseBtn);
        EngineLoop.Frame(fFrameStep, false, true);
    }

    // A contact reaches an active object of the live stage copy whose collider is on; what it
    // meets is made for that object.
    static string Contact(string sName, string sMethod, Func<GameObject, object> makeArg)
    {
        // Only active objects of the current stage copy are found, so a name from a replaced or
        // inactive copy is refused.
        GameObject target = Find(LiveStage(), sName);
        if (target == null) return sName + " is not in the live stage";
        Collider col = target.GetComponent<Collider>();
        if (col == null || !col.enabled) return sName + "'s collider is off";
        // makeArg runs only after both checks pass, so a refused hit creates no contact object.
        target.SendMessage(sMethod, makeArg(target));
        return null;
    }

    // The pause window's buttons can be clicked only while it shows.
    static string Click(string sButton)
    {
        SPauseRetryBtn resume = Object.FindObjectOfType<SPauseRetryBtn>();
        // The pause window counts as shown only when an active resume button exists and the window
        // sits at local 0,0.
        bool bPauseShown = resume != null && Shown(resume.SPauseSceneGam);
        SGameOverRetryBtn retry = Object.FindObjectOfType<SGameOverRetryBtn>();
        switch (sButton)
        {
            case "resume" when bPauseShown:
                Call(resume.Retry);
                return null;
            case "home" when bPauseShown:
                Call(Object.FindObjectOfType<SHomeBtn>().Home);
                return null;
            // A retry needs only an active game-over retry button, whether or not the pause window
            // shows. Any other name, or a failed guard, falls through to the refusal.
            case "retry" when retry != null:
                Call(retry.Retry);
                return null;
        }
        return "no " + sButton + " button to click";
    }

    /// <summary>
    /// An exception from a click handler is logged and not rethrown, so Handle still runs its frame
    /// and returns a status.
    /// </summary>
    static void Call(Action onClick)
    {
        try
        {
            onClick();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    public static GameObject LiveStage()
    {
        // Null when there is no HStageMng or its current state is none of the four stages.
        switch (Object.FindObjectOfType<HStageMng>()?.GetCurrentScene())
        {
            case HStage1 stage: return stage.StageGam;
            case HStage2 stage: return stage.StageGam;
            case HStage3 stage: return stage.StageGam;
            case HStage4 stage: return stage.StageGam;
        }
        return null;
    }

    // The active object of that name under root.
    public static GameObject Find(GameObject root, string sName)
    {
        // Searches depth-first, parent before children, and the first match wins. An inactive
        // object hides its whole subtree, even children that are themselves active.
        if (root == null || !root.activeInHierarchy) return null;
        if (root.name == sName) return root;
        for (int i = 0; i < root.transform.childCount; i++)
        {
            GameObject found = Find(root.transform.GetChild(i).gameObject, sName);
            if (found != null) return found;
        }
        return null;
    }

    static bool Shown(GameObject window)
    {
        // Only an exact local 0,0 counts as shown, so a window parked at x -1000 reads as hidden.
        return window.transform.localPosition.x == 0 && window.transform.localPosition.y == 0;
    }

    public string Status()
    {
        HStageMng stageMng = Object.FindObjectOfType<HStageMng>();
        string sStatus;
        if (stageMng == null)
        {
            sStatus = "no game scene";
        }
        else
        {
            HGameMng gameMng = Object.FindObjectOfType<HGameMng>();
            GameObject camera = Object.FindObjectOfType<SCameraShake>().UIRoot3DCamera;
            GameClearEffect clear = Object.FindObjectOfType<GameClearEffect>();
            sStatus = string.Format(CultureInfo.InvariantCulture,
                "{0} {1} | nStageNum {2} | nPlanetPoint {3} | nPoint {4} | nDieCount {5} | labels {6} {7} {8} | pause {9} | ending {10} | clear effect {11} | camera {12},{13}",
                stageMng.GetCurrentScene()?.GetType().Name ?? "-", LiveStage()?.name ?? "-", gameMng.nStageNum,
                stageMng.nPlanetPoint, stageMng.nPoint, gameMng.nDieCount,
                Object.FindObjectOfType<PointMng>().PointLabel.text, Object.FindObjectOfType<GetPoint>().GetPointLabel.text,
                Object.FindObjectOfType<DieCount>().DieCountLabel.text,
                Shown(Object.FindObjectOfType<SPauseBtn>().PauseSceneGams) ? "shown" : "hidden",
                Shown(clear.ClearSceneGams) ? "shown" : "hidden", clear.ClearEffectGams.activeSelf ? "on" : "off",
                camera.transform.localPosition.x, camera.transform.localPosition.y);
            List<string> cSprites = new List<string>();
            Sprites(LiveStage(), cSprites);
            // Ordinal sorting makes the list independent of hierarchy order, so equal scenes give
            // equal status lines.
            cSprites.Sort(StringComparer.Ordinal);
            sStatus += " | sprites " + (cSprites.Count > 0 ? string.Join(" ", cSprites) : "-");
        }
        MGameSoundMng sound = Object.FindObjectOfType<MGameSoundMng>();
        sStatus += " | timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture)
            + " | bgm " + Playing(sound?.BgmSound) + " | sfx " + Playing(sound?.EffectSound);
        if (EngineLoop.cLog.Count > 0) sStatus += " | log: " + string.Join("; ", EngineLoop.cLog);
        // The log is cleared after every status, so each answer carries only entries logged since
        // the previous one.
        EngineLoop.cLog.Clear();
        return sStatus;
    }

    // Each active object under root whose sprite shows, with its world position in whole pixels.
    static void Sprites(GameObject root, List<string> cSprites)
    {
        if (root == null || !root.activeInHierarchy) return;
        UISprite sprite = root.GetComponent<UISprite>();
        if (sprite != null && sprite.enabled)
        {
            Vector3 position = root.transform.position;
            // Math.Round rounds halves to even, so an x of 2.5 prints 2 and 3.5 prints 4.
            cSprites.Add(root.name + " " + (int)Math.Round(position.x) + "," + (int)Math.Round(position.y));
        }
        for (int i = 0; i < root.transform.childCount; i++) Sprites(root.transform.GetChild(i).gameObject, cSprites);
    }

    static string Playing(AudioSource source)
    {
        if (source == null || !source.isPlaying) return "-";
        return source.clip.name + (source.loop ? " (loop)" : "");
    }
}

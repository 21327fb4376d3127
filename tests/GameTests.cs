/*
 * Drives the game end to end through the host's text commands (scenes, clicks on named handlers,
 * keys, pushed messages), advances the virtual clock with Wait and reads fields by name path with
 * Get to check screens, texts, sprites, audio and the server's stored data. xUnit makes a new
 * instance per test, so each test starts from the base constructor's reset state. ToGame walks the
 * menus into the countdown, Step seeds the step total so one key lands on an exact count, and
 * ExitToResult ends a run.
 */
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using UIType = ALNOZOMsgEnum.UIType;

public class GameTests : GameTest
{
    /// <summary>
    /// Returns the first object of type T found, or null when there is none, so tests can check
    /// that a scene's objects appeared or were destroyed.
    /// </summary>
    static T One<T>() => Object.FindObjectsOfType(typeof(T)).Cast<T>().FirstOrDefault();

    static AudioSource Audio(string name) => Get<AudioSource>(AudioManager.Instance, name);

    static UIType Screen => UIBase.curretnUI.uiType;

    /// <summary>
    /// Asks the in-process server for the user's stored data and reads body.countStep, so a test
    /// checks what the game uploaded rather than what it shows.
    /// </summary>
    int ServerSteps(string id) => (int)JsonNode.Parse(new HttpClient().GetStringAsync(server.BaseUrl + "/user/game/get/userdata/" + id).Result)["body"]["countStep"];

    /// <summary>
    /// Sets a logged-in user directly; with a user set, the start button skips the friend tip that
    /// ToGame(false) has to click through.
    /// </summary>
    static void User() => MD.userInfo = new DataClass.UserData { id = "u1", vipId = "v1", nickName = "Ann" };

    /// <summary>Main menu → (friend tip → try) → music type 1 → start twice; ends in MainGame during the countdown.</summary>
    static void ToGame(bool user = true)
    {
        Start();
        if (user) User();
        Run("click UIMainOperationManager.OnBtnStartRunClick");
        Wait(1);
        if (!user) { Run("click UIFriendTipOperationManager.OnBtnTryClick"); Wait(1); }
        Run("click UISelectMusicTypeOperationManager.OnBtnType1Click");
        Wait(1);
        // The first start click plays the selected song's preview; a second click on the same song
        // enters the game, as the first test checks.
        Run("click UIStartRunOperationManager.OnBtnStartClick");
        Run("click UIStartRunOperationManager.OnBtnStartClick");
        Wait(1);
    }

    /// <summary>
    /// The key press adds one to the seeded total, so Step(499) lands on 500 and Step(99, "E") on
    /// 100.
    /// </summary>
    static void Step(int before, string key = "I")
    {
        MD_Net.GameTotalSteps = before;
        Run("key " + key);
    }

    static void ExitToResult()
    {
        Run("key Escape");
        Run("click UIExitOperationManager.OnBtnExitClick");
    }

    [Fact]
    public void MusicTypeListCarouselAndStart()
    {
        Start();
        User();
        Run("click UIMainOperationManager.OnBtnStartRunClick");
        Wait(1);
        Run("click UISelectMusicTypeOperationManager.OnBtnType2Click");
        Wait(1);
        Assert.Equal(UIType.UIStartRun, Screen);
        GameObject[] cards = Get<GameObject[]>(UIStartRun.Instance, "opertaionManager", "songsPan", "go_SongsItems");
        UIStartRunMusicItem[] items = cards.Select(c => c.GetComponent<UIStartRunMusicItem>()).ToArray();
        Assert.Equal(new[] { "节拍", "冲刺" }, items.Select(i => Text(i, "txt_Name")));
        Assert.All(items, i => Assert.NotSame(Get<Texture2D>(i, "tex2DDefault"), Get<RawImage>(i, "rawImg_Cover").texture));
        // Each card as x position/y rotation, e.g. 520/80 for a card one slot right, turned 80
        // degrees.
        string Xs() => string.Join(",", cards.Select(c => c.transform.localPosition.x + "/" + c.transform.eulerAngles.y));
        Assert.Equal("0/0,520/80", Xs());
        // Left on the first card leaves the carousel as it was: no wrap-around.
        Run("click UIStartRunOperationManager.OnBtnLeftClick");
        Wait(0.3f);
        Assert.Equal("0/0,520/80", Xs());
        Run("click UIStartRunOperationManager.OnBtnRightClick");
        // Input is off while the 0.3 s slide runs and back on when it ends; the cards shift 520
        // left and turn 80 degrees.
        Assert.False(EventSystemController.canInput);
        Wait(0.3f);
        Assert.True(EventSystemController.canInput);
        Assert.Equal("-520/-80,0/0", Xs());
        Run("click UIStartRunOperationManager.OnBtnRightClick");
        Wait(0.3f);
        Assert.Equal("-520/-80,0/0", Xs());
        Assert.Equal(1, MD.musicIndex);
        bool? cover = null;
        // A missing file is expected to reach the callback with ok false within 0.1 s, not leave
        // it null.
        DataServerUnity.Instance.Get(server.BaseUrl + "/files/none.png", (bool ok, Texture2D tex) => cover = ok);
        Wait(0.1f);
        Assert.False(cover);

        Run("click UIStartRunOperationManager.OnBtnStartClick");
        Assert.True(Audio("audioSource_Main").isPlaying && !Audio("audioSource_Main").loop);
        Run("click UIStartRunOperationManager.OnBtnLeftClick");
        Wait(0.3f);
        // After moving back to the first song, one start click only previews it, so the screen
        // stays on UIStartRun.
        Run("click UIStartRunOperationManager.OnBtnStartClick");
        Wait(1);
        Assert.Equal(UIType.UIStartRun, Screen);
        Run("click UIStartRunOperationManager.OnBtnStartClick");
        Wait(1);
        Assert.True(GameController.Instance);
        Assert.Equal(UIType.UICountDown, Screen);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void EmptySongListKeepsInput()
    {
        Start();
        User();
        Run("click UIMainOperationManager.OnBtnStartRunClick");
        Wait(1);
        // With the first type's id changed to 9 before it is chosen, the arrows are checked to
        // keep input on and the index at 0.
        MD.musicTypeData[0].id = "9";
        Run("click UISelectMusicTypeOperationManager.OnBtnType1Click");
        Wait(1);
        Assert.Equal(UIType.UIStartRun, Screen);
        Run("click UIStartRunOperationManager.OnBtnRightClick");
        Assert.True(EventSystemController.canInput);
        Run("click UIStartRunOperationManager.OnBtnLeftClick");
        Assert.True(EventSystemController.canInput);
        Assert.Equal(0, MD.musicIndex);
    }

    [Fact]
    public void LoadingLoadsTheNamedScene()
    {
        Start();
        // The loading scene comes first: at 0.3 s it is up, the menu gone and its music stopped;
        // by 0.8 s the game scene has replaced it.
        GameSceneController.LoadScene(GameSceneController.SceneType.MainGame);
        Wait(0.3f);
        Assert.NotNull(One<GameLoadingController>());
        Assert.Null(One<UIMain>());
        Assert.False(Audio("audioSource_Main").isPlaying);
        Wait(0.5f);
        Assert.Null(One<GameLoadingController>());
        Assert.NotNull(One<GameController>());
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void GameCountsDownCountsStepsUploadsAndPauses()
    {
        ToGame();
        GameController g = GameController.Instance;
        Text count = Get<Text>(UICountDown.Instance, "opertaionManager", "txt_CountDown"), score = Get<Text>(g, "gameScoreControlelr", "txt_Score");
        Assert.Equal("3", count.text);
        Assert.Equal("countdown", Audio("audioSource_Main").clip.name);
        Run("key I");
        Wait(1);
        Assert.Equal("2", count.text);
        Wait(1);
        Assert.Equal("1", count.text);
        Assert.Equal(0, MD_Net.GameTotalSteps);
        Wait(1);
        // The six keys I, J, L, E, K and D together add six steps.
        foreach (char k in "IJLEKD") Run("key " + k);
        Assert.Equal(6, MD_Net.GameTotalSteps);
        Assert.Equal("6", score.text);
        Assert.True(score.transform.localScale.x > 1.4f);
        Assert.Equal("foot", Audio("audioSource_Effect").clip.name);
        Assert.Equal("silent.wav", Audio("audioSource_Main").clip.name);
        CanvasGroup foot = Get<CanvasGroup>(g, "gameFootController", "canvasGroup_LeftFoot");
        Step(6);
        Wait(0.2f);
        Assert.Equal(1, foot.alpha);
        Wait(0.65f);
        Assert.Equal(1, score.transform.localScale.x);
        Assert.InRange(foot.transform.localPosition.y, -262, -258);
        Assert.Equal("00:01", Text(g, "gameTimeController", "txt_Time"));

        // Landing on 100 uploads at once, with no Wait, since UnityWebRequest.Send blocks here;
        // 100 steps give 4.3 kcal, 0.043 per step.
        Step(99, "E");
        Assert.Equal(100, ServerSteps("u1"));
        Assert.Equal(4.3f, MD_Net.BurnCalories, 3);
        // Escape pauses: time scale 0, music stopped, and a key pressed while paused adds nothing.
        Run("key Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Audio("audioSource_Main").isPlaying);
        Run("key I");
        Assert.Equal(100, MD_Net.GameTotalSteps);
        Run("click UIExitOperationManager.OnBtnContinueClick");
        Assert.True(Audio("audioSource_Main").isPlaying);
        Run("key I");
        Assert.Equal(101, MD_Net.GameTotalSteps);
        ExitToResult();
        Assert.Equal(UIType.UIResult, Screen);
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void TrackColoursChangeOnExactMilestones()
    {
        ToGame(false);
        Wait(3.2f);
        object track = Get<object>(GameController.Instance, "gameRunningMachineController");
        // Sprite names of the track, outer light and inner light images; a null sprite gives an
        // empty name, so ",," means none is set.
        string Colours() => string.Join(",", new[] { "img_TrackColor1", "img_LeftLight", "img_LeftLightIn" }.Select(f => Get<Image>(track, f).sprite?.name));
        // 499 steps set nothing and the 500th sets index 0 on all three; 1000 moves only track and
        // inner light to 1, 2000 gives track 2 with outer light 1, and 3000 track 3.
        Step(498);
        Assert.Equal(",,", Colours());
        Step(499);
        Assert.Equal("track0,line0,lineIn0", Colours());
        Wait(1.2f);
        Assert.Equal(0, Get<CanvasGroup>(track, "canvasGroup_TrackFX").alpha);
        Step(999);
        Assert.Equal("track1,line0,lineIn1", Colours());
        Step(1999);
        Assert.Equal("track2,line1,lineIn2", Colours());
        Step(2999);
        Assert.Equal("track3,line1,lineIn3", Colours());
        // With the sprite cleared, 3500 leaves it unset while 4000 sets a track sprite again; only
        // the name's prefix is checked.
        Get<Image>(track, "img_TrackColor1").sprite = null;
        Step(3499);
        Assert.Null(Get<Image>(track, "img_TrackColor1").sprite);
        Step(3999);
        Assert.StartsWith("track", Get<Image>(track, "img_TrackColor1").sprite.name);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void GuestRunEndsAtFiveMinutes()
    {
        ToGame(false);
        Wait(3.2f);
        foreach (char k in "IEIEIE") Run("key " + k);
        // After 295 more seconds the countdown screen is back for the run's end, and 1.5 s later
        // the result shows 04分56秒 with no rank line.
        Wait(295);
        Assert.Equal(UIType.UICountDown, Screen);
        Wait(1.5f);
        Assert.Equal(UIType.UIResult, Screen);
        Assert.False(Audio("audioSource_Main").isPlaying);
        object result = Get<object>(UIResult.Instance, "opertaionManager");
        Assert.Equal("6步", Text(result, "txt_Steps"));
        Assert.Equal("04分56秒", Text(result, "txt_RunTime"));
        Assert.Equal("", Text(result, "txt_OverInfo"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void UserRunEndsAtOneHour()
    {
        ToGame();
        Wait(3.2f);
        // Runs the clock in 1 s steps until Duration reaches 3599; the 4000 cap ends the loop if
        // it never does.
        for (int i = 0; i < 4000 && MD_Net.Duration < 3599; i++) Wait(1);
        Assert.Equal("59:59", Text(GameController.Instance, "gameTimeController", "txt_Time"));
        Assert.Equal(UIType.UICountDown, Screen);
        Wait(1.1f);
        Assert.Equal(UIType.UIResult, Screen);
        Assert.Equal("60分00秒", Text(UIResult.Instance, "opertaionManager", "txt_RunTime"));
        Assert.False(Audio("audioSource_Main").isPlaying);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void ResultUploadsRemainderShowsRankReplaysAndExits()
    {
        ToGame();
        Wait(3.2f);
        // Step(99) lands on 100, which uploads, and Step(122, "E") on 123; after the result screen
        // the server is expected to hold 123, and 123 × 0.043 gives 5.289 kcal.
        Step(99);
        Step(122, "E");
        Wait(5);
        ExitToResult();
        Wait(0.5f);
        object result = Get<object>(UIResult.Instance, "opertaionManager");
        Assert.Equal("123步", Text(result, "txt_Steps"));
        Assert.Equal("5.289千卡", Text(result, "txt_Kaloli"));
        Assert.Equal("00分05秒", Text(result, "txt_RunTime"));
        Assert.Equal("100% 的玩家！", Text(result, "txt_OverInfo"));
        Assert.Equal(123, ServerSteps("u1"));

        // Replay goes straight to a new countdown with the step total back at 0; exit from the
        // next result returns to the main menu.
        Run("click UIResultOperationManager.OnBtnReplayClick");
        Wait(1);
        Assert.Equal(UIType.UICountDown, Screen);
        Assert.Equal(0, MD_Net.GameTotalSteps);
        Wait(3.2f);
        ExitToResult();
        Run("click UIResultOperationManager.OnBtnExitClick");
        Wait(3);
        Assert.Equal(UIType.UIMain, Screen);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void RankShareIsTruncatedAndZeroWithoutPlayers()
    {
        ToGame(false);
        string Rank(int count, int rank)
        {
            UIResult.Instance.ShowRank(new DataClass.UserRank { count = count, userRank = rank });
            return Text(UIResult.Instance, "opertaionManager", "txt_OverInfo");
        }
        // Rank 2 of 6 is expected as 66%, with no decimals, and an empty ranking of count 0 as 0%.
        Assert.Equal("66% 的玩家！", Rank(6, 2));
        Assert.Equal("0% 的玩家！", Rank(0, 0));
    }

    [Fact]
    public void SceneEffects()
    {
        // Input is turned off first, so the check after Start shows the main menu turning it back
        // on.
        EventSystemController.canInput = false;
        User();
        Start();
        Assert.True(EventSystemController.canInput);
        string Effect() => Audio("audioSource_Effect").clip.name;
        Run("click UIButtonAudio.OnBtnClickAudio");
        Assert.Equal("click", Effect());
        Run("click UIButtonAudio.OnBtnUIChangeClickAudio");
        Assert.Equal("change", Effect());
        Run("click UIButtonAudio.OnBtnUIEnterClickAudio");
        Assert.Equal("enter", Effect());
        Transform button = One<UIButton>().transform;
        Run("click UIButton.SelectScale");
        Assert.Equal("(1.1, 1.1, 1.1)", button.localScale.ToString());
        Run("click UIButton.DeSelectScale");
        Assert.Equal("(1, 1, 1)", button.localScale.ToString());

        // A FrameAnim on two sprites, run once: 0.5 s later it rests on the last frame b and has
        // called back once.
        FrameAnim once = new GameObject("anim").AddComponent<FrameAnim>();
        once.sprites = new[] { new Sprite { name = "a" }, new Sprite { name = "b" } };
        int called = 0;
        once.ShowAnim(() => called++);
        Wait(0.5f);
        Assert.Equal(("b", 1), (once.img.sprite.name, called));

        // A pushed message of type 2 gives a system-info item whose frame animation loops; of 20
        // frames, the last 10 are expected to show exactly frame0, frame1 and frame2.
        Run("push {\"type\":\"2\",\"message\":\"hi\"}");
        FrameAnim loop = Get<FrameAnim>(Get<UISystemInfoItem[]>(UISystemInfo.Instance, "operationManager", "infoPan", "items")[0], "frameAnim");
        var seen = Enumerable.Range(0, 20).Select(_ => { Wait(Engine.frameTime); return loop.img.sprite.name; }).ToList();
        Assert.Equal(new[] { "frame0", "frame1", "frame2" }, seen.Skip(10).Distinct().OrderBy(n => n));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void DOTweenScenes()
    {
        Start();
        Run("scene Basics");
        Basics b = One<Basics>();
        Wait(1);
        Assert.Equal("(-2, 2, 0)|(-2, 2, 0)", b.cubeA.position + "|" + b.cubeB.position);
        Wait(0.5f);
        Assert.Equal("(-1.5, 1.5, 0)|(-1.5, 1.5, 0)", b.cubeA.position + "|" + b.cubeB.position);

        Run("scene Sequences");
        Transform t = One<Sequences>().target;
        string Pose() => t.position + " " + t.eulerAngles + " " + t.localScale;
        // The target's pose at 1, 2 and 2.5 s: between the last two, x goes from 4 to 3.75 and y
        // scale from 0.2 to 0.4; 6 s later it is back at the origin with no rotation.
        Wait(1);
        Assert.Equal("(3, 2, 0) (0, 135, 0) (1, 1, 1)", Pose());
        Wait(1);
        Assert.Equal("(4, 2, 0) (0, 135, 0) (1, 0.2, 1)", Pose());
        Wait(0.5f);
        Assert.Equal("(3.75, 2, 0) (0, 135, 0) (1, 0.4, 1)", Pose());
        Wait(6);
        Assert.Equal("(0, 0, 0) (0, 0, 0)", t.position + " " + t.eulerAngles);
        Assert.Empty(Engine.errors);
    }
}

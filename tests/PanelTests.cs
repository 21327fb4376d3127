/*
 * Tests the audio settings, buy screen, logout, push messages, announcement scrolling and a few
 * shared helpers. Each test starts the game, drives it with Run clicks or push messages, waits for
 * transitions, and then reads UI state through Get and Text by object path. Most tests end by
 * checking that Engine.errors stayed empty.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using UI = ALNOZOMsgEnum.UIType;

public class PanelTests : GameTest
{
    /// <summary>
    /// Returns the object itself rather than its name, so tests compare it by identity with
    /// Assert.Same.
    /// </summary>
    static GameObject Selected => EventSystem.current.currentSelectedGameObject;

    static AudioSource EffectSource => Get<AudioSource>(AudioManager.Instance, "audioSource_Effect");

    /// <summary>
    /// The panel's item slots in display order. Slots without a message stay inactive.
    /// </summary>
    static UISystemInfoItem[] InfoItems => Get<UISystemInfoItem[]>(UISystemInfo.Instance, "operationManager", "infoPan", "items");

    static void OpenAudioSetting()
    {
        Run("click UIMainOperationManager.OnBtnAudioSettingClick");
        Wait(1);
        Assert.Equal(UI.UIAudioSetting, UIBase.curretnUI.uiType);
    }

    [Fact]
    public void AudioSettingAppliesEffectVolumeAtOnce()
    {
        Start();
        OpenAudioSetting();
        Assert.Same(Get<Button>(UIAudioSetting.Instance, "opertaionManager", "btn_OK").gameObject, Selected);
        // Each Minus lowers the effect volume by 0.1 and applies it at once, before OK is pressed.
        Run("click UIAudioSettingOperationManager.Minus");
        Assert.Equal(0.9f, EffectSource.volume, 3);
        Run("click UIAudioSettingOperationManager.Minus");
        // Minus then Plus returns the volume to 0.9, so the steps are symmetric. Comparing to
        // three digits absorbs float drift.
        Run("click UIAudioSettingOperationManager.Plus");
        Assert.Equal(0.9f, EffectSource.volume, 3);
        Run("click UIAudioSettingOperationManager.OnBtnOKClick");
        Wait(2);
        Assert.Equal(UI.UIMain, UIBase.curretnUI.uiType);
        Assert.Equal(0.9f, EffectSource.volume, 3);
        OpenAudioSetting();
        Run("click UIAudioSettingOperationManager.OnBtnBackClick");
        Wait(2);
        Assert.Equal(UI.UIMain, UIBase.curretnUI.uiType);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void EffectVolumeIsClampedAtBothEnds()
    {
        Start();
        OpenAudioSetting();
        // Plus at full volume stays at 1. Twelve Minus clicks from 1 stop at 0 after ten steps
        // instead of going negative.
        Run("click UIAudioSettingOperationManager.Plus");
        Assert.Equal(1f, EffectSource.volume);
        for (int i = 0; i < 12; i++) Run("click UIAudioSettingOperationManager.Minus");
        Assert.Equal(0f, EffectSource.volume);
        Run("click UIAudioSettingOperationManager.Plus");
        Assert.Equal(0.1f, EffectSource.volume, 3);
    }

    [Fact]
    public void BuyShowsQRCodeOfFittings()
    {
        Start();
        Run("click UIMainOperationManager.OnBtnBuyClick");
        Wait(1);
        Assert.Equal(UI.UIBuy, UIBase.curretnUI.uiType);
        Assert.Same(Get<Button>(UIBuy.Instance, "opertaionManager", "btn_Back").gameObject, Selected);
        Texture2D qr = (Texture2D)Get<RawImage>(UIBuy.Instance, "opertaionManager", "rawImg_QRCode").texture;
        Assert.Equal((256, 256), (qr.width, qr.height));
        // Renders the text with the game's own QR tool and compares all 65536 pixels. The negative
        // check below proves the comparison can tell two different codes apart.
        bool SameAs(string text)
        {
            Texture2D t = ZXingQRCodeTool.CreateQRCode(text);
            return Enumerable.Range(0, 256 * 256).All(i => qr.GetPixel(i % 256, i / 256).Equals(t.GetPixel(i % 256, i / 256)));
        }
        Assert.True(SameAs(server.BaseUrl + "/buy"));
        Assert.False(SameAs(server.BaseUrl + "/other"));
        Run("click UIBuyOperationManager.OnBtnBackClick");
        Wait(2);
        Assert.Equal(UI.UIMain, UIBase.curretnUI.uiType);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void LogoutResetsToGuest()
    {
        // Uploads 40 steps for u1 before Start, so the logged-in main screen has a known count for
        // today.
        new HttpClient().PostAsync(server.BaseUrl + "/gameData/game/upload",
            new StringContent("{\"userId\":\"u1\",\"stepNumber\":\"40\"}", Encoding.UTF8, "application/json")).Wait();
        Start();
        LoginAsBoundUser();
        string file = Path.Combine(Path.GetDirectoryName(dataPath), "userLogin.txt");
        Assert.True(File.Exists(file));
        Run("click UILoginSuccessOperationManager.OnBtnBackClick");
        Wait(2);
        Assert.Equal("40", Text(UIUserInfo.Instance, "operationManager", "txt_TodayRunSteps"));
        Assert.Contains("已激活", Text(UINotice.Instance, "operationManager", "txt_Info"));
        Run("click UIMainOperationManager.OnBtnLogOutClick");
        Wait(2);
        Assert.Equal(UI.UILogOut, UIBase.curretnUI.uiType);
        Run("click UILogOutOperationManager.OnBtnLogOutClick");
        Wait(3);
        // Logout must clear the user, both step counts, the head icon and the saved login file. It
        // must also put the user panel back to guest text with the default icon texture.
        Assert.Null(MD.userInfo);
        Assert.Equal((0, 0), (MD.todaySum, MD.countStep));
        Assert.Null(MD.headIcon);
        Assert.False(File.Exists(file));
        object user = Get<object>(UIUserInfo.Instance, "operationManager");
        Assert.Equal(("游客", "0", "0"), (Text(user, "txt_Name"), Text(user, "txt_TodayRunSteps"), Text(user, "txt_TotalRunSteps")));
        Assert.Same(Get<Texture2D>(user, "tex2D_DefaultIcon"), Get<RawImage>(user, "rawImg_HeadIcon").texture);
        Assert.Equal(UI.UIMain, UIBase.curretnUI.uiType);
        Assert.True(Get<CanvasGroup>(UIMain.Instance, "canvasGroup_Register").gameObject.activeSelf);
        Assert.True(Get<GameObject>(UINotice.Instance, "go_Menu").activeSelf);
        Assert.Contains("未激活", Text(UINotice.Instance, "operationManager", "txt_Info"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void PushMessagesReachListOrAnnouncement()
    {
        Start();
        // A type 0 push becomes a list line with the step count in yellow rich text.
        Run("push {\"type\":\"0\",\"steps\":\"120\",\"userName\":\"Bob\"}");
        Wait(0.1f);
        Assert.Equal("Bob今日跑了<color=#ffff00ff>120</color>步!", Text(InfoItems[0], "txt_Info"));
        Run("push {\"type\":\"2\",\"message\":\"新歌上线\"}");
        // Types 0 and 2 go to the list, type 1 replaces the announcement, and type 3 is dropped,
        // leaving two list entries.
        Run("push {\"type\":\"3\",\"message\":\"ignored\"}");
        Run("push {\"type\":\"1\",\"message\":\"hello\"}");
        Assert.True(Get<GameObject>(UISystemInfo.Instance, "go_Menu").activeSelf);
        Assert.Equal("新歌上线", Text(InfoItems[1], "txt_Info"));
        Assert.Equal(new[] { true, true, false }, InfoItems.Take(3).Select(i => i.gameObject.activeSelf));
        Assert.Equal(2, MD.pushListData.Count);
        Assert.Equal("hello", Text(UIAnnouncement.Instance, "operationManager", "txt_Info"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void PushListKeepsSixNewest()
    {
        Start();
        // Eight pushes go in, but only the six newest stay, in arrival order. m1 and m2 fall out.
        for (int i = 1; i <= 6; i++) Run("push {\"type\":\"2\",\"message\":\"m" + i + "\"}");
        Run("push {\"type\":\"0\",\"steps\":\"5\",\"userName\":\"Bob\"}");
        Run("push {\"type\":\"2\",\"message\":\"m7\"}");
        Assert.Equal(new[] { "m3", "m4", "m5", "m6", "Bob今日跑了<color=#ffff00ff>5</color>步!", "m7" }, InfoItems.Select(i => Text(i, "txt_Info")));
        Assert.Equal(6, MD.pushListData.Count);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void AnnouncementScrollsLeftThreeTimesThenRests()
    {
        Start();
        Transform item = Get<Transform>(UIAnnouncement.Instance, "operationManager", "tr_AnnouncementItem");
        Run("push {\"type\":\"1\",\"message\":\"hello\"}");
        Wait(1);
        // The item rests at x 600 and scrolls left, so after 1 s it lies between 400 and 590.
        Assert.InRange(item.localPosition.x, 400f, 590f);
        Wait(60);
        Assert.InRange(item.localPosition.x, -800f, 590f);
        Wait(25);
        // After three passes it returns to 600 and stays there.
        Assert.Equal(600f, item.localPosition.x);
        Wait(30);
        Assert.Equal(600f, item.localPosition.x);

        // A second notice during the first's scroll: only the new one moves, 1340 units in 740 / 30 s.
        Run("push {\"type\":\"1\",\"message\":\"hello\"}");
        Wait(10);
        Run("push {\"type\":\"1\",\"message\":\"hi\"}");
        Wait(20);
        // The second push restarts the scroll, so the item sits where one scroll begun then would
        // be. After 20 s of a 24.67 s pass it has moved about 1086.5 units, to x about -486.5.
        float single = 600 - 1340 * 20 / (740 / 30f);
        Assert.InRange(item.localPosition.x, single - 5, single + 5);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void PublicHelpers()
    {
        // The hash comes back as uppercase hex.
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", MD5Tool.GenerateMD5("abc"));
        Assert.Equal("服务器错误", ErrorCode.ErrorInfo(-1));
        // An unknown code maps to an empty string.
        Assert.Equal(string.Empty, ErrorCode.ErrorInfo(404));
        int calls = 0;
        string got = null;
        ALNOZOMsg msg = new ALNOZOMsg("PanelTestEvent", 7);
        Action<string, ALNOZOMsg> handler = (type, m) => { calls++; got = type; Assert.Same(msg, m); };
        // The handler is registered only for NetMessage. The UIMessage broadcast misses it, and
        // after removal the last broadcast does too, leaving exactly one call.
        MsgSystem.AddEvent(MsgType.NetMessage, "PanelTestEvent", handler);
        MsgSystem.Broadcast(MsgType.NetMessage, msg);
        MsgSystem.Broadcast(MsgType.UIMessage, msg);
        MsgSystem.RemoveEvent(MsgType.NetMessage, "PanelTestEvent", handler);
        MsgSystem.Broadcast(MsgType.NetMessage, msg);
        Assert.Equal((1, "NetMessage"), (calls, got));
    }
}

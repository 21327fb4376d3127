// Main menu, login and registration, start flow, error popup and connecting overlay (jobs 1-7, 16-19, 23, 24).
using System.IO;
using System.Net.Http;
using GameServer;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

public class MenuTests : GameTest
{
    /// <summary>
    /// One client is shared by every test in the class. It plays the phone side of the flow against
    /// the test server, such as opening the scan link or uploading run data.
    /// </summary>
    static readonly HttpClient http = new HttpClient();

    /// <summary>
    /// Each navigation step both acts and checks. It clicks the named handler, waits 1.5 s for the
    /// screen transition to finish, then asserts which screen the game now considers current.
    /// </summary>
    static void Go(string click, string screen)
    {
        Run("click " + click);
        Wait(1.5f);
        Assert.Equal(screen, Screen);
    }

    /// <summary>
    /// Reads the enum type of UIBase.curretnUI as its name, so it can be compared with plain
    /// strings.
    /// </summary>
    static string Screen => UIBase.curretnUI.uiType.ToString();

    /// <summary>
    /// This is null when nothing has focus, which the connecting-overlay test relies on. Otherwise
    /// it is the focused object's name, written in the dotted form the tests compare against.
    /// </summary>
    static string Selected => EventSystem.current.currentSelectedGameObject?.name;

    /// <summary>
    /// Reads activeSelf, the object's own flag, not whether its parents are active too.
    /// </summary>
    static bool Shown(object o, params string[] path) => Get<GameObject>(o, path).activeSelf;

    /// <summary>
    /// This is null while the error popup's menu object is inactive, otherwise the popup's message
    /// text. Asserting null therefore proves a popup was dismissed or never raised.
    /// </summary>
    static string Popup => Shown(UIErrorInfo.Instance, "go_Menu") ? Text(UIErrorInfo.Instance, "operationManager", "txt") : null;

    /// <summary>
    /// Returns the row's local position as text, or "hidden" when the row is inactive, so a whole
    /// menu layout can be checked in one comparison.
    /// </summary>
    static string Row(string name)
    {
        Transform t = Get<CanvasGroup>(UIMain.Instance, name).transform;
        return t.gameObject.activeSelf ? t.localPosition.ToString() : "hidden";
    }

    /// <summary>
    /// A GET on the QR link counts as the scan. The reply body is ignored.
    /// </summary>
    string Scan() => http.GetStringAsync(MD.wxQRCode).Result;

    static string Decode(Texture2D t)
    {
        // Turns each pixel's red channel into one grey byte. Rows are read top-first because
        // GetPixel counts y from the bottom: in a 256 by 256 texture, index 256 reads pixel (0,
        // 254).
        byte[] g = new byte[t.width * t.height];
        for (int i = 0; i < g.Length; i++) g[i] = (byte)(t.GetPixel(i % t.width, t.height - 1 - i / t.width).r * 255);
        // PURE_BARCODE tells ZXing the image holds only the code with no surrounding picture, so
        // no search for finder patterns is needed.
        return new QRCodeReader().decode(new BinaryBitmap(new HybridBinarizer(new RGBLuminanceSource(g, t.width, t.height, RGBLuminanceSource.BitmapFormat.Gray8))),
            new System.Collections.Generic.Dictionary<DecodeHintType, object> { [DecodeHintType.PURE_BARCODE] = true }).Text;
    }

    [Fact]
    public void GuestStart()
    {
        Start();
        Assert.Equal("UIMain", Screen);
        Assert.Equal("UIMain.opertaionManager.btn_StartRun", Selected);
        Assert.Equal("1.0.0", Text(VersionInfo.Instance, "txt_VersionName"));
        Assert.Equal("1", Text(VersionInfo.Instance, "txt_ChannelNum"));
        Assert.Equal("[公告]未激活，请扫码注册", Text(UINotice.Instance, "operationManager", "txt_Info"));
        Assert.Equal("欢迎来到跑步音乐游戏", Text(UIAnnouncement.Instance, "operationManager", "txt_Info"));
        Assert.True(File.Exists(ADDownloadTool.ADTexPath));
        Assert.False(Shown(UIAD.Instance, "go_Menu"));
        Assert.True(Shown(UIUpdateApk.Instance, "go_Menu"));
        // Rows sit 120 units apart. As a guest, Register takes the slot below Start and LogOut is
        // hidden, so AudioSetting and Buy close up to -240 and -360.
        Assert.Equal(new[] { "(100, 0, 0)", "(100, -120, 0)", "hidden", "(100, -240, 0)", "(100, -360, 0)" },
            new[] { Row("canvasGroup_Start"), Row("canvasGroup_Register"), Row("canvasGroup_LogOut"), Row("canvasGroup_AudioSetting"), Row("canvasGroup_Buy") });
        AudioSource music = AudioManager.Instance.GetMainAudioSource();
        Assert.True(music.isPlaying && music.loop);
        // Even the guest main screen keeps a looping main audio source running, here with the
        // silent clip.
        Assert.Equal("silent.wav", music.clip.name);
        Assert.Equal(new[] { "流行", "电子" }, MD.musicTypeData.ConvertAll(t => t.name));
        Assert.Equal("游客", Text(UIUserInfo.Instance, "operationManager", "txt_Name"));
        Assert.Equal("0", Text(UIUserInfo.Instance, "operationManager", "txt_TotalRunSteps"));
        Assert.Null(Popup);
        // Engine.errors collects errors the game logged during the run, so ending a test with this
        // check fails it on any hidden exception.
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void SavedLoginAtNextStart()
    {
        Start();
        LoginAsBoundUser();
        Go("UILoginSuccessOperationManager.OnBtnBackClick", "UIMain");
        // Uploads a run for u1 after the login, so the restart's step fetch has 150 steps to show
        // as both today's and total count.
        http.PostAsync(server.BaseUrl + "/gameData/game/upload", new StringContent(
            "{\"userId\":\"u1\",\"duration\":\"60\",\"stepNumber\":\"150\",\"burnCalories\":\"6\"}")).Result.EnsureSuccessStatusCode();
        // Clearing the in-memory user and head icon forces the second Start to rebuild both from
        // the saved login, not from what the first run left.
        MD.userInfo = null;
        MD.headIcon = null;
        Start();
        Assert.Equal("u1", MD.userInfo.id);
        Assert.Equal("Ann", Text(UIUserInfo.Instance, "operationManager", "txt_Name"));
        Assert.Equal("150", Text(UIUserInfo.Instance, "operationManager", "txt_TodayRunSteps"));
        Assert.Equal("150", Text(UIUserInfo.Instance, "operationManager", "txt_TotalRunSteps"));
        Assert.Equal(2, Get<RawImage>(UIUserInfo.Instance, "operationManager", "rawImg_HeadIcon").texture.width);
        Assert.Equal("[公告]已激活，祝您跑步愉快", Text(UINotice.Instance, "operationManager", "txt_Info"));
        // Once logged in, LogOut takes the -120 slot and Register is hidden, the reverse of the
        // guest layout.
        Assert.Equal("(100, -120, 0)", Row("canvasGroup_LogOut"));
        Assert.Equal("hidden", Row("canvasGroup_Register"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void MainMenuButtons()
    {
        Start();
        Go("UIMainOperationManager.OnBtnAudioSettingClick", "UIAudioSetting");
        Go("UIAudioSettingOperationManager.OnBtnBackClick", "UIMain");
        Go("UIMainOperationManager.OnBtnBuyClick", "UIBuy");
        Go("UIBuyOperationManager.OnBtnBackClick", "UIMain");
        Go("UIMainOperationManager.OnBtnRegisterLoginClick", "UIWechat");
        Go("UIWechatOperationManager.OnBtnBackClick", "UIMain");
        Assert.Equal("hidden", Row("canvasGroup_LogOut"));
        // Setting the user directly, without any login flow, is enough. The main screen's next
        // rebuild, triggered here by the round trip through UIBuy, swaps Register for LogOut.
        MD.userInfo = new DataClass.UserData { id = "u1", vipId = "vip1", nickName = "Ann" };
        Go("UIMainOperationManager.OnBtnBuyClick", "UIBuy");
        Go("UIBuyOperationManager.OnBtnBackClick", "UIMain");
        Assert.Equal("(100, -120, 0)", Row("canvasGroup_LogOut"));
        Assert.Equal("hidden", Row("canvasGroup_Register"));
        Go("UIMainOperationManager.OnBtnLogOutClick", "UILogOut");
        Go("UILogOutOperationManager.OnBtnBackClick", "UIMain");
        // With a user set, Start Run goes straight to music type selection, while a guest is first
        // sent to UIFriendTip.
        Go("UIMainOperationManager.OnBtnStartRunClick", "UISelectMusicType");
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void FriendTip()
    {
        Start();
        // As a guest, Start Run opens the friend tip screen, and each of its three buttons leads
        // somewhere different.
        Go("UIMainOperationManager.OnBtnStartRunClick", "UIFriendTip");
        Assert.Equal("UIFriendTip.opertaionManager.btn_TryPlay", Selected);
        Go("UIFriendTipOperationManager.OnBtnBackClick", "UIMain");
        Go("UIMainOperationManager.OnBtnStartRunClick", "UIFriendTip");
        Go("UIFriendTipOperationManager.OnBtnLoginClick", "UIWechat");
        Go("UIWechatOperationManager.OnBtnBackClick", "UIMain");
        Go("UIMainOperationManager.OnBtnStartRunClick", "UIFriendTip");
        Go("UIFriendTipOperationManager.OnBtnTryClick", "UISelectMusicType");
        // Trying the game as a guest leaves no user behind.
        Assert.Null(MD.userInfo);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void WeChatScanOfUnboundUserGoesToGender()
    {
        Start();
        Go("UIMainOperationManager.OnBtnRegisterLoginClick", "UIWechat");
        // The decode check proves the displayed texture encodes exactly the link the game stored.
        Assert.StartsWith(server.BaseUrl + "/scan/", MD.wxQRCode);
        Assert.Equal(MD.wxQRCode, Decode((Texture2D)Get<RawImage>(UIWechat.Instance, "opertaionManager", "rawImg_QRCode").texture));
        // Waiting without a scan must leave the screen in place, so polling alone does not move
        // on.
        Wait(3);
        Assert.Equal("UIWechat", Screen);
        Scan();
        // After the scan, the next poll sees an unbound user and moves to gender selection without
        // creating a user.
        Wait(3.5f);
        Assert.Equal("UIGender", Screen);
        Assert.Null(MD.userInfo);
        Assert.Null(Popup);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void WeChatScanOfDisabledUserShowsError()
    {
        Start();
        Go("UIMainOperationManager.OnBtnRegisterLoginClick", "UIWechat");
        // Binds the pending login token to a disabled account before scanning, so the poll's reply
        // refuses the login.
        server.BindUser(MD.token, "u9", "vip9", "Eve", disable: true);
        Scan();
        Wait(4);
        Assert.Equal("账号禁用", Popup);
        Assert.Equal("UIWechat", Screen);
        Run("click UIErrorInfoOperationManager.OnBtnOKClick");
        Assert.Null(Popup);
        Assert.Equal("UIWechat.opertaionManager.btn_Back", Selected);
        // A refused login must not write userLogin.txt, the file the next start reads a saved
        // login from.
        Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(dataPath), "userLogin.txt")));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void RegistrationIsRefused()
    {
        Start();
        Go("UIMainOperationManager.OnBtnRegisterLoginClick", "UIWechat");
        Scan();
        Wait(4);
        Assert.Equal("UIGender", Screen);
        Assert.Equal("UIGender.opertaionManager.toggle_Female", Selected);
        Run("click UIGenderOperationManager.toggle_Male");
        // MD_Net.Gender follows the last toggle, male 1 and female 0, and turning one toggle on
        // turns the other off.
        Assert.Equal(1, MD_Net.Gender);
        Run("click UIGenderOperationManager.toggle_Female");
        Assert.Equal(0, MD_Net.Gender);
        Assert.False(Get<Toggle>(UIGender.Instance, "opertaionManager", "toggle_Male").isOn);
        Run("click UIGenderOperationManager.toggle_Male");
        Go("UIGenderOperationManager.OnBtnOkClick", "UIInputActiveCode");
        Assert.Equal("UIInputActiveCode.opertaionManager.keyBoardTool.btn_FirstKey", Selected);
        // Caps is switched on just before b and off just after it, so the typed code reads aBc7.
        foreach (string click in new[] { "Key_a.OnBtnClick", "KeyBoardTool.OnBtnCapsClick", "Key_b.OnBtnClick", "KeyBoardTool.OnBtnCapsClick", "Key_c.OnBtnClick", "Key_7.OnBtnClick" })
            Run("click " + click);
        Assert.Equal("aBc7", Text(UIInputActiveCode.Instance, "opertaionManager", "keyBoardTool", "txt_Code"));
        Run("click UIInputActiveCodeOperationManager.OnBtnOKClick");
        Wait(0.5f);
        // The refused code raises the popup and moves focus to its OK button. Dismissing it
        // returns focus to the keyboard's first key on the same screen.
        Assert.Equal("激活码无效", Popup);
        Assert.Equal("UIErrorInfo.operationManager.btn_OK", Selected);
        Run("click UIErrorInfoOperationManager.OnBtnOKClick");
        Assert.Null(Popup);
        Assert.Equal("UIInputActiveCode", Screen);
        Assert.Equal("UIInputActiveCode.opertaionManager.keyBoardTool.btn_FirstKey", Selected);
        Assert.Null(MD.userInfo);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void LoginSuccess()
    {
        Start();
        LoginAsBoundUser();
        Assert.Equal("UILoginSuccess", Screen);
        Assert.Equal("欢迎,Ann", Text(UILoginSuccess.Instance, "opertaionManager", "txt_Name"));
        Assert.Equal(2, Get<RawImage>(UILoginSuccess.Instance, "opertaionManager", "rawImg_HeadIcon").texture.width);
        Assert.Equal("UILoginSuccess.opertaionManager.btn_StartGame", Selected);
        Go("UILoginSuccessOperationManager.OnBtnOKClick", "UISelectMusicType");
        Assert.Empty(Engine.errors);
    }

    // A refusal is played by pointing a request at the stand-in's unscanned-QR reply, which carries status false and a msg.
    [Fact]
    public void ServerRefusalShowsServerMessage()
    {
        Start();
        // The ConstURL paths are static and would redirect requests in later tests. The finally
        // block restores them even when an assertion fails.
        string device = ConstURL.DeviceLoginPath, types = ConstURL.MusicTypePath, update = ConstURL.GameCheckUpdatePath, rank = ConstURL.UserRank;
        try
        {
            // Both paths answer status false with a msg; only some replies read that msg.
            ConstURL.DeviceLoginPath = ConstURL.MusicTypePath = ConstURL.TokenPath;
            DataCenter.DeviceLogin_Request();
            Wait(0.1f);
            // Device login shows the reply's own msg, then focus returns to the main Start Run
            // button once the popup is closed.
            Assert.Equal("等待扫码", Popup);
            Assert.Null(MD.userInfo);
            Run("click UIErrorInfoOperationManager.OnBtnOKClick");
            Assert.Null(Popup);
            Assert.Equal("UIMain.opertaionManager.btn_StartRun", Selected);
            DataCenter.MusicType_Request();
            Wait(0.1f);
            // Music types ignore the msg in the same reply and show the generic unknown-error text
            // instead.
            Assert.Equal("未知错误", Popup);

            // Refusals with no body: the update check (sent to the register reply) and the rank.
            ConstURL.GameCheckUpdatePath = ConstURL.RegistPath;
            ConstURL.UserRank = ConstURL.TokenPath;
            foreach (System.Action request in new System.Action[] { () => DataCenter.UpdateApkURL("1", "1"), () => DataCenter.GetUserRank("u1") })
            {
                // Each round first dismisses the previous popup, so the assertion reads the popup
                // raised by this request.
                Run("click UIErrorInfoOperationManager.OnBtnOKClick");
                request();
                Wait(0.1f);
                Assert.Equal("未知错误", Popup);
            }
        }
        finally
        {
            ConstURL.DeviceLoginPath = device;
            ConstURL.MusicTypePath = types;
            ConstURL.GameCheckUpdatePath = update;
            ConstURL.UserRank = rank;
        }
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void NetworkFailureShowsNetworkError()
    {
        Start();
        // With the server stopped, the QR request fails at transport level. The network-error
        // popup appears and the connecting overlay is hidden again.
        server.Stop();
        Go("UIMainOperationManager.OnBtnRegisterLoginClick", "UIWechat");
        Assert.Equal("网络错误，请检查网络连接！", Popup);
        Assert.False(Shown(UIConnecting.Instance, "go_Menu"));
        Run("click UIErrorInfoOperationManager.OnBtnOKClick");
        Assert.Null(Popup);
        Assert.Equal("UIWechat.opertaionManager.btn_Back", Selected);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void ConnectingOverlayAndDeviceLogin()
    {
        Start();
        DataCenter.DeviceLogin_Request();
        // The overlay appears as soon as the request is sent, before any reply.
        Assert.True(Shown(UIConnecting.Instance, "go_Menu"));
        Wait(1.2f);
        Assert.False(Shown(UIConnecting.Instance, "go_Menu"));
        Assert.False(Shown(UIConnecting.Instance, "go_InfoPan"));
        Assert.Equal("D1", MD.userInfo.id);
        // Shown directly, the overlay keeps focus and its info panel hidden for about a second.
        // After about 1.1 s the panel appears and focus is cleared. A finished request hides it
        // again and restores focus to Start Run.
        UIConnecting.Instance.Show();
        Wait(0.9f);
        Assert.False(Shown(UIConnecting.Instance, "go_InfoPan"));
        Assert.Equal("UIMain.opertaionManager.btn_StartRun", Selected);
        Wait(0.2f);
        Assert.True(Shown(UIConnecting.Instance, "go_InfoPan"));
        Assert.Null(Selected);
        DataCenter.MusicType_Request();
        Wait(0.1f);
        Assert.False(Shown(UIConnecting.Instance, "go_Menu"));
        Assert.Equal("UIMain.opertaionManager.btn_StartRun", Selected);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void UpdatePromptOpensUrl()
    {
        Start();
        Assert.True(Shown(UIUpdateApk.Instance, "go_Menu"));
        // OK opens the APK link that came from the update check.
        Run("click UIUpdateApk.OnBtnOKClick");
        Assert.Equal(server.BaseUrl + "/files/game.apk", Application.openedURL);
    }

    [Fact]
    public void NoUpdatePromptWhenNotOffered()
    {
        server.Stop();
        using Server current = new Server(new System.Uri(server.BaseUrl).Port, 1);
        current.Start();
        Start();
        Assert.False(Shown(UIUpdateApk.Instance, "go_Menu"));
        Assert.Equal("UIMain", Screen);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void StartImageShownAtNextStart()
    {
        Start();
        // The start image link comes from the channel config, and the first Start saves it to
        // ADTexPath byte for byte.
        byte[] image = http.GetByteArrayAsync(MD.gameChannelConfigData.settings.startImage).Result;
        Assert.Equal(image, File.ReadAllBytes(ADDownloadTool.ADTexPath));
        // The next start finds the saved image and shows the ad screen with it, opaque at its
        // first pixel, then hides it within 2.5 s.
        Start(1);
        Assert.True(Shown(UIAD.Instance, "go_Menu"));
        Assert.Equal(1f, ((Texture2D)Get<RawImage>(UIAD.Instance, "rawImg_AD").texture).GetPixel(0, 0).a);
        Wait(2.5f);
        Assert.False(Shown(UIAD.Instance, "go_Menu"));
        Assert.Empty(Engine.errors);
    }
}

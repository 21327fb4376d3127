// Test base: the server stand-in in-process on a free loopback port, the host's scenes on a fresh data folder,
// and the game's static state back to its start, as at a new launch.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly Server server;
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"), "files");

    protected GameTest()
    {
        Engine.Reset();
        foreach (Type type in new[] { typeof(MD), typeof(MD_Net) })
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public))
                f.SetValue(null, f.FieldType.IsValueType || f.FieldType.IsGenericType ? Activator.CreateInstance(f.FieldType) : null);
        UIBase.curretnUI = null;
        GameController.SetIsGameStart(false);
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = new Server(port, 2);
        server.Start();
        Host.Setup(server.BaseUrl, dataPath);
    }

    /// <summary>Loads MainUI as the host does at its start and lets the menu settle.</summary>
    protected static void Start(float seconds = 3)
    {
        Run("scene MainUI");
        Wait(seconds);
    }

    protected static string Run(string command) => Host.Run(command);

    protected static void Wait(float seconds) => Engine.Run(seconds);

    protected static T Get<T>(object o, params string[] path) => (T)Host.Get(o, path);

    protected static string Text(object o, params string[] path) => Get<UnityEngine.UI.Text>(o, path).text;

    /// <summary>Logs in through the stand-in: a user bound by this test's own call scans the QR of the WeChat screen.</summary>
    protected void LoginAsBoundUser(string id = "u1", string vipId = "vip1", string nickName = "Ann")
    {
        Run("click UIMainOperationManager.OnBtnRegisterLoginClick");
        Wait(2);
        server.BindUser(MD.token, id, vipId, nickName);
        new System.Net.Http.HttpClient().GetStringAsync(MD.wxQRCode).Wait();
        Wait(5);
    }

    public virtual void Dispose()
    {
        Engine.Reset();
        server.Stop();
        Directory.Delete(Path.GetDirectoryName(dataPath), true);
    }
}

// 游戏服务器的替身：127.0.0.1 上的 /werun 接口，状态只在内存中
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string host;
        private readonly int versionCode;
        private readonly JsonNode catalogue;
        private readonly Dictionary<string, string> devices = new Dictionary<string, string>();
        private readonly HashSet<string> scanned = new HashSet<string>();
        private readonly Dictionary<string, (string id, string vipId, string nickName, bool disable)> bound = new Dictionary<string, (string, string, string, bool)>();
        // 有上传的用户 → 总步数
        private readonly Dictionary<string, int> steps = new Dictionary<string, int>();

        public string BaseUrl { get { return host + "/werun"; } }

        public Server(int port, int versionCode)
        {
            host = "http://127.0.0.1:" + port;
            this.versionCode = versionCode;
            listener.Prefixes.Add(host + "/");
            // 数据文件里的地址是相对路径，这里补成绝对地址
            catalogue = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "catalogue.json")));
            foreach (JsonNode song in catalogue["songs"].AsArray().Concat(catalogue["background"].AsArray()))
            {
                song["url"] = host + (string)song["url"];
                song["coverImage"] = host + (string)song["coverImage"];
            }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        public void Dispose()
        {
            Stop();
        }

        // 仅供测试：把用户绑定到二维码 token，扫码后轮询得到 isBind true
        public void BindUser(string token, string id, string vipId, string nickName, bool disable = false)
        {
            lock (bound) { bound[token] = (id, vipId, nickName, disable); }
        }

        private void Loop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch { return; } // Stop 之后
                lock (bound)
                {
                    try { Handle(ctx); }
                    catch (Exception e) { Console.WriteLine(e); ctx.Response.Abort(); }
                }
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            string path = req.Url.AbsolutePath;
            string dir = path.Substring(0, path.LastIndexOf('/'));
            string arg = path.Substring(dir.Length + 1);
            Dictionary<string, string> post = req.HttpMethod == "POST" ? JsonSerializer.Deserialize<Dictionary<string, string>>(req.InputStream) : null;
            string blank = BaseUrl + "/files/blank.png";
            switch (req.HttpMethod + " " + path)
            {
                case "GET /werun/user/game/deviceLogin":
                    string device = req.QueryString["deviceId"];
                    if (!devices.ContainsKey(device)) devices[device] = "D" + (devices.Count + 1);
                    Reply(ctx, true, new { id = devices[device] });
                    return;
                case "GET /werun/user/game/qr":
                    string token = Guid.NewGuid().ToString("N");
                    Console.WriteLine("qrUrl " + BaseUrl + "/scan/" + token);
                    Reply(ctx, true, new { qrUrl = BaseUrl + "/scan/" + token, token });
                    return;
                case "GET /werun/user/game/logout":
                case "POST /werun/user/game/upload/pushId":
                    Reply(ctx, true, null);
                    return;
                case "GET /werun/musicType/game/list":
                    Reply(ctx, true, catalogue["types"]);
                    return;
                case "GET /werun/music/game/background/list":
                    Reply(ctx, true, catalogue["background"]);
                    return;
                case "POST /werun/gameData/game/upload":
                    steps[post["userId"]] = steps.GetValueOrDefault(post["userId"]) + int.Parse(post["stepNumber"]);
                    Reply(ctx, true, null);
                    return;
                case "POST /werun/channel/game/checkChannelVersion":
                    if (int.Parse(post["versionCode"]) < versionCode)
                        Reply(ctx, true, new { update = true, url = BaseUrl + "/files/game.apk", fileMd5 = "d41d8cd98f00b204e9800998ecf8427e" });
                    else
                        Reply(ctx, true, new { update = false });
                    return;
            }
            switch (req.HttpMethod + " " + dir)
            {
                case "GET /werun/scan":
                    // 模拟手机扫码
                    scanned.Add(arg);
                    Send(ctx, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("已扫码 " + req.QueryString["nickName"]));
                    return;
                case "GET /werun/user/game/findQrResult":
                    if (!scanned.Contains(arg))
                        Reply(ctx, false, null, 1, "等待扫码");
                    else if (bound.TryGetValue(arg, out var u))
                        Reply(ctx, true, new { isBind = true, u.disable, countStep = steps.GetValueOrDefault(u.id), todaySum = steps.GetValueOrDefault(u.id), lastMessage = "欢迎回来",
                            user = new { u.id, u.vipId, u.nickName, icon = blank } });
                    else
                        Reply(ctx, true, new { isBind = false });
                    return;
                case "POST /werun/user/game/register":
                    // 激活校验（授权服务器）：总是拒绝
                    Reply(ctx, false, null, 1001, "激活码无效");
                    return;
                case "GET /werun/channel/game/check":
                    Reply(ctx, true, new { lastMessage = "欢迎来到跑步音乐游戏", setting = new { id = "1", channelId = arg, startImage = blank,
                        fittings = BaseUrl + "/buy", noticeActivate = "已激活，祝您跑步愉快", noticeUnactivated = "未激活，请扫码注册" } });
                    return;
                case "GET /werun/music/game/list":
                    Reply(ctx, true, new JsonArray(catalogue["songs"].AsArray().Where(s => (string)s["typeId"] == arg).Select(s => s.DeepClone()).ToArray()));
                    return;
                case "GET /werun/user/game/get/userdata":
                    Reply(ctx, true, new { countStep = steps.GetValueOrDefault(arg), todaySum = steps.GetValueOrDefault(arg), lastMessage = "" });
                    return;
                case "GET /werun/gameData/game/score/rank":
                    // 步数多者在前，同分同名次；没有上传的排在最后
                    Reply(ctx, true, new { count = steps.Count, userRank = steps.ContainsKey(arg) ? 1 + steps.Values.Count(n => n > steps[arg]) : steps.Count + 1 });
                    return;
                case "GET /werun/files":
                    string file = Path.Combine(AppContext.BaseDirectory, "files", arg);
                    if (File.Exists(file))
                    {
                        Send(ctx, arg.EndsWith(".png") ? "image/png" : "audio/wav", File.ReadAllBytes(file));
                        return;
                    }
                    break;
            }
            ctx.Response.StatusCode = 404;
            ctx.Response.Close();
        }

        private void Reply(HttpListenerContext ctx, bool status, object body, int code = 0, string msg = "")
        {
            Send(ctx, "application/json; charset=utf-8", JsonSerializer.SerializeToUtf8Bytes(new { status, code, msg, body }));
        }

        private static void Send(HttpListenerContext ctx, string type, byte[] data)
        {
            ctx.Response.ContentType = type;
            ctx.Response.Close(data, false);
        }
    }
}

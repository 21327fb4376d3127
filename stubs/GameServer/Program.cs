// 游戏服务器的替身：控制台入口（端口与版本号来自环境变量）
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main()
        {
            Server server = new Server(int.Parse(Environment.GetEnvironmentVariable("GAMESERVER_PORT") ?? "8085"),
                int.Parse(Environment.GetEnvironmentVariable("GAMESERVER_VERSION_CODE") ?? "2"));
            server.Start();
            Console.WriteLine(server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

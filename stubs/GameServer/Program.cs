// Stands in for the JiangHu game server: the console entry; runs until Enter, end of input or Ctrl-C.
using System;
using System.Threading;

namespace JiangHuServer
{
    public static class Program
    {
        public static void Main(string[] _Args)
        {
            GameServer server = new GameServer();
            server.Start();
            Console.WriteLine("JiangHu stand-in server running; press Enter or Ctrl-C to stop.");

            ManualResetEventSlim quit = new ManualResetEventSlim(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                quit.Set();
            };
            new Thread(() =>
            {
                Console.In.ReadLine();
                quit.Set();
            }) { IsBackground = true }.Start();

            quit.Wait();
            server.Stop();
        }
    }
}

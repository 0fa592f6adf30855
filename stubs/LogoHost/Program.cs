// Stand-in for Logo Tiger: starts the plug-in as Tiger does, then runs typed commands (see TigerHost.cs).
using System;
using System.Threading;
using System.Windows.Forms;

namespace LogoHost
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var host = new TigerHost(TigerHost.SettingsPath);
            host.Start();

            // one command a line: an ILogoPlugin method name and its request; end of input or "quit" closes
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                {
                    if (line.Trim().Length > 0)
                        host.Window.Invoke(new Action(() => host.Command(line.Trim())));
                }
                host.Window.Invoke(new Action(host.Window.Close));
            }) { IsBackground = true }.Start();

            Application.Run(host.Window);
        }
    }
}

// Stand-in for the programs that the installer embeds and can't be had here: the C++ runtime
// installer, the WebView2 installer, the main program and the second-display program. It does
// what the file name it runs under asks.
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;

namespace Payload
{
    static class Program
    {
        static void Main()
        {
            string path = Assembly.GetEntryAssembly().Location;
            string name = Path.GetFileNameWithoutExtension(path);
            if (name == "vcredist_x86")
            {
                // What Check.Install looks for after the C++ runtime installer.
                Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{5e4b593b-ca3c-429c-bc49-b51cbf46e72a}").Close();
            }
            else if (name == "MicrosoftEdgeWebview2Setup")
            {
                // What Check.Install looks for after the WebView2 installer.
                using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}"))
                {
                    rk.SetValue("pv", "1.0.0.0");
                }
            }
            else
            {
                Console.WriteLine(name + " started in " + Path.GetDirectoryName(path));
            }
        }
    }
}

// Stand-in for the device programs that come inside update packages and are not rebuilt here
// (startupdater.exe, DeviceStartUp.exe): records its call in /Windows/tools.log and returns.
using System;
using System.IO;

class Tool
{
    static void Main(string[] args)
    {
        string self = Environment.GetCommandLineArgs()[0];
        File.AppendAllText("/Windows/tools.log", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + self + " " + string.Join(" ", args) + "\n");
    }
}

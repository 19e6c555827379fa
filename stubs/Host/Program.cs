// stubs/Host: does AutoCAD's part for a try of the plug-in. It opens the drawing named on its
// command line through the AutoCAD stand-in, loads the plug-in's DLL, runs the method marked
// [CommandMethod("CmdPCDrawing")] and keeps a WPF dispatcher running while the window is open.
// Usage: Host.exe <drawing.dwg> [plug-in DLL, default DalviVik.dll beside Host.exe]
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        Application.DocumentManager.Open(Path.GetFullPath(args[0]));
        string strPlugIn = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DalviVik.dll");
        MethodInfo command = Assembly.LoadFrom(strPlugIn).GetExportedTypes()
            .SelectMany(t => t.GetMethods())
            .First(m => m.GetCustomAttributes<CommandMethodAttribute>().Any(a => a.GlobalName == "CmdPCDrawing"));
        Run(command);
    }

    /// <summary>Runs the command with a WPF application around it, until its last window closes.</summary>
    static void Run(MethodInfo command)
    {
        System.Windows.Application app = new System.Windows.Application();
        command.Invoke(Activator.CreateInstance(command.DeclaringType), null);
        app.Run();
    }
}

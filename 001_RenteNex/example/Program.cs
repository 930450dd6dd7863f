// The host's part, and no more: loads the plug-in, activates the extension it added, reports the
// view the client was switched to, and unloads the plug-in.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using VMware.VIClient.Plugins2;

static class Program
{
    static void Main()
    {
        // The client has its own assemblies loaded before any plug-in.
        var client = VpxClient.Common.Globals.TheApp;
        Console.WriteLine("Client started at view {0}", client.ActiveView ?? new VMware.CustomControls.ViewID("none"));
        var viewChanged = new ManualResetEvent(false);
        client.ActiveViewChanged += () => viewChanged.Set();

        var pluginAssembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RenteNex.dll"));
        var plugin = (Plugin)Activator.CreateInstance(pluginAssembly.GetType("RenteNex.ZenbevelPlugin"));
        var app = new VIApp();
        plugin.Load(app);
        foreach (var added in app.Extensions)
        {
            Console.WriteLine("Extension added at {0}: {1} ({2}x{2} and {3}x{3} px images)", added.Key, added.Value.Name,
                added.Value.Image.Width, added.Value.SmallImage.Width);
        }

        app.Extensions[0].Value.Activate();
        // The client's UI thread runs its message loop, which carries out what the plug-in posts to it.
        for (int i = 0; i < 500 && !viewChanged.WaitOne(10); i++)
        {
            System.Windows.Forms.Application.DoEvents();
        }
        Console.WriteLine("Client's active view: {0}", client.ActiveView);

        plugin.Unload();
        Console.WriteLine("Plug-in unloaded");
    }
}

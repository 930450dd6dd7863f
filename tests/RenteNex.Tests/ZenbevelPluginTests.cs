/*
 * Tests how the plugin registers, activates and releases its launcher extension, and how its
 * helper lookups fail. Load must add exactly one extension, under the home applications point,
 * with its name and image sizes. Activating it from a thread that pumps messages must start the
 * console, seen as the first text in a log file named by an environment variable. It must also set
 * the global active view to Home on that same thread. Tests share the per-run registry, the
 * settings key rewritten by SetMainExePath, and the global app's active view.
 */
using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using RenteNex;
using VMware.VIClient.Plugins2;
using VpxClient.Common;
using Xunit;

public class ZenbevelPluginTests
{
    const string SettingsKeyPath = "SOFTWARE\\Zenbevel\\BackupAndRecoveryConsole\\Settings";

    static ZenbevelPluginTests()
    {
        // Mono keeps HKLM in files: each test run gets its own.
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "RenteNex.Tests." + Guid.NewGuid()));
    }

    /// <summary>
    /// Rebuilds the settings key from scratch, so each call sees only the value it passes: null
    /// leaves the key missing, and any other object is stored as given, such as the integer 5.
    /// </summary>
    static void SetMainExePath(object value)
    {
        // Passing false means a missing key is not an error, which matters on the first call of a
        // fresh registry.
        Registry.LocalMachine.DeleteSubKeyTree(SettingsKeyPath, false);
        if (value != null)
        {
            Registry.LocalMachine.CreateSubKey(SettingsKeyPath).SetValue("MainExePath", value);
        }
    }

    [Fact]
    public void LoadAddsTheLauncherExtensionWithItsNameAndImages()
    {
        var app = new VIApp();
        new ZenbevelPlugin().Load(app);

        var added = Assert.Single(app.Extensions);
        Assert.Equal(ExtensionPoints.Views.Home.Applications, added.Key);
        Assert.Equal("Backup and Recovery Console", added.Value.Name);
        Assert.Equal(32, added.Value.Image.Width);
        Assert.Equal(16, added.Value.SmallImage.Height);
    }

    [Fact]
    public void ActivationStartsTheConsoleAndSwitchesTheClientHomeOnItsUiThread()
    {
        var log = Path.GetTempFileName();
        Environment.SetEnvironmentVariable("ZENBEVEL_CONSOLE_LOG", log);
        SetMainExePath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZenbevelConsole.exe"));
        // A previous test may have left a view set, which would end the wait loop before
        // activation had any effect.
        Globals.TheApp.ActiveView = null;
        var app = new VIApp();
        var plugin = new ZenbevelPlugin();
        plugin.Load(app);

        var extension = app.Extensions[0].Value;
        int uiThread = 0, homeThread = 0;
        Action recordHomeThread = () => homeThread = Thread.CurrentThread.ManagedThreadId;
        Globals.TheApp.ActiveViewChanged += recordHomeThread;
        // The host activates an extension on its UI thread, which runs a message loop.
        var ui = new Thread(() =>
        {
            uiThread = Thread.CurrentThread.ManagedThreadId;
            extension.Activate();
            // Waits at most 100 rounds of 100 ms, about ten seconds, until both the view is set
            // and the log has text. DoEvents lets work posted to this thread run in the meantime.
            for (int i = 0; i < 100 && (Globals.TheApp.ActiveView == null || new FileInfo(log).Length == 0); i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(100);
            }
        });
        ui.Start();
        ui.Join();
        Globals.TheApp.ActiveViewChanged -= recordHomeThread;

        Assert.IsType<PluginView>(extension.Content);
        Assert.False(extension.Content.Visible);
        Assert.Same(VMware.CustomControls.ViewID.Home, Globals.TheApp.ActiveView);
        // The handler recorded the thread that raised ActiveViewChanged, so equal ids show the
        // switch ran on the activating thread.
        Assert.Equal(uiThread, homeThread);
        Assert.StartsWith("Console stand-in started", File.ReadAllText(log));
        plugin.Unload();
    }

    [Fact]
    public void UnloadLetsTheAppGo()
    {
        // Without an activation there is no timer, which fires within a millisecond anyway.
        var app = new VIApp();
        var plugin = new ZenbevelPlugin();
        plugin.Load(app);

        plugin.Unload();

        // The fields are private, so reflection reads them to confirm Unload cleared both.
        Assert.Null(typeof(ZenbevelPlugin).GetField("m_Timer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(plugin));
        Assert.Null(typeof(ZenbevelPlugin).GetField("m_VIApp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(plugin));
    }

    [Fact]
    public void ConsolePathAndHostAssemblyFailuresAreReported()
    {
        // With the key missing, the lookup fails with the registry-settings message.
        SetMainExePath(null);
        Assert.Equal(Module1.GetString("TEXT_FAILED_TO_GET_ZENBEVEL_MC_REGISTRY_SETTINGS_PATH"),
            Assert.Throws<ApplicationException>(() => Module1.GetZenbevelMcPath()).Message);

        // The key exists but holds a non-string value, so the lookup gets further and fails with
        // the path message instead.
        SetMainExePath(5);
        Assert.Equal(Module1.GetString("TEXT_FAILED_TO_GET_ZENBEVEL_MC_PATH"),
            Assert.Throws<ApplicationException>(() => Module1.GetZenbevelMcPath()).Message);

        Assert.Equal("Failed to find the loaded assembly NotLoaded.dll.",
            Assert.Throws<ApplicationException>(() => Module1.GetLoadedAssembly("NotLoaded.dll")).Message);
    }
}

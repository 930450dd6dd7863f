/*
 * Helpers for a plugin inside a host client. They load localized strings and images from assembly
 * resources, report errors to trace output and a message box, start an external console executable
 * whose path comes from a machine-wide registry value, and switch the host to its home view
 * through reflection. GetString never throws: on a failed lookup it logs and returns the id
 * itself, so the other helpers can use it while building their own error messages. Lookup failures
 * elsewhere become ApplicationException with localized text, and RunZenbevelMc catches and shows
 * its own.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

internal class Module1
{
    /// <summary>
    /// Puts the message and the exception text on separate lines, e.g. "Load failed" and "Not
    /// found" become "Load failed\nNot found".
    /// </summary>
    internal static string FormatErrorMessage(string message, Exception e)
    {
        return string.Concat(message + "\n", e.Message);
    }

    /// <summary>
    /// Traces the text first, then shows a modal box that blocks the calling thread until
    /// dismissed.
    /// </summary>
    internal static void ShowError(Exception e)
    {
        string errorText = e.Message;
        Trace.WriteLine(errorText);
        MessageBox.Show(errorText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    /// <summary>
    /// Builds the same two-line text as FormatErrorMessage, then traces and shows it like the
    /// one-argument overload.
    /// </summary>
    internal static void ShowError(string message, Exception e)
    {
        string errorText = string.Concat(message + "\n", e.Message);
        Trace.WriteLine(errorText);
        MessageBox.Show(errorText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    /// <summary>
    /// Looks up id in the named resource set of the executing assembly for the current UI culture;
    /// a null result for a missing id becomes an ApplicationException naming the id.
    /// </summary>
    internal static string LoadString(string resBaseName, string id)
    {
        ResourceManager resourceManager = new ResourceManager(resBaseName, Assembly.GetExecutingAssembly());
        if (resourceManager == null)
        {
            throw new ApplicationException("Failed to create resource manager.");
        }
        string text = resourceManager.GetString(id, Thread.CurrentThread.CurrentUICulture);
        if (text == null)
        {
            throw new ApplicationException(string.Concat("Failed to load string resource: ", id));
        }
        return text;
    }

    /// <summary>
    /// Returns the id unchanged when lookup fails, so a missing resource shows its key instead of
    /// throwing.
    /// </summary>
    internal static string GetString(string id)
    {
        try
        {
            return LoadString("RenteNex", id);
        }
        catch (Exception e)
        {
            Trace.WriteLine(e.Message);
        }
        return id;
    }

    /// <summary>
    /// Returns null if the object can't be loaded or isn't an Image, since the failing cast is
    /// caught too; callers store the result as is.
    /// </summary>
    internal static System.Drawing.Image GetImage(Assembly assembly, string imageName)
    {
        System.Drawing.Image image = null;
        try
        {
            image = (System.Drawing.Image)new ResourceManager("RenteNex", assembly).GetObject(imageName);
        }
        catch (Exception e)
        {
            // The localized format receives imageName as its argument; if that format resource is
            // missing, its id is used as the format text.
            Trace.WriteLine(FormatErrorMessage(string.Format(GetString("TEXT_FAILED_TO_LOAD_IMAGE"), imageName), e));
        }
        return image;
    }

    /// <summary>
    /// Matches on the end of each loaded assembly's file path and returns the first match in load
    /// order; no match throws.
    /// </summary>
    internal static Assembly GetLoadedAssembly(string module)
    {
        Assembly found = null;
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            if (assembly.Location.EndsWith(module))
            {
                found = assembly;
                break;
            }
        }
        if (found == null)
        {
            throw new ApplicationException(string.Format(GetString("TEXT_FAILED_TO_GET_ASSEMBLY"), module));
        }
        return found;
    }

    /// <summary>
    /// Accepts only public methods with exactly one parameter whose type GUID equals the argument
    /// type's; returns null when none match.
    /// </summary>
    internal static MethodInfo FindMethod(Type type, string methodName, Type methodArgType)
    {
        foreach (MethodInfo method in type.GetMethods())
        {
            if (method.Name != methodName)
            {
                continue;
            }
            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length == 1 && methodArgType.GUID == parameters[0].ParameterType.GUID)
            {
                return method;
            }
        }
        return null;
    }

    internal static void GoToHomeView()
    {
        // Both assemblies must already be loaded by the host, or GetLoadedAssembly throws.
        Assembly uiFramework = GetLoadedAssembly("VimUiFramework.dll");
        Assembly utils = GetLoadedAssembly("VI.Utils.dll");

        string globalsTypeName = "VpxClient.Common.Globals";
        Type globalsType = uiFramework.GetType(globalsTypeName);
        if (globalsType == null)
        {
            throw new ApplicationException(string.Format(GetString("TEXT_FAILED_TO_GET_TYPE"), globalsTypeName));
        }
        // Reads a public static field, so no target object is passed.
        object theApp = globalsType.InvokeMember("TheApp", BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField, Type.DefaultBinder, null, null);

        string viewIdTypeName = "VMware.CustomControls.ViewID";
        Type viewIdType = utils.GetType(viewIdTypeName);
        if (viewIdType == null)
        {
            throw new ApplicationException(string.Format(GetString("TEXT_FAILED_TO_GET_TYPE"), viewIdTypeName));
        }
        object homeViewId = viewIdType.InvokeMember("Home", BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField, Type.DefaultBinder, null, null);

        object[] arguments = new object[] { homeViewId };
        // Tries an exact one-argument overload first; otherwise the default binder picks a
        // SetActiveView for the argument and its return value is ignored.
        MethodInfo setActiveView = FindMethod(theApp.GetType(), "SetActiveView", homeViewId.GetType());
        if (setActiveView != null)
        {
            setActiveView.Invoke(theApp, arguments);
        }
        else
        {
            theApp.GetType().InvokeMember("SetActiveView", BindingFlags.InvokeMethod | BindingFlags.IgnoreReturn, Type.DefaultBinder, theApp, arguments);
        }
    }

    /// <summary>
    /// A missing key or a non-string value, such as a DWORD, throws with a localized message; the
    /// key is closed before the type check.
    /// </summary>
    internal static string GetZenbevelMcPath()
    {
        string settingsKeyPath = "SOFTWARE\\Zenbevel\\BackupAndRecoveryConsole\\Settings";
        string valueName = "MainExePath";
        RegistryKey settingsKey = Registry.LocalMachine.OpenSubKey(settingsKeyPath);
        if (settingsKey == null)
        {
            throw new ApplicationException(GetString("TEXT_FAILED_TO_GET_ZENBEVEL_MC_REGISTRY_SETTINGS_PATH"));
        }
        object value = settingsKey.GetValue(valueName);
        settingsKey.Close();
        if (value != null && value.GetType() == typeof(string))
        {
            return (string)value;
        }
        throw new ApplicationException(GetString("TEXT_FAILED_TO_GET_ZENBEVEL_MC_PATH"));
    }

    /// <summary>
    /// Any failure, including the registry lookup, is shown to the user instead of propagating.
    /// </summary>
    internal static void RunZenbevelMc()
    {
        try
        {
            Process.Start(GetZenbevelMcPath());
        }
        catch (Exception e)
        {
            ShowError(GetString("TEXT_FAILED_TO_RUN_ZENBEVEL_MC"), e);
        }
    }
}

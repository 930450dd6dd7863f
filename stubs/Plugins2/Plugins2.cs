// Stand-in for the plug-in API of the virtual-infrastructure client (the host program, which is
// not rebuilt here): only the members the plug-in uses, plus what a host needs to drive them.
using System.Collections.Generic;

namespace VMware.VIClient.Plugins2
{
    public interface Plugin
    {
        void Load(VIApp app);

        void Unload();
    }

    public delegate void ExtensionActivatedHandler(Extension sender);

    public class Extension
    {
        public string Name;

        public System.Drawing.Image Image;

        public System.Drawing.Image SmallImage;

        public System.Windows.Forms.Control Content;

        public event ExtensionActivatedHandler Activated;

        // The host calls this when the user picks the extension.
        public void Activate()
        {
            if (Activated != null)
            {
                Activated(this);
            }
        }
    }

    public class VIApp
    {
        // Extensions added so far, by extension point, as the host would show them.
        public readonly List<KeyValuePair<string, Extension>> Extensions = new List<KeyValuePair<string, Extension>>();

        public Extension NewExtension()
        {
            return new Extension();
        }

        public void AddExtension(string extensionPoint, Extension extension)
        {
            Extensions.Add(new KeyValuePair<string, Extension>(extensionPoint, extension));
        }
    }

    public static class ExtensionPoints
    {
        public static class Views
        {
            public static class Home
            {
                public const string Applications = "Views.Home.Applications";
            }
        }
    }
}

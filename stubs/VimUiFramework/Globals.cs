// Stand-in for the client's main window globals in VimUiFramework.dll (the host program is not
// rebuilt here): the running client, which can switch its active view.
using VMware.CustomControls;

namespace VpxClient.Common
{
    public class ClientApp
    {
        public ViewID ActiveView;

        public event System.Action ActiveViewChanged;

        public void SetActiveView(ViewID viewId)
        {
            ActiveView = viewId;
            if (ActiveViewChanged != null)
            {
                ActiveViewChanged();
            }
        }
    }

    public static class Globals
    {
        public static ClientApp TheApp = new ClientApp();
    }
}

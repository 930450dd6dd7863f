/*
 * An empty user control that the plugin sets, hidden, as extension content.
 */
namespace RenteNex
{
    internal class PluginView : System.Windows.Forms.UserControl
    {
        public PluginView()
        {
        }
    }
}

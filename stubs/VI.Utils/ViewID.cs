// Stand-in for the view ids of the client's VI.Utils.dll (the host program is not rebuilt here).
namespace VMware.CustomControls
{
    public class ViewID
    {
        public static ViewID Home = new ViewID("Home");

        public readonly string Name;

        public ViewID(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

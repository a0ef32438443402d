// Stand-in for the phone's devices: the progress dialog (kept as a flag the text renderer shows)
// and the screen size. The camera scanner is the Screen's: it reads what the user types.
using FenleTra.Dependency;

namespace FenleTra.Platform
{
    public class ProgressDialog : IProgressDialog
    {
        public static bool Visible;
        public void ProgressDialogShow() => Visible = true;
        public void ProgressDialogHide() => Visible = false;
    }
}

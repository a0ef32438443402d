/*
 * Declares the two calls that show and hide a progress dialog.
 */
namespace FenleTra.Dependency
{
    public interface IProgressDialog
    {
        void ProgressDialogShow();
        void ProgressDialogHide();
    }
}

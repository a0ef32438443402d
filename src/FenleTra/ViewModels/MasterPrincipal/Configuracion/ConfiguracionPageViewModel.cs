/*
 * Binds the notifications switch to a stored preference.
 */
using FenleTra.ViewModels.Base;
using Xamarin.Essentials;

namespace FenleTra.ViewModels.MasterPrincipal.Configuracion
{
    /// <summary>Notifications on or off, kept in the preferences.</summary>
    public class ConfiguracionPageViewModel : BindableBase
    {
        /// <summary>
        /// Read once when the view model is built; true when nothing has been stored yet.
        /// </summary>
        bool isToggled = Preferences.Get("Notificaciones", true);
        public bool IsToggled
        {
            get { return isToggled; }
            set
            {
                // Saves only when SetProperty reports a change, so setting the same value writes
                // nothing.
                if (SetProperty(ref isToggled, value))
                    Preferences.Set("Notificaciones", value);
            }
        }
    }
}

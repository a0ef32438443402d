/*
 * Xamarin.Forms page code-behind that loads its XAML layout, then binds it to a
 * PopModalVivoPageViewModel built from the passed ReservaTurnosModel.
 */
using FenleTra.Models;
using FenleTra.ViewModels.MasterPrincipal.Vivo;
using Xamarin.Forms;

namespace FenleTra.Views.Principal.Vivo
{
    public partial class PopupVivo : ContentPage
    {
        public PopupVivo(ReservaTurnosModel vivo)
        {
            InitializeComponent();
            this.BindingContext = new PopModalVivoPageViewModel(vivo);
        }
    }
}

/*
 * Shows a page that builds its compiled XAML layout and then binds it to a view model made from
 * the IdEncuesta string.
 */
using FenleTra.ViewModels.MasterPrincipal.Experiencia;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.MiExperiencia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MisExperienciasEncuestaPage : ContentPage
    {
        public MisExperienciasEncuestaPage(string IdEncuesta)
        {
            InitializeComponent();
            // Set after InitializeComponent, so the XAML bindings resolve against this view model.
            BindingContext = new ExperienciaEncuestaPageViewModel(IdEncuesta);

        }
    }
}

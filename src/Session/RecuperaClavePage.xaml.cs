/*
 * Builds the page from its compiled XAML layout, then makes a new view model its binding context.
 */
using FenleTra.ViewModels.Session;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Session
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecuperaClavePage : ContentPage
    {
        public RecuperaClavePage()
        {
            InitializeComponent();

            // Each page instance gets its own view model, so no state is shared between instances.
            this.BindingContext = new RecuperaClavePageViewModel();
        }
    }
}

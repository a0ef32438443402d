/*
 * A Xamarin.Forms page that loads its XAML layout, then binds it to a session view model built
 * from the four constructor strings.
 */
namespace FenleTra.Views.Session {
    
    
    /// <summary>
    /// RegistroDniPage
    /// </summary>
    public partial class RegistroDniPage : global::Xamarin.Forms.ContentPage {
        
        public RegistroDniPage(string cliente, string sede, string nroSede, string nombreSede) {
            this.InitializeComponent();
            // The arguments pass through unchanged and in the same order, and bindings declared in
            // the XAML resolve against this object.
            BindingContext = new ViewModels.Session.RegistroDniPageViewModel(cliente, sede, nroSede, nombreSede);
        }
    }
}

/*
 * Loads the login screen's markup, then binds it to a new view model.
 */
namespace FenleTra.Views.Session {
    
    
    public partial class LoginPage : global::Xamarin.Forms.ContentPage {
        
        public LoginPage() {
            this.InitializeComponent();
            // Each page instance gets its own view model.
            this.BindingContext = new ViewModels.Session.LoginPageViewModel();
        }
	}
}

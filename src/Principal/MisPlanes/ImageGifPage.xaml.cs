namespace FenleTra.Views.Principal.MisPlanes {
    using System;
    using Xamarin.Forms;
    
    
    public partial class ImageGifPage : Xamarin.Forms.ContentPage {
        
        public ImageGifPage(FenleTra.Models.PlanEntrenamientoEjercicios plan) {
            try {
                this.InitializeComponent();
                this.BindingContext = new FenleTra.ViewModels.MasterPrincipal.Plan.PopModalEjerciciosPageViewModel(plan);
                Xamarin.Forms.HtmlWebViewSource vid = new Xamarin.Forms.HtmlWebViewSource();
                vid.Html = FenleTra.Helpers.HtmlHelper.getHtml(plan.Video, App.Ancho, App.Alto);
                WebViewGif.Source = vid;
            }
            catch (Exception) {
                App.MessageError("No se pudo mostrar el ejercicio");
            }
        }
    }
}

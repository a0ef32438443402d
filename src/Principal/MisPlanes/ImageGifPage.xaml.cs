/*
 * Shows an exercise's animated gif. It binds the exercise to PopModalEjerciciosPageViewModel and
 * fills WebViewGif with HTML that HtmlHelper.getHtml builds from Video and App's width and height.
 * Any failure, including one in InitializeComponent, shows a fixed error message and leaves the
 * page as far as it got.
 */
using System;
using Xamarin.Forms;
using FenleTra.Models;
using FenleTra.ViewModels.MasterPrincipal.Plan;
using FenleTra.Helpers;

namespace FenleTra.Views.Principal.MisPlanes
{
    public partial class ImageGifPage : ContentPage
    {
        public ImageGifPage(PlanEntrenamientoEjercicios plan)
        {
            try
            {
                InitializeComponent();
                BindingContext = new PopModalEjerciciosPageViewModel(plan);
                HtmlWebViewSource vid = new HtmlWebViewSource();
                vid.Html = HtmlHelper.getHtml(plan.Video, App.Ancho, App.Alto);
                WebViewGif.Source = vid;
            }
            catch (Exception)
            {
                App.MessageError("No se pudo mostrar el ejercicio");
            }
        }
    }
}

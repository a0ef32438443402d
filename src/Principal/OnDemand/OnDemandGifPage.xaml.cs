/*
 * Shows a class plan's link inside a web view, bound to a view model built from the same plan, and
 * reports any construction failure through an app-wide message instead of throwing.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FenleTra.ViewModels.MasterPrincipal.OnDemand;
using FenleTra.Models;
using FenleTra.Helpers;

namespace FenleTra.Views.Principal.OnDemand
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnDemandGifPage : ContentPage
    {
        public OnDemandGifPage(ListaClasesModel plan)
        {
            try
            {
                InitializeComponent();

                this.BindingContext = new PopModalOnDemandViewModel(plan);

                var htmlSource = new HtmlWebViewSource();
                // The HTML is built from plan.Link and sized with App.Ancho and App.Alto.
                htmlSource.Html = HtmlHelper.getHtml(plan.Link, App.Ancho, App.Alto);
                WebViewGif.Source = htmlSource;

            }
            catch (Exception)
            {
                // The exception is swallowed, so the page is still created, possibly without a
                // binding context or web source.
                App.MessageError("No se pudo mostrar la clase");
            }
        }

    }
}

/*
 * Lists a venue's live classes for one day and opens a popup for a tapped class. Assigning Date is
 * what triggers a load: the constructor's assignment of today runs the first query, and any later
 * different date bound from the view runs another. IsBusyCommand reloads the same date. StartDate
 * is set to today and never changed here.
 */
using FenleTra.Models;
using FenleTra.Views.Principal.Vivo;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.Vivo
{
    /// <summary>The live classes of a venue on the chosen date; a new date reloads them.</summary>
    public class VivoPageViewModel : MasterViewModel
    {
        readonly string Sede;

        public VivoPageViewModel(string sede)
        {
            Sede = sede;
            StartDate = DateTime.Today;
            IsBusyCommand = new Command(LoadVivo);
            ItemClickCommand = new Command(async item => await Navigation.PushAsync(new PopupVivo((ReservaTurnosModel)item)));
            // This is set last, after the commands exist, because the assignment starts the first
            // load. The field starts at default(DateTime), so today counts as a change.
            Date = DateTime.Today;
        }

        DateTime date;
        public DateTime Date
        {
            get { return date; }
            set
            {
                if (SetProperty(ref date, value))
                    LoadVivo();
            }
        }

        public DateTime StartDate { get; set; }

        List<ReservaTurnosModel> listReservas;
        public List<ReservaTurnosModel> ListReservas
        {
            get { return listReservas; }
            set { SetProperty(ref listReservas, value); }
        }

        public ICommand IsBusyCommand { get; set; }
        public ICommand ItemClickCommand { get; set; }

        async void LoadVivo()
        {
            // The date is written as a four-digit year, then month and day, each two digits,
            // joined by hyphens. Sede is appended unescaped.
            ListReservas = await Consultar<List<ReservaTurnosModel>>(u => "wsvivo_clases?client=" + u.Client + "&sede=" + Sede + "&fecha=" + Date.ToString("yyyy-MM-dd"));
        }
    }
}

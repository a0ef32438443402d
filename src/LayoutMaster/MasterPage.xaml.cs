/*
 * The app's flyout menu. Entradas pairs each title with a factory, so a section's page is built
 * fresh each time its entry opens rather than kept. The list feeds MenuList, and the constructor
 * opens the first entry. Abrir wraps the new page in a new NavigationPage as Detail and closes the
 * flyout, so opening any entry, or calling Home, drops whatever had been pushed in the previous
 * section.
 */
using FenleTra.Views.Principal.MiConfiguarion;
using FenleTra.Views.Principal.MiPerfil;
using FenleTra.Views.Principal.MisBeneficios;
using FenleTra.Views.Principal.MisContratos;
using FenleTra.Views.Principal.MisIndicadores;
using FenleTra.Views.Principal.MisNotificaciones;
using FenleTra.Views.Principal.MisPlanes;
using FenleTra.Views.Principal.MisReservas;
using FenleTra.Views.Principal.MisTurnos;
using FenleTra.Views.Principal.OnDemand;
using FenleTra.Views.Principal.Vivo;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace FenleTra.Views.LayoutMaster
{
    /// <summary>
    /// The menu: one entry per section, each opening the section's first page inside a
    /// NavigationPage. The first entry is the home.
    /// </summary>
    public partial class MasterPage : FlyoutPage
    {
        public class Entrada
        {
            public string Titulo { get; set; }
            public Func<Page> Pagina { get; set; }
        }

        /// <summary>
        /// Two entries share MiPlanPage and differ only in the type string, "PLAN" or "WOD", that
        /// it receives. The first entry is the one Home opens.
        /// </summary>
        readonly List<Entrada> Entradas = new List<Entrada>
        {
            new Entrada { Titulo = "Mi Perfil", Pagina = () => new MiPerfilPage() },
            new Entrada { Titulo = "Reservas de turnos", Pagina = () => new SedesTurnosPage() },
            new Entrada { Titulo = "Mis Reservas", Pagina = () => new MisReservasPage() },
            new Entrada { Titulo = "Mis Experiencias", Pagina = () => new MisExperecienciasPage() },
            new Entrada { Titulo = "Notificaciones", Pagina = () => new MisNotificacionesPage() },
            new Entrada { Titulo = "Mi Plan de Entrenamiento", Pagina = () => new MiPlanPage("PLAN") },
            new Entrada { Titulo = "WOD", Pagina = () => new MiPlanPage("WOD") },
            new Entrada { Titulo = "On Demand", Pagina = () => new TipoClasesPage() },
            new Entrada { Titulo = "Clases en Vivo", Pagina = () => new SedesVivoPage() },
            new Entrada { Titulo = "Mis Contratos", Pagina = () => new MisContratosPage() },
            new Entrada { Titulo = "Mis Beneficios", Pagina = () => new MisBeneficiosPage() },
            new Entrada { Titulo = "Indicadores", Pagina = () => new SedesIndicadoresPage() },
            new Entrada { Titulo = "Configuración", Pagina = () => new MiConfiguracionPage() },
        };

        public MasterPage()
        {
            InitializeComponent();
            MenuList.ItemsSource = Entradas;
            // This runs after InitializeComponent and ItemsSource, and it gives the FlyoutPage the
            // Detail it needs before it can be shown.
            Home();
        }

        /// <summary>
        /// Rebuilds the first entry's page, Mi Perfil, on every call instead of reusing it.
        /// </summary>
        public void Home() => Abrir(Entradas[0]);

        void OnItemTapped(object sender, ItemTappedEventArgs e) => Abrir((Entrada)e.Item);

        void Abrir(Entrada entrada)
        {
            Detail = new NavigationPage(entrada.Pagina());
            // Closing the flyout makes the new section visible at once.
            IsPresented = false;
        }
    }
}

namespace FenleTra.ViewModels.MasterPrincipal.MisReservas
{
    /// <summary>Rating the class of a booking; the heading is the class.</summary>
    public class ReservasEncuestaPageViewModel : EncuestaViewModel
    {
        public ReservasEncuestaPageViewModel(string Id, string IdReserva, string Descripcion_concepto) : base(Id, IdReserva, Descripcion_concepto)
        {
        }
    }
}

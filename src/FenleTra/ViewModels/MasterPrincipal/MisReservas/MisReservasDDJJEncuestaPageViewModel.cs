namespace FenleTra.ViewModels.MasterPrincipal.MisReservas
{
    /// <summary>Answering one health declaration question of a booking.</summary>
    public class MisReservasDDJJEncuestaPageViewModel : EncuestaViewModel
    {
        public MisReservasDDJJEncuestaPageViewModel(string IdEncuesta, string IdReserva) : base(IdEncuesta, IdReserva)
        {
        }
    }
}

namespace FenleTra.ViewModels.MasterPrincipal.Notificaciones
{
    /// <summary>Answering the survey that a notification carries.</summary>
    public class NotificacionesEncuestaViewModel : EncuestaViewModel
    {
        public NotificacionesEncuestaViewModel(string IdEncuesta) : base(IdEncuesta, "")
        {
        }
    }
}

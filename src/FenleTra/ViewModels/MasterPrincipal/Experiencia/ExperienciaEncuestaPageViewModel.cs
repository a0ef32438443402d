namespace FenleTra.ViewModels.MasterPrincipal.Experiencia
{
    /// <summary>Answering one of the centre's surveys.</summary>
    public class ExperienciaEncuestaPageViewModel : EncuestaViewModel
    {
        public ExperienciaEncuestaPageViewModel(string IdEncuesta) : base(IdEncuesta, "")
        {
        }
    }
}

/*
 * Shows the member's current contract. The constructor starts the load without waiting for it, so
 * the properties begin empty and fill in as the service replies, each raising a change for the
 * page. Whether a contract exists is decided only by the Contrato text being non-empty. The two
 * visibility flags are always opposite.
 */
using FenleTra.Helpers;
using FenleTra.Models;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.Contratos
{
    /// <summary>The member's current contract, or "SIN ACTIVIDADES VIGENTES" when there is none.</summary>
    public class ContratosViewModel : MasterViewModel
    {
        public ContratosViewModel()
        {
            // Not awaited: the constructor returns before the reply arrives.
            LoadContrato();
        }

        ContratoModel contratos;
        public ContratoModel Contratos
        {
            get { return contratos; }
            set { SetProperty(ref contratos, value); }
        }

        ImageSource imagen;
        public ImageSource Imagen
        {
            get { return imagen; }
            set { SetProperty(ref imagen, value); }
        }

        string vigenciaContrato;
        public string VigenciaContrato
        {
            get { return vigenciaContrato; }
            set { SetProperty(ref vigenciaContrato, value); }
        }

        bool isVisibleContratos;
        public bool IsVisibleContratos
        {
            get { return isVisibleContratos; }
            set { SetProperty(ref isVisibleContratos, value); }
        }

        bool isVisibleNoContratos;
        public bool IsVisibleNoContratos
        {
            get { return isVisibleNoContratos; }
            set { SetProperty(ref isVisibleNoContratos, value); }
        }

        async void LoadContrato()
        {
            // Contratos may be null; the ?. checks below treat that the same as having no
            // contract.
            Contratos = await Consultar<ContratoModel>(u => "wscontrato_socio?client=" + u.Client + "&socio=" + u.IdUser);
            Imagen = ImageConvert.ConvertToBase(Contratos?.Imagen);
            // A reply whose Contrato is null or empty counts as no contract, even if other fields
            // are filled.
            IsVisibleContratos = !string.IsNullOrEmpty(Contratos?.Contrato);
            IsVisibleNoContratos = !IsVisibleContratos;
            // The validity range is built only when a contract exists, joining the from and to
            // values with " al ".
            if (IsVisibleContratos)
                VigenciaContrato = Contratos.Vigenciad + " al " + Contratos.Vigenciah;
        }
    }
}

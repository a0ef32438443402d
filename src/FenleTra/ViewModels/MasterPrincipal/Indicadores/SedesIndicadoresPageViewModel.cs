using FenleTra.Models;
using System.Collections.Generic;
using System.Linq;

namespace FenleTra.ViewModels.MasterPrincipal.Indicadores
{
    /// <summary>The venues; a tapped one shows its figures.</summary>
    public class SedesIndicadoresPageViewModel : SedesViewModel
    {
        /// <summary>
        /// Overrides the base venue list's tap action to fetch that venue's figures.
        /// </summary>
        protected override async void Abrir(SedeModel sede)
        {
            var indicadores = await Consultar<List<IndicadorModel>>(u => "wsindicadores_sede?client=" + u.Client + "&sede=" + sede.Sede);
            // Nothing is shown when the reply is null. Otherwise each figure becomes a "Nombre:
            // Valor" line; two figures give two lines under the venue's name.
            if (indicadores != null)
                await ShowMessage(sede.Sede_nombre, string.Join("\n", indicadores.Select(i => i.Nombre + ": " + i.Valor)));
        }
    }
}

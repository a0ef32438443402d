/*
 * Drives the account pages and checks the screen text. It covers the contract with its QR code and
 * plan dates, or the empty notice for a member without a plan. A benefit must open exactly one
 * link, and the credential card must take its centre's colour. The notifications switch must keep
 * its value after leaving and returning, and a venue's indicators must arrive in one alert.
 */
using FenleTra.Views.Principal.MisBeneficios;
using Xamarin.Forms;
using Xunit;

namespace FenleTra.Tests
{
    public class CuentaTests : AppTest
    {
        [Fact]
        public void ContractWithItsQrOrNone()
        {
            Open("Mis Contratos");
            Assert.Contains("barcode QR_CODE: C-2026-0102", Screen);
            Assert.Contains("Musculación libre", Screen);
            Assert.Contains("01/01/2026 al 31/12/2026", Screen);
            Assert.Contains("10/12/2026", Screen);
            Assert.DoesNotContain("SIN ACTIVIDADES VIGENTES", Screen);
            // Reopening with another member's credentials must swap the plan block for the empty
            // notice, while the member's name still shows.
            Open("Mis Contratos", "sofia@example.com", "35444555", "clave3");
            Assert.Contains("SIN ACTIVIDADES VIGENTES", Screen);
            Assert.Contains("Sofia Diaz", Screen);
            Assert.DoesNotContain("PLAN CONTRATADO", Screen);
        }

        [Fact]
        public void BenefitOpensItsLinkAndTheCardShowsTheCentreColours()
        {
            Open("Mis Beneficios");
            Do("tap", "row image", skip: 1);
            // Assert.Single fails if the tap opened no link or more than one.
            Assert.Equal("https://beneficios.example/norte/indumentaria", Assert.Single(Phone.Services.OpenedUris).ToString());
            Do("tap", "toolbar credencial.png");
            Assert.Contains("Martin Perez", Screen);
            Assert.Contains("28999000", Screen);
            Assert.Contains("31/12/2026", Screen);
            // The cast fails unless tapping the toolbar icon left the credential page on top.
            var card = (CredencialPage)Phone.Screen.CurrentPage;
            // The colour is read from the first Frame found, so a Frame added ahead of the
            // coloured one would make this compare the wrong element.
            Assert.Equal(Color.FromHex("#00796B"), FindFrame(card).BackgroundColor);
        }

        /// <summary>
        /// Searches depth-first through logical children in order and returns the first Frame met.
        /// A child that is not a Frame has its subtree searched before its later siblings, and null
        /// comes back when there is none.
        /// </summary>
        static Frame FindFrame(Element element)
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
                if ((child as Frame ?? FindFrame(child)) is Frame frame) return frame;
            return null;
        }

        [Fact]
        public void NotificationsSettingIsKept()
        {
            Open("Configuración");
            Assert.Contains("switch on", Screen);
            Do("toggle", "switch");
            // Leaving through the menu and coming back means the off state must come from what was
            // stored, not from the switch the test just toggled.
            Phone.Do("menu");
            Do("tap", "row Mi Perfil");
            Phone.Do("menu");
            Do("tap", "row Configuración");
            Assert.Contains("switch off", Screen);
        }

        [Fact]
        public void IndicatorsOfAVenue()
        {
            Open("Indicadores");
            Do("tap", "Norte Parque");
            // The three indicators come in one alert, joined by line breaks, under the venue's
            // name.
            Assert.Contains("ALERT Norte Parque: Socios activos: 140\nAsistencias del mes: 610\nOcupación promedio: 58%", Screen);
        }
    }
}

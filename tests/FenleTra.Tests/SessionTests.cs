/*
 * Covers signing in: the login page on start, field checks that stop the sign-in, the service's
 * refusals, and choosing among several centres. It also checks whether the next start skips login,
 * depending on Recuerdame. The second Phone.Start in the last two tests is a relaunch that must
 * keep or drop the signed-in state.
 */
using Xunit;

namespace FenleTra.Tests
{
    public class SessionTests : AppTest
    {
        [Fact]
        public void StartShowsLoginPage()
        {
            Phone.Start();
            Assert.Contains("== LoginPage", Screen);
            Assert.Contains("button Ingresar", Screen);
        }

        [Fact]
        public void MemberOfOneCentreSignsInToTheMenuWithProfile()
        {
            Phone.Start();
            SignIn("martin@example.com", "28999000", "clave2");
            Assert.Contains("Martin Perez", Screen);
            Assert.Contains("N-0102", Screen);
            Phone.Do("menu");
            Assert.Contains("row Mi Perfil", Screen);
        }

        [Fact]
        public void EmptyFieldsShowTheirMessagesAndSendNothing()
        {
            Phone.Start();
            Do("type", "\"Email\"", "martin@example.com");
            Do("tap", "button Ingresar");
            // The typed email gets no message, the two empty fields each get theirs, and no alert
            // may appear.
            Assert.DoesNotContain("Debe ingresar un Email", Screen);
            Assert.Contains("Debe ingresar un número de documento", Screen);
            Assert.Contains("Debe ingresar una contraseña", Screen);
            Assert.DoesNotContain("ALERT", Screen);
        }

        [Fact]
        public void WrongCredentialsGiveTheServiceRefusal()
        {
            Phone.Start();
            // A wrong password and an unknown email give two different refusals, each shown as the
            // service's error text.
            SignIn("martin@example.com", "28999000", "otra");
            Assert.Contains("ALERT Error: Contraseña incorrecta", Screen);
            Answer("Aceptar");
            SignIn("nadie@example.com", "28999000", "clave2");
            Assert.Contains("ALERT Error: No existe un socio con ese email y documento", Screen);
        }

        [Fact]
        public void MemberOfSeveralCentresChoosesOne()
        {
            Phone.Start();
            SignIn("lucia@example.com", "30111222", "clave1");
            // A member of several centres gets a centre choice before the menu, and picking one
            // shows that centre's member number and plan.
            Assert.Contains("Seleccione Centro Deportivo", Screen);
            Assert.Contains("Club Norte", Screen);
            Do("tap", "Gimnasio Sur");
            Assert.Contains("S-0201", Screen);
            Assert.Contains("Fin de semana", Screen);
        }

        [Fact]
        public void RecuerdameOpensTheNextStartOnTheMenu()
        {
            Phone.Start();
            SignIn("martin@example.com", "28999000", "clave2", recuerdame: true);
            // After signing in with Recuerdame, starting again must open straight on the menu with
            // the member's data.
            Phone.Start();
            Assert.Contains("N-0102", Screen);
        }

        [Fact]
        public void WithoutRecuerdameTheNextStartOpensOnLogin()
        {
            Phone.Start();
            SignIn("martin@example.com", "28999000", "clave2");
            Assert.Contains("N-0102", Screen);
            // Without Recuerdame the relaunch returns to login even though the previous start was
            // signed in.
            Phone.Start();
            Assert.Contains("== LoginPage", Screen);
        }
    }
}

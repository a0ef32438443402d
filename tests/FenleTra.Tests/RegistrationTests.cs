/*
 * Covers password recovery and sign-up from a scanned identity card. Recovery needs both email and
 * document, refuses an unknown pair, and makes the old password fail while the mailed one works.
 * Sign-up starts with a centre and venue choice and reads name, document number and birth date
 * from either of two card layouts. It also needs email and phone, and refuses the same document
 * twice in one centre.
 */
using Xunit;

namespace FenleTra.Tests
{
    public class RegistrationTests : AppTest
    {
        /// <summary>
        /// These two scans use different field layouts, and the assertions expect name, document
        /// number and birth date from each, so both layouts must be parsed.
        /// </summary>
        const string NewerDni = "00512345678@FERNANDEZ@ANA PAULA@F@40123456@A@15/05/1998@20/10/2016@239";
        const string OlderDni = "@22333444    @A@1@RUIZ@JORGE LUIS@ARGENTINA@03/02/1970@M@10/10/2009@00123456789@7777@10/10/2024@421@0@ILR:2.01 C:091210.01@UNIDAD #03";

        [Fact]
        public void RecoveredPasswordReplacesTheOldOne()
        {
            Phone.Start();
            Do("tap", "¿Has olvidado tu contraseña?");
            Do("type", "\"Email\"", "martin@example.com");
            Do("type", "entry", "28999000", skip: 1);
            Do("tap", "button Enviar");
            Assert.Contains("ALERT Listo: Te enviamos por mail tu nueva contraseña", Screen);
            Answer("Aceptar");
            Do("tap", "button Cancelar");
            // The old password must now be refused; the mailed one, read through MailedPassword
            // and typed into the same form, then signs in.
            SignIn("martin@example.com", "28999000", "clave2");
            Assert.Contains("Contraseña incorrecta", Screen);
            Answer("Aceptar");
            Do("type", "\"Contraseña\"", MailedPassword("martin@example.com"));
            Do("tap", "button Ingresar");
            Assert.Contains("N-0102", Screen);
        }

        [Fact]
        public void RecoveryNeedsBothFieldsAndAKnownPair()
        {
            Phone.Start();
            Do("tap", "¿Has olvidado tu contraseña?");
            Do("tap", "button Enviar");
            // Sending with both fields empty shows both field messages together.
            Assert.Contains("Debe ingresar el email registrado.", Screen);
            Assert.Contains("Debe ingresar su número de documento", Screen);
            Do("type", "entry", "martin@example.com");
            Do("type", "entry", "11111111", skip: 1);
            Do("tap", "button Enviar");
            // A known email with a document that doesn't belong to it passes the form and is
            // refused by the service.
            Assert.Contains("ALERT Error: No existe un socio con ese email y documento", Screen);
        }

        [Fact]
        public void NewMemberRegistersFromTheScannedCardAndSignsIn()
        {
            Phone.Start();
            Do("tap", "Registrate");
            // The choice is answered as centre and venue joined by ' - ', and both names must then
            // show on the page.
            Answer("Gimnasio Sur - Sur Costanera");
            Assert.Contains("Gimnasio Sur", Screen);
            Assert.Contains("Sur Costanera", Screen);
            Do("tap", "button Escanear");
            Assert.Contains("CAMERA reading PDF_417", Screen);
            Answer("scan " + NewerDni);
            Assert.Contains("FERNANDEZ ANA PAULA", Screen);
            Assert.Contains("40123456", Screen);
            Assert.Contains("15/05/1998", Screen);
            Do("type", "entry", "ana@example.com");
            Do("type", "entry", "11-4444-5555", skip: 1);
            Do("tap", "button Confirmar Registro");
            Assert.Contains("ALERT Listo: Registro confirmado", Screen);
            Answer("Aceptar");
            // The new member signs in with the document from the card and the password mailed on
            // registration.
            SignIn("ana@example.com", "40123456", MailedPassword("ana@example.com"));
            Assert.Contains("FERNANDEZ ANA PAULA", Screen);
        }

        [Fact]
        public void CancellingTheChoiceOrTheScanStaysOnThePage()
        {
            Phone.Start();
            Do("tap", "Registrate");
            Answer("Cancelar");
            // Cancelling the centre choice leaves the login page in place.
            Assert.Contains("== LoginPage", Screen);
            Do("tap", "Registrate");
            Answer("Club Norte - Norte Parque");
            Do("tap", "button Escanear");
            // Going back while the scanner is open must return null and leave the registration
            // page with its venue and scan button.
            Assert.Null(Phone.Do("back"));
            Assert.Contains("Norte Parque", Screen);
            Assert.Contains("button Escanear", Screen);
        }

        [Fact]
        public void OlderCardLayoutAndRefusedRegistration()
        {
            Phone.Start();
            Do("tap", "Registrate");
            Answer("Gimnasio Sur - Sur Plaza");
            Do("tap", "button Escanear");
            Answer("scan " + OlderDni);
            Assert.Contains("RUIZ JORGE LUIS", Screen);
            Assert.Contains("22333444", Screen);
            Assert.Contains("03/02/1970", Screen);
            Do("tap", "button Confirmar Registro");
            // Confirming with neither email nor phone shows both messages at once.
            Assert.Contains("Debe ingresar un Email", Screen);
            Assert.Contains("Debe ingresar un teléfono de contacto", Screen);
            Do("type", "entry", "jorge@example.com");
            Do("type", "entry", "11-3333", skip: 1);
            Do("tap", "button Confirmar Registro");
            // Dismisses the alert the first registration raises.
            Answer("Aceptar");
            Do("tap", "Registrate");
            Answer("Gimnasio Sur - Sur Costanera");
            Do("tap", "button Escanear");
            Answer("scan " + OlderDni);
            Do("type", "entry", "jorge@example.com");
            Do("type", "entry", "11-3333", skip: 1);
            Do("tap", "button Confirmar Registro");
            // Sur Plaza and Sur Costanera are venues of the same centre, so the same document is
            // refused at the second as already registered there.
            Assert.Contains("ALERT Error: El documento ya está registrado en este centro", Screen);
        }
    }
}

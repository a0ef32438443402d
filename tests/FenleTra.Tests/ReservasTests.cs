/*
 * Works one member's bookings. A future booking, made first through the service, is listed above a
 * past one and can be cancelled, while the past one cannot. The tests also cover a permit QR code,
 * a class survey answered only once, and a health declaration that marks each answered question.
 */
using System;
using Xunit;

namespace FenleTra.Tests
{
    public class ReservasTests : AppTest
    {
        /// <summary>
        /// Six days ahead, computed once when the class loads, and used both to book through the
        /// service and to find the booking on screen.
        /// </summary>
        static readonly string Fecha = DateTime.Now.AddDays(6).ToString("yyyy-MM-dd");

        [Fact]
        public void ListAndCancelBookings()
        {
            // Books straight through the service so the member has a future class to cancel.
            Service($"wsturnero_reserva_x_fecha?client=norte&id=3&socio=102&fecha={Fecha}&tipo_reserva=0");
            Open("Mis Reservas");
            // The future booking must be listed above the past one.
            Assert.Matches($@"row Yoga 20:00:00 \| {Fecha}[\s\S]*row Funcional 9:00:00 \| 2025-01-10", Screen);
            Do("tap", "row Yoga");
            Answer("Aceptar");
            Assert.Contains("ALERT Listo: Reserva cancelada", Screen);
            Answer("Aceptar");
            Assert.DoesNotContain("Yoga", Screen);
            // After cancelling, the service's own detail for that class and date must report a
            // Cupo of 1, so the change reached the service and not only the list.
            Assert.Contains("\"Cupo\":\"1\"", Service($"wsturnero_detalle_x_fecha?client=norte&id=3&fecha={Fecha}"));
            Do("tap", "row Funcional");
            Answer("Aceptar");
            // The past class stays booked because the service refuses to cancel it.
            Assert.Contains("ALERT Error: No se puede cancelar una clase pasada", Screen);
        }

        [Fact]
        public void PermitShowsItsCode()
        {
            Open("Mis Reservas");
            Do("tap", "button Permiso");
            Assert.Contains("barcode QR_CODE: norte-1-102-2025-01-10", Screen);
            Assert.Contains("Presentá este código al ingresar", Screen);
        }

        [Fact]
        public void RateAClassOnce()
        {
            Open("Mis Reservas");
            Do("tap", "button Encuesta");
            Assert.Contains("Funcional 9:00:00", Screen);
            Do("tap", "button Valorar");
            Assert.Contains("ALERT Error: Debe seleccionar una respuesta", Screen);
            Answer("Aceptar");
            Do("pick", "picker", "0");
            Do("type", "editor", "Muy buena clase");
            Do("tap", "button Valorar");
            Assert.Contains("ALERT Listo: Gracias por tu respuesta", Screen);
            Answer("Aceptar");
            // Once an answer is sent the button is disabled, and a new attempt after reopening is
            // refused by the service.
            Assert.Contains("button Valorar (disabled)", Screen);
            Phone.Do("back");
            Do("tap", "button Encuesta");
            Do("pick", "picker", "2");
            Do("tap", "button Valorar");
            Assert.Contains("ALERT Error: Ya respondiste esta encuesta", Screen);
        }

        [Fact]
        public void HealthDeclarationMarksAnsweredQuestions()
        {
            Open("Mis Reservas");
            Do("tap", "button DDJJ");
            Assert.DoesNotContain("imgOk.png", Screen);
            Do("tap", "row ¿Tuviste fiebre");
            Do("pick", "picker", "1");
            Do("tap", "button Aceptar");
            Answer("Aceptar");
            Phone.Do("back");
            // Only the answered question gets the check image; the other stays unmarked.
            Assert.Contains("row ¿Tuviste fiebre en los últimos 14 días? | image imgOk.png", Screen);
            Assert.DoesNotContain("confirmados? | image", Screen);
        }
    }
}

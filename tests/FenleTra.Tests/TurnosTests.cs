/*
 * Exercises booking from the venue schedules. It books once and shows the remaining places,
 * refuses a full class and offers only its waiting list, and picks a seat on a seat map. It also
 * lists the students booked in a class and removes one. Other members' bookings go straight
 * through the booking service, so a class is full, a seat taken or a student listed before the
 * page acts. All bookings fall five days from now.
 */
using System;
using FenleTra.Core.Models.TurnosEliminacion;
using FenleTra.ViewModels.MasterPrincipal.Turnos;
using Xunit;

namespace FenleTra.Tests
{
    public class TurnosTests : AppTest
    {
        /// <summary>
        /// Five days after now, computed once when the class loads; the schedule must show this
        /// date, and the service calls book on it.
        /// </summary>
        static readonly string Fecha = DateTime.Now.AddDays(5).ToString("yyyy-MM-dd");

        /// <summary>
        /// Opens the schedules signed in as the given member, with the centre to pick when there
        /// are several, then enters the Norte Centro venue.
        /// </summary>
        void OpenSchedules(string email, string documento, string password, string centro = null)
        {
            Open("Reservas de turnos", email, documento, password, centro);
            Do("tap", "Norte Centro");
        }

        [Fact]
        public void BookAClassOnceFromTheSchedules()
        {
            OpenSchedules("martin@example.com", "28999000", "clave2");
            // Going back from the schedule must return null and show the venue list, which the
            // test then enters again.
            Assert.Null(Phone.Do("back"));
            Assert.Contains("Norte Centro | Av. Libertador 1200", Screen);
            Do("tap", "Norte Centro");
            Assert.Contains("date " + Fecha, Screen);
            Assert.Contains("row 09:00:00 | Funcional Grupal | Sala 1 | Carla Ruiz", Screen);
            Do("tap", "Funcional Grupal");
            Assert.Contains("Entrenamiento funcional", Screen);
            Do("tap", "button RESERVAR");
            Assert.Contains("ALERT Listo: Reserva confirmada", Screen);
            Answer("Aceptar");
            // After a successful booking the button stays disabled, reopening shows the places
            // left, and a second attempt is refused by the service.
            Assert.Contains("button RESERVAR (disabled)", Screen);
            Phone.Do("back");
            Do("tap", "Funcional Grupal");
            Assert.Matches(@"Cupo disponible:\n\[\d+\] 9\n", Screen);
            Do("tap", "button RESERVAR");
            Assert.Contains("ALERT Error: Ya tenés una reserva en esta clase", Screen);
        }

        [Fact]
        public void FullClassRefusesAndOffersItsWaitingList()
        {
            OpenSchedules("lucia@example.com", "30111222", "clave1", "Club Norte");
            Do("tap", "Pilates Reformer");
            // The class is filled through the service after its page has loaded and still shows
            // RESERVAR, so the refusal must come from the service at booking time.
            Service($"wsturnero_reserva_x_fecha?client=norte&id=4&socio=102&fecha={Fecha}&tipo_reserva=0");
            Do("tap", "button RESERVAR");
            Assert.Contains("ALERT Error: La clase está completa", Screen);
            Answer("Aceptar");
            Phone.Do("back");
            Do("tap", "Pilates Reformer");
            // Reopened, the full class shows no button at all, unlike the Yoga class below, which
            // offers its waiting list.
            Assert.DoesNotContain("button", Screen);
            Phone.Do("back");
            Service($"wsturnero_reserva_x_fecha?client=norte&id=3&socio=102&fecha={Fecha}&tipo_reserva=0");
            Do("tap", "Yoga Grupal");
            Assert.Contains("Lista de espera:", Screen);
            Assert.DoesNotContain("RESERVAR", Screen);
            Do("tap", "button LISTA DE ESPERA");
            Assert.Contains("ALERT Listo: Te anotaste en la lista de espera", Screen);
            Answer("Aceptar");
            Assert.Contains("button LISTA DE ESPERA (disabled)", Screen);
        }

        [Fact]
        public void BookAChosenSeatAndTheMapReloads()
        {
            OpenSchedules("lucia@example.com", "30111222", "clave1", "Club Norte");
            // Takes seat 3 in sector A for another member before the seat map loads.
            Service($"wsturnero_reserva_x_fecha?client=norte&id=2&socio=102&fecha={Fecha}&tipo_reserva=0&sector=A&ubicacion=3");
            Do("tap", "Spinning Bicicletas");
            Assert.DoesNotContain("button RESERVAR", Screen);
            Assert.Matches(@"button 3\n\[\d+\] ocupado", Screen);
            // The taken seat can still be tapped and asks for confirmation; the service then
            // refuses it.
            Do("tap", "button 3");
            Assert.Contains("Usted esta por reservar la ubicacion: 3", Screen);
            Answer("Confirmar");
            Assert.Contains("ALERT Error: La ubicación ya está ocupada", Screen);
            Answer("Aceptar");
            Do("tap", "button 5");
            Answer("Confirmar");
            Assert.Contains("ALERT Listo: Reserva confirmada", Screen);
            Answer("Aceptar");
            // After booking seat 5 the map is loaded again and shows that seat taken.
            Assert.Matches(@"button 5\n\[\d+\] ocupado", Screen);
        }

        [Fact]
        public void StudentsOfTheScheduleAndRemovingOne()
        {
            OpenSchedules("martin@example.com", "28999000", "clave2");
            Service($"wsturnero_reserva_x_fecha?client=norte&id=1&socio=101&fecha={Fecha}&tipo_reserva=0");
            Service($"wsturnero_reserva_x_fecha?client=norte&id=1&socio=102&fecha={Fecha}&tipo_reserva=0");
            // The page on top must be the schedule page, whose view model the test drives
            // directly.
            var model = (TurnosPageViewModel)Phone.Screen.CurrentPage.BindingContext;
            var notified = 0;
            // Keeps the list's Count each time ListAlumnosEliminacion is announced as changed, so
            // the refresh below must raise that event with both students loaded.
            model.PropertyChanged += (sender, e) => notified = e.PropertyName == nameof(model.ListAlumnosEliminacion) ? model.ListAlumnosEliminacion.Count : notified;
            Do("refresh", "list");
            Assert.Equal(2, notified);
            // The two students differ in ShowDetalle, in list order.
            Assert.Equal(new[] { false, true }, model.ListAlumnosEliminacion.ConvertAll(a => a.ShowDetalle));
            // Runs the remove command on the second student, as a tap would; it asks to confirm by
            // name before removing.
            model.EliminarAlumnoCommand.Execute(model.ListAlumnosEliminacion[1]);
            Assert.Contains("¿Estas seguro de que quieres eliminar a Martin Perez?", Screen);
            Answer("Aceptar");
            Assert.Contains("El alumno fue eliminado de tu turno", Screen);
            Answer("Aceptar");
            // After the removal the model's list holds only the other student.
            Assert.Equal("Lucia", Assert.Single(model.ListAlumnosEliminacion).NombrePaciente);
        }
    }
}

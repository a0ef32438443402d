/*
 * Walks the surveys: a pending survey must have an answer picked before it is sent, and then it
 * leaves the list. Notifications are listed newest first, and each opens its survey or an error.
 */
using Xunit;

namespace FenleTra.Tests
{
    public class EncuestasTests : AppTest
    {
        [Fact]
        public void AnsweredSurveyLeavesTheList()
        {
            Open("Mis Experiencias");
            Assert.Contains("row ¿Recomendarías el club a un amigo?", Screen);
            Do("tap", "row ¿Cómo calificás la limpieza del club?");
            Assert.Contains("¿Cómo calificás la limpieza del club?", Screen);
            Do("tap", "button Valorar");
            Assert.Contains("ALERT Error: Debe seleccionar una respuesta", Screen);
            Answer("Aceptar");
            Do("pick", "picker", "1");
            Do("tap", "button Valorar");
            Assert.Contains("ALERT Listo: Gracias por tu respuesta", Screen);
            Answer("Aceptar");
            Phone.Do("back");
            // The list is refreshed by hand after going back, so the answered survey is only
            // expected gone once the list reloads.
            Do("refresh", "list");
            Assert.DoesNotContain("limpieza", Screen);
            Assert.Contains("row ¿Recomendarías el club a un amigo?", Screen);
        }

        [Fact]
        public void NotificationsNewestFirstAndTheirSurvey()
        {
            Open("Notificaciones");
            Assert.Matches(@"Nueva clase de boxeo[\s\S]*Horario de verano[\s\S]*Cuota al día", Screen);
            // The button reached with skip: 1 belongs to a notification without a survey, while
            // the one reached without skip opens the boxing survey.
            Do("tap", "button Encuesta", skip: 1);
            Assert.Contains("ALERT Error: Esta notificación no tiene encuesta", Screen);
            Answer("Aceptar");
            Do("tap", "button Encuesta");
            Assert.Contains("¿Te interesa una clase de boxeo?", Screen);
            Do("pick", "picker", "0");
            Do("tap", "button Valorar");
            Assert.Contains("ALERT Listo: Gracias por tu respuesta", Screen);
        }
    }
}

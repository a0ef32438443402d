/*
 * Follows a plan down to its routine and exercises, where each exercise opens a video, image or
 * GIF page. It also opens the workout of the day and checks that a member without a plan gets an
 * empty list and no error.
 */
using FenleTra.Views.Principal.MisPlanes;
using Xamarin.Forms;
using Xunit;

namespace FenleTra.Tests
{
    public class PlanesTests : AppTest
    {
        [Fact]
        public void PlanPartsRoutineAndExercisePages()
        {
            Open("Mi Plan de Entrenamiento");
            Assert.Contains("row image (picture) | Plan: | Hipertrofia | Objetivo | Ganar masa muscular", Screen);
            // With the '== WOD' text removed first, any other WOD on screen fails the check, so
            // the plan list must hold no workout-of-the-day entry.
            Assert.DoesNotContain("WOD", Screen.Replace("== WOD", ""));
            Do("tap", "Hipertrofia");
            Assert.Contains("row Día 1 - Tren superior", Screen);
            Assert.Contains("row image (picture)", Screen);
            Do("tap", "row Día 1 - Tren superior");
            Assert.Contains("Día 1 - Tren superior", Screen);
            Assert.Contains("Press de banca | Principal | Series: | 4 | Rep: | 10 | Peso: | 40 kg | Tiempo: | - | Pausa: | 90 s", Screen);
            Do("tap", "Press de banca");
            Assert.Contains("web https://videos.example/press.mp4", Screen);
            Phone.Do("back");
            Do("tap", "Remo con barra");
            // This exercise must land on ImageEjerciciosPage, with its note shown.
            Assert.IsType<ImageEjerciciosPage>(Phone.Screen.CurrentPage);
            Assert.Contains("Espalda recta", Screen);
            Phone.Do("back");
            Do("tap", "Plancha");
            var gif = Phone.Screen.CurrentPage.FindByName<WebView>("WebViewGif");
            Assert.Contains("<img src=\"https://media.example/plancha.gif\" width=\"1080\" height=\"1920\"", ((HtmlWebViewSource)gif.Source).Html);
        }

        [Fact]
        public void WodOfTheDayAndEmptyPlans()
        {
            Open("WOD");
            Do("tap", "5 rondas");
            Assert.Contains("Descanso de 1 minuto entre rondas", Screen);
            Open("Mi Plan de Entrenamiento", "sofia@example.com", "35444555", "clave3");
            Assert.DoesNotContain("row", Screen);
            // An empty plan must show as no rows, not as an error alert.
            Assert.DoesNotContain("ALERT", Screen);
        }
    }
}

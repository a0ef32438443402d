/*
 * Checks recorded and live classes. Choosing a type lists its recordings, each opening a video or
 * GIF page. Choosing a venue and a date lists that day's live classes, each opening its channel.
 * Dates are picked by weekday from today, so results don't depend on when the suite runs.
 */
using System;
using FenleTra.Views.Principal.OnDemand;
using Xamarin.Forms;
using Xunit;

namespace FenleTra.Tests
{
    public class OnDemandVivoTests : AppTest
    {
        /// <summary>
        /// Returns today if it already falls on the weekday, otherwise the first later date that
        /// does, as yyyy-MM-dd. Starting on a Wednesday, Tuesday gives six days on, which is the
        /// most the loop adds.
        /// </summary>
        static string Next(DayOfWeek day)
        {
            var date = DateTime.Today;
            while (date.DayOfWeek != day) date = date.AddDays(1);
            return date.ToString("yyyy-MM-dd");
        }

        [Fact]
        public void RecordedClassesOfATypeAndTheirPages()
        {
            Open("On Demand");
            Assert.Contains("image (picture)", Screen);
            Assert.Contains("item image (picture) | Yoga", Screen);
            Assert.Contains("item image (picture) | HIIT", Screen);
            Do("tap", "button Seleccionar");
            Assert.Contains("[2] Yoga", Screen);
            Assert.Contains("Yoga para principiantes | Fecha: | 10/11/2026 | Hora: | 08:00 | Marta Gil", Screen);
            Do("tap", "Yoga para principiantes");
            Assert.Contains("https://videos.example/yoga1.mp4", Screen);
            Phone.Do("back");
            Do("tap", "Saludo al sol");
            var gif = Phone.Screen.CurrentPage.FindByName<WebView>("WebViewGif");
            Assert.IsType<OnDemandGifPage>(Phone.Screen.CurrentPage);
            // The GIF page puts the animation's address into HTML given to its WebView, so the
            // test reads that markup.
            Assert.Contains("https://media.example/saludo.gif", ((HtmlWebViewSource)gif.Source).Html);
        }

        [Fact]
        public void LiveClassesOfAVenueByDateAndTheirChannel()
        {
            Open("Clases en Vivo");
            Do("tap", "Norte Centro");
            Do("date", "date", Next(DayOfWeek.Tuesday));
            Assert.Contains("Funcional en vivo", Screen);
            Assert.DoesNotContain("Yoga en vivo", Screen);
            Do("date", "date", Next(DayOfWeek.Sunday));
            // No row at all means the Sunday has no live classes at this venue.
            Assert.DoesNotContain("row", Screen);
            Do("date", "date", Next(DayOfWeek.Monday));
            Do("tap", "Yoga en vivo");
            Assert.Contains("web https://live.example/norte-yoga", Screen);
        }
    }
}

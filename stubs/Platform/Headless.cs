// Stand-in for a phone head's start (what MainActivity does before LoadApplication): sets up
// Xamarin.Forms without native views, registers the device stand-ins and the screen size.
using FenleTra.Dependency;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FenleTra.Platform
{
    public class Headless
    {
        public UiLoop Loop { get; }
        public PlatformServices Services { get; }
        public Screen Screen { get; private set; }

        public Headless()
        {
            Loop = new UiLoop();
            SynchronizationContext.SetSynchronizationContext(Loop);
            HttpWatch.Start();
            Services = new PlatformServices(Loop);
            Device.PlatformServices = Services;
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            DependencyService.Register<IProgressDialog, ProgressDialog>();
            App.Ancho = 1080;
            App.Alto = 1920;
        }

        /// <summary>Starts the app as LoadApplication(new App()) would, and runs it until idle.</summary>
        public App Start()
        {
            Screen = new Screen();
            Loop.WaitingForUser = () => Screen.HasDialog;
            ZXing.Mobile.MobileBarcodeScanner.Camera = Screen.Camera;
            Loop.EachTurn = Screen.Attach;
            var app = new App();
            Idle();
            return app;
        }

        public void Idle() => Loop.RunUntilIdle();

        public string Render()
        {
            Idle();
            return Screen.Render();
        }

        /// <summary>Carries out a typed command and runs the app until idle again.</summary>
        public string Do(string command)
        {
            var error = Screen.Execute(command);
            Idle();
            return error;
        }
    }
}

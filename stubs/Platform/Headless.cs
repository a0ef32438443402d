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
        public Screen Screen { get; } = new Screen();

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
            Loop.WaitingForUser = () => Screen.HasDialog;
            Loop.EachTurn = Screen.Attach;
            ZXing.Mobile.MobileBarcodeScanner.Camera = Screen.Camera;
        }

        /// <summary>Starts the app as LoadApplication(new App()) would, and runs it until idle.</summary>
        public void Start()
        {
            new App();
            Idle();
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

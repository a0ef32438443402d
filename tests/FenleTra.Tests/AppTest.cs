using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FenleTra.Platform;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenleTra.Tests
{
    /// <summary>
    /// Each test: a fresh stubs/Server on a free loopback port, an empty app-data folder, and the
    /// app started on the headless phone, driven through its screen as a user would.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        Headless phone;
        readonly WebApplication server;
        readonly string dataFolder = Directory.CreateTempSubdirectory("fenletra").FullName;

        protected AppTest()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataFolder);
            server = FenleTra.Server.Program.Build(new[] { "--urls", "http://127.0.0.1:0" });
            server.StartAsync().GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("FENLETRA_BASEURL", server.Urls.First() + "/");
            server.Services.GetRequiredService<ILoggerFactory>().AddProvider(new MailLog(mails));
        }

        /// <summary>Made on the test's own thread, which becomes the app's main thread.</summary>
        protected Headless Phone => phone ??= new Headless();

        public void Dispose()
        {
            System.Threading.Tasks.Task.Run(() => server.StopAsync()).Wait();
            Directory.Delete(dataFolder, true);
        }

        protected string Screen => Phone.Render();

        /// <summary>Runs a command on the first line of the screen that holds the text.</summary>
        protected void Do(string verb, string text, string argument = null, int skip = 0)
        {
            var number = Screen.Split('\n').Where(l => l.Contains(text)).Skip(skip).Select(l => l.Substring(1, l.IndexOf(']') - 1)).FirstOrDefault();
            Assert.True(number != null, $"no line with \"{text}\" in:\n{Screen}");
            Assert.Null(Phone.Do($"{verb} {number} {argument}"));
        }

        protected void Answer(string option) => Assert.Null(Phone.Do(option));

        /// <summary>The password in the last mail the service sent to that address.</summary>
        protected string MailedPassword(string email) => mails.Last(m => m.Contains(email)).Split(' ').Last();

        readonly List<string> mails = new();

        class MailLog : ILoggerProvider, ILogger
        {
            readonly List<string> mails;
            public MailLog(List<string> mails) => this.mails = mails;
            public ILogger CreateLogger(string categoryName) => this;
            public void Dispose() { }
            public IDisposable BeginScope<TState>(TState state) => null;
            public bool IsEnabled(LogLevel logLevel) => true;
            public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            {
                var text = formatter(state, exception);
                if (text.StartsWith("Mail to")) lock (mails) mails.Add(text);
            }
        }

        /// <summary>A request to the service outside the app, as another member's phone would send it.</summary>
        protected string Service(string path) => new System.Net.Http.HttpClient().GetStringAsync(server.Urls.First() + "/pnl/spapp/" + path).Result;

        /// <summary>Starts the app, signs in (choosing the centre of a member of several) and opens a menu entry.</summary>
        protected void Open(string entrada, string email = "martin@example.com", string documento = "28999000", string password = "clave2", string centro = null)
        {
            Phone.Start();
            SignIn(email, documento, password);
            if (centro != null) Do("tap", centro);
            Phone.Do("menu");
            Do("tap", "row " + entrada);
        }

        protected void SignIn(string email, string documento, string password, bool recuerdame = false)
        {
            Do("type", "\"Email\"", email);
            Do("type", "\"Número de Documento\"", documento);
            Do("type", "\"Contraseña\"", password);
            if (recuerdame) Do("toggle", "switch");
            Do("tap", "button Ingresar");
        }
    }
}

// Replacement of the sports centre's web service: the endpoints the app calls, on in-memory data
// seeded from seed.json. Listens on 127.0.0.1 only.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace FenleTra.Server
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var app = Build(args.Length > 0 ? args : new[] { "--urls", "http://127.0.0.1:5080" });
            app.Run();
        }

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.AddFilter("Microsoft", LogLevel.Warning);
            var app = builder.Build();
            var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")));
            new Service(data, app.Logger).Map(app);
            return app;
        }
    }

    public partial class Service
    {
        readonly JsonNode data;
        readonly ILogger log;

        public Service(JsonNode data, ILogger log)
        {
            this.data = data;
            this.log = log;
        }

        static JsonObject Message(int status, string mensaje) => new() { ["StatusCode"] = status, ["Mensaje"] = mensaje };

        static string Text(JsonNode node, string name) => node[name]?.ToString();

        JsonArray Array(string name) => data[name].AsArray();

        JsonNode Centro(string client) => Array("centros").FirstOrDefault(c => Text(c, "Client") == client);

        JsonNode Socio(HttpRequest q) => Array("socios").FirstOrDefault(s => Text(s, "Client") == q.Query["client"] && Text(s, "IdUser") == q.Query["socio"]);

        /// <summary>The member's record in one centre, as sign-in hands it to the app.</summary>
        JsonObject Usuario(JsonNode socio)
        {
            var centro = Centro(Text(socio, "Client"));
            return new JsonObject
            {
                ["Client"] = Text(socio, "Client"),
                ["IdUser"] = socio["IdUser"].GetValue<int>(),
                ["Nombre"] = Text(socio, "Nombre"),
                ["Email"] = Text(socio, "Email"),
                ["Documento"] = Text(socio, "Documento"),
                ["NombreApp"] = Text(centro, "NombreApp"),
                ["Logo"] = Text(centro, "Logo"),
            };
        }

        /// <summary>Gives the member a new password and mails it (the mail goes to this log).</summary>
        void NuevaClave(JsonNode socio)
        {
            var clave = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
            socio["Password"] = clave;
            log.LogInformation("Mail to {Email} ({Client}): su contraseña es {Clave}", Text(socio, "Email"), Text(socio, "Client"), clave);
        }

        public void Map(WebApplication app)
        {
            const string p = "/pnl/spapp/";

            app.MapGet(p + "wslogin", (HttpRequest q) =>
            {
                var socios = Array("socios").Where(s => string.Equals(Text(s, "Email"), q.Query["usuario"], StringComparison.OrdinalIgnoreCase) && Text(s, "Documento") == q.Query["documento"]).ToList();
                if (socios.Count == 0)
                    return Message(404, "No existe un socio con ese email y documento");
                var ok = socios.Where(s => Text(s, "Password") == q.Query["password"]).Select(s => (JsonNode)Usuario(s)).ToArray();
                if (ok.Length == 0)
                    return Message(401, "Contraseña incorrecta");
                var answer = Message(200, "Bienvenido");
                answer["Usuarios"] = new JsonArray(ok);
                return answer;
            });

            app.MapGet(p + "wscentros_socio", (HttpRequest q) =>
                new JsonArray(Array("socios").Where(s => Text(s, "Documento") == q.Query["documento"]).Select(s => (JsonNode)Usuario(s)).ToArray()));

            app.MapGet(p + "wsperfil", (HttpRequest q) =>
            {
                var socio = Socio(q);
                if (socio == null) return Results.NotFound();
                var perfil = socio.DeepClone().AsObject();
                perfil.Remove("Password");
                return Results.Json(perfil);
            });

            app.MapGet(p + "wssedes", (HttpRequest q) =>
                new JsonArray(Array("centros").Where(c => !q.Query.ContainsKey("client") || Text(c, "Client") == q.Query["client"])
                    .SelectMany(c => c["Sedes"].AsArray().Select(s => (JsonNode)new JsonObject
                    {
                        ["Client"] = Text(c, "Client"),
                        ["NombreApp"] = Text(c, "NombreApp"),
                        ["Sede"] = Text(s, "Sede"),
                        ["Sede_nombre"] = Text(s, "Sede_nombre"),
                        ["Sede_domicilio"] = Text(s, "Sede_domicilio"),
                    })).ToArray()));

            app.MapGet(p + "wsrecuperar_clave", (HttpRequest q) =>
            {
                var socios = Array("socios").Where(s => string.Equals(Text(s, "Email"), q.Query["usuario"], StringComparison.OrdinalIgnoreCase) && Text(s, "Documento") == q.Query["documento"]).ToList();
                if (socios.Count == 0)
                    return Message(404, "No existe un socio con ese email y documento");
                foreach (var socio in socios)
                    NuevaClave(socio);
                return Message(200, "Te enviamos por mail tu nueva contraseña");
            });

            app.MapGet(p + "wsregistro_socio", (HttpRequest q) =>
            {
                string client = q.Query["client"], documento = q.Query["documento"];
                if (Centro(client) == null)
                    return Message(404, "El centro no existe");
                if (Array("socios").Any(s => Text(s, "Client") == client && Text(s, "Documento") == documento))
                    return Message(409, "El documento ya está registrado en este centro");
                var socio = new JsonObject
                {
                    ["Client"] = client,
                    ["IdUser"] = Array("socios").Max(s => s["IdUser"].GetValue<int>()) + 1,
                    ["Sede"] = q.Query["sede"].ToString(),
                    ["Nombre"] = q.Query["apenom"].ToString(),
                    ["Email"] = q.Query["email"].ToString(),
                    ["Documento"] = documento,
                    ["Fechanacimiento"] = q.Query["nacimiento"].ToString(),
                    ["Sexo"] = q.Query["sexo"].ToString(),
                    ["Celular"] = q.Query["telefono"].ToString(),
                };
                Array("socios").Add(socio);
                NuevaClave(socio);
                return Message(200, "Registro confirmado: te enviaremos tu contraseña por mail");
            });
        }
    }
}

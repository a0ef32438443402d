// Replacement of the sports centre's web service: the endpoints the app calls, on in-memory data
// seeded from seed.json. Listens on 127.0.0.1 only.
using System;
using System.Collections.Generic;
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
                ["Documento"] = Text(socio, "Documento"),
                ["NombreApp"] = Text(centro, "NombreApp"),
                ["Logo"] = Text(centro, "Logo"),
            };
        }

        JsonNode Horario(HttpRequest q) => Array("horarios").FirstOrDefault(h => Text(h, "Client") == q.Query["client"] && Text(h, "IdHorario") == q.Query["id"]);

        /// <summary>The bookings (tipo 0) or waiting-list places (tipo 1) of a schedule on a date.</summary>
        List<JsonNode> Reservas(HttpRequest q, int tipo) => Array("reservas").Where(r => Text(r, "Client") == q.Query["client"] && Text(r, "IdHorario") == q.Query["id"] && Text(r, "Fecha") == q.Query["fecha"] && r["Tipo"].GetValue<int>() == tipo).ToList();

        JsonNode Encuesta(string client, string id) => Array("encuestas").FirstOrDefault(e => Text(e, "Client") == client && Text(e, "IdEncuesta") == id);

        bool Respondida(JsonNode encuesta, string socio, string reserva) => Array("respuestas").Any(r => Text(r, "IdEncuesta") == Text(encuesta, "IdEncuesta") && Text(r, "Client") == Text(encuesta, "Client") && Text(r, "Socio") == socio && Text(r, "Reserva") == reserva);

        /// <summary>A booking of the member named by client, socio and id.</summary>
        JsonNode Reserva(HttpRequest q) => Array("reservas").FirstOrDefault(r => Text(r, "Client") == q.Query["client"] && Text(r, "Socio") == q.Query["socio"] && Text(r, "IdReserva") == q.Query["id"]);

        JsonNode Plan(HttpRequest q) => Array("planes").FirstOrDefault(pl => Text(pl, "Client") == q.Query["client"] && Text(pl, "IdPlan") == q.Query["plan"]);

        /// <summary>The items of a list in the data, each without its nested list.</summary>
        static JsonArray Sin(IEnumerable<JsonNode> items, string nested) => new(items.Select(i => { var c = i.DeepClone().AsObject(); c.Remove(nested); return (JsonNode)c; }).ToArray());

        static int Number(JsonNode node, string name) => node[name].GetValue<int>();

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

            app.MapGet(p + "wsindicadores_sede", (HttpRequest q) =>
                Centro(q.Query["client"])?["Sedes"].AsArray().FirstOrDefault(s => Text(s, "Sede") == q.Query["sede"])?["Indicadores"].DeepClone());

            // The member's data with the current contract, if any.
            app.MapGet(p + "wscontrato_socio", (HttpRequest q) =>
            {
                var socio = Socio(q);
                if (socio == null) return Results.NotFound();
                var contrato = socio["Contrato"]?.DeepClone().AsObject() ?? new JsonObject();
                foreach (var campo in new[] { "Nombre", "Nrosocio", "Categoria", "Imagen" })
                    contrato[campo] = Text(socio, campo);
                return Results.Json(contrato);
            });

            app.MapGet(p + "wspublicidad", (HttpRequest q) => Centro(q.Query["client"])?["Publicidad"].DeepClone());

            app.MapGet(p + "wscredencial", (HttpRequest q) => Centro(q.Query["client"])?["Credencial"].DeepClone());

            app.MapGet(p + "wsturnero_horarios", (HttpRequest q) =>
                new JsonArray(Array("horarios").Where(h => Text(h, "Client") == q.Query["client"]).Select(h => h.DeepClone()).ToArray()));

            app.MapGet(p + "wsturnero_detalle_x_fecha", (HttpRequest q) =>
            {
                var h = Horario(q);
                if (h == null) return new JsonArray();
                return new JsonArray(new JsonObject
                {
                    ["DescripcionConcepto"] = Text(h, "DescripcionConcepto"),
                    ["Sala"] = Text(h, "Sala"),
                    ["Inicio"] = Text(h, "HoraInicio"),
                    ["Informacion"] = Text(h, "Informacion"),
                    ["Cupo"] = (Number(h, "Cupo") - Reservas(q, 0).Count).ToString(),
                    ["ListaEspera"] = (Number(h, "ListaEspera") - Reservas(q, 1).Count).ToString(),
                });
            });

            // Seat rows only for a class with a room layout; an empty list for the others.
            app.MapGet(p + "wsturnero_detalle_x_fecha_salas", (HttpRequest q) =>
            {
                var h = Horario(q);
                if (h?["Sector"] == null) return Results.Json(new JsonArray());
                var tomadas = Reservas(q, 0).Select(r => Text(r, "Ubicacion")).ToHashSet();
                return Results.Json(new JsonArray(Enumerable.Range(1, Number(h, "Cupo")).Select(i => (JsonNode)new JsonObject
                {
                    ["Sector"] = Text(h, "Sector"),
                    ["Posicion"] = i.ToString(),
                    ["Estado"] = tomadas.Contains(i.ToString()) ? "1" : "0",
                    ["Icono"] = Text(h, "Icono"),
                }).ToArray()));
            });

            app.MapGet(p + "wsturnero_reserva_x_fecha", (HttpRequest q) =>
            {
                var h = Horario(q);
                if (h == null) return Message(404, "La clase no existe");
                var reservas = Reservas(q, 0);
                var espera = Reservas(q, 1);
                if (reservas.Concat(espera).Any(r => Text(r, "Socio") == q.Query["socio"]))
                    return Message(409, "Ya tenés una reserva en esta clase");
                var tipo = q.Query["tipo_reserva"] == "1" ? 1 : 0;
                if (tipo == 0 && reservas.Count >= Number(h, "Cupo"))
                    return Message(409, "La clase está completa");
                if (tipo == 0 && q.Query.ContainsKey("ubicacion") && reservas.Any(r => Text(r, "Ubicacion") == q.Query["ubicacion"]))
                    return Message(409, "La ubicación ya está ocupada");
                if (tipo == 1 && espera.Count >= Number(h, "ListaEspera"))
                    return Message(409, "La lista de espera está completa");
                Array("reservas").Add(new JsonObject
                {
                    ["IdReserva"] = Array("reservas").Select(r => Number(r, "IdReserva")).DefaultIfEmpty(0).Max() + 1,
                    ["Client"] = q.Query["client"].ToString(),
                    ["IdHorario"] = Number(h, "IdHorario"),
                    ["Socio"] = q.Query["socio"].ToString(),
                    ["Fecha"] = q.Query["fecha"].ToString(),
                    ["Tipo"] = tipo,
                    ["Sector"] = q.Query["sector"].ToString(),
                    ["Ubicacion"] = q.Query["ubicacion"].ToString(),
                });
                return Message(200, tipo == 0 ? "Reserva confirmada" : "Te anotaste en la lista de espera");
            });

            app.MapGet(p + "wsturnero_alumnos_x_fecha", (HttpRequest q) =>
                new JsonArray(Reservas(q, 0).Select(r =>
                {
                    var socio = Array("socios").First(s => Text(s, "Client") == Text(r, "Client") && Text(s, "IdUser") == Text(r, "Socio"));
                    var nombre = Text(socio, "Nombre").Split(' ', 2);
                    return (JsonNode)new JsonObject
                    {
                        ["IdPaciente"] = Number(socio, "IdUser"),
                        ["NombrePaciente"] = nombre[0],
                        ["ApellidoPaciente"] = nombre.Length > 1 ? nombre[1] : "",
                        ["TelefonoCelular"] = Text(socio, "Celular"),
                        ["CodEvento"] = Number(r, "IdReserva"),
                        ["Fecha"] = Text(r, "Fecha"),
                    };
                }).ToArray()));

            app.MapGet(p + "wsturnero_eliminar_x_fecha", (HttpRequest q) =>
            {
                var reserva = Reservas(q, 0).FirstOrDefault(r => Text(r, "Socio") == q.Query["socio"]);
                if (reserva == null) return Message(404, "No hay una reserva de ese socio en el turno");
                Array("reservas").Remove(reserva);
                return Message(200, "El alumno fue eliminado del turno");
            });

            app.MapGet(p + "wsopciones_centro", (HttpRequest q) => Centro(q.Query["client"])?["Opciones"].DeepClone());

            app.MapGet(p + "wsreservas_socio", (HttpRequest q) =>
            {
                var claseEncuesta = Array("encuestas").FirstOrDefault(e => Text(e, "Client") == q.Query["client"] && Text(e, "Tipo") == "clase");
                return new JsonArray(Array("reservas").Where(r => Text(r, "Client") == q.Query["client"] && Text(r, "Socio") == q.Query["socio"] && Number(r, "Tipo") == 0)
                    .OrderByDescending(r => Text(r, "Fecha")).Select(r =>
                    {
                        var h = Array("horarios").First(h => Text(h, "Client") == Text(r, "Client") && Text(h, "IdHorario") == Text(r, "IdHorario"));
                        return (JsonNode)new JsonObject
                        {
                            ["IdReserva"] = Text(r, "IdReserva"),
                            ["IdEncuesta"] = claseEncuesta == null ? null : Text(claseEncuesta, "IdEncuesta"),
                            ["DescripcionConcepto"] = Text(h, "DescripcionConcepto") + " " + Text(h, "HoraInicio"),
                            ["Fecha"] = Text(r, "Fecha"),
                        };
                    }).ToArray());
            });

            app.MapGet(p + "wsreserva_cancelar", (HttpRequest q) =>
            {
                var reserva = Reserva(q);
                if (reserva == null) return Message(404, "La reserva no existe");
                if (DateTime.Parse(Text(reserva, "Fecha")) < DateTime.Today)
                    return Message(409, "No se puede cancelar una clase pasada");
                Array("reservas").Remove(reserva);
                return Message(200, "Reserva cancelada");
            });

            app.MapGet(p + "wsreserva_permiso", (HttpRequest q) =>
            {
                var reserva = Reserva(q);
                if (reserva == null) return Results.NotFound();
                return Results.Json(new JsonObject
                {
                    ["Permiso"] = $"{Text(reserva, "Client")}-{Text(reserva, "IdReserva")}-{Text(reserva, "Socio")}-{Text(reserva, "Fecha")}",
                    ["Mensaje"] = "Presentá este código al ingresar",
                });
            });

            app.MapGet(p + "wsencuesta", (HttpRequest q) => Encuesta(q.Query["client"], q.Query["id"])?.DeepClone());

            app.MapGet(p + "wsencuesta_responder", (HttpRequest q) =>
            {
                var encuesta = Encuesta(q.Query["client"], q.Query["id"]);
                if (encuesta == null) return Message(404, "La encuesta no existe");
                if (!encuesta["Opciones"].AsArray().Any(o => Text(o, "Key") == q.Query["opcion"]))
                    return Message(400, "La respuesta no es una opción de la encuesta");
                if (Respondida(encuesta, q.Query["socio"], q.Query["reserva"]))
                    return Message(409, "Ya respondiste esta encuesta");
                Array("respuestas").Add(new JsonObject
                {
                    ["IdEncuesta"] = Text(encuesta, "IdEncuesta"),
                    ["Client"] = Text(encuesta, "Client"),
                    ["Socio"] = q.Query["socio"].ToString(),
                    ["Reserva"] = q.Query["reserva"].ToString(),
                    ["Opcion"] = q.Query["opcion"].ToString(),
                    ["Comentario"] = q.Query["comentario"].ToString(),
                });
                return Message(200, "Gracias por tu respuesta");
            });

            app.MapGet(p + "wsddjj_preguntas", (HttpRequest q) =>
                new JsonArray(Array("encuestas").Where(e => Text(e, "Client") == q.Query["client"] && Text(e, "Tipo") == "ddjj").Select(e => (JsonNode)new JsonObject
                {
                    ["IdEncuesta"] = Text(e, "IdEncuesta"),
                    ["Titulo"] = Text(e, "Titulo"),
                    ["IsVisible"] = Respondida(e, q.Query["socio"], q.Query["reserva"]),
                }).ToArray()));

            app.MapGet(p + "wsencuestas_socio", (HttpRequest q) =>
                new JsonArray(Array("encuestas").Where(e => Text(e, "Client") == q.Query["client"] && Text(e, "Tipo") == "experiencia" && !Respondida(e, q.Query["socio"], ""))
                    .Select(e => e.DeepClone()).ToArray()));

            app.MapGet(p + "wsnotificaciones", (HttpRequest q) =>
                new JsonArray(Array("notificaciones").Where(n => Text(n, "Client") == q.Query["client"] && (n["Socio"] == null || Text(n, "Socio") == q.Query["socio"]))
                    .OrderByDescending(n => Text(n, "Fecha")).Select(n => n.DeepClone()).ToArray()));

            app.MapGet(p + "wsplanes_socio", (HttpRequest q) =>
                Sin(Array("planes").Where(pl => Text(pl, "Client") == q.Query["client"] && Text(pl, "Socio") == q.Query["socio"] && Text(pl, "Tipo") == q.Query["tipo"]), "Partes"));

            app.MapGet(p + "wsplan_partes", (HttpRequest q) => Sin(Plan(q)?["Partes"].AsArray() ?? new JsonArray(), "Ejercicios"));

            app.MapGet(p + "wsplan_ejercicios", (HttpRequest q) =>
                Plan(q)?["Partes"].AsArray().FirstOrDefault(pa => Text(pa, "IdSubPlan") == q.Query["parte"])?["Ejercicios"].DeepClone() ?? new JsonArray());

            app.MapGet(p + "wsondemand_tipos", (HttpRequest q) =>
                new JsonArray(Array("ondemand_tipos").Where(t => Text(t, "Client") == q.Query["client"]).Select(t => t.DeepClone()).ToArray()));

            app.MapGet(p + "wsondemand_tipo", (HttpRequest q) =>
                Array("ondemand_tipos").FirstOrDefault(t => Text(t, "Client") == q.Query["client"] && Text(t, "IdClase") == q.Query["id"])?.DeepClone());

            app.MapGet(p + "wsondemand_clases", (HttpRequest q) =>
                new JsonArray(Array("ondemand_clases").Where(c => Text(c, "Client") == q.Query["client"] && Text(c, "Tipo") == q.Query["tipo"]).Select(c => c.DeepClone()).ToArray()));

            // The live classes of a venue on a date: those given on that day of the week.
            app.MapGet(p + "wsvivo_clases", (HttpRequest q) =>
            {
                var dia = (int)DateTime.Parse(q.Query["fecha"]).DayOfWeek;
                return Sin(Array("vivo").Where(v => Text(v, "Client") == q.Query["client"] && Text(v, "Sede") == q.Query["sede"] && v["Dias"].AsArray().Any(d => d.GetValue<int>() == dia)), "Dias");
            });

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

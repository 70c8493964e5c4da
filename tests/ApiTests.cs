/*
 * Integration tests drive the running site over HTTP and prepare its PostgreSQL tables with direct
 * SQL before the calls. Assertions match raw substrings of the JSON or HTML, so they depend on the
 * property order of the serialized output and on the exact wording of the site's messages. Every
 * test that truncates or renames tables shares one database, so the tests rely on xUnit running
 * the tests of a single class one after another.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Npgsql;
using Xunit;

namespace cash_supervisores.Tests
{
    // Llama al sitio que levanta "./run test" en http://127.0.0.1:8080/; cada prueba escribe las filas que necesita.
    public class ApiTests
    {
        /// <summary>
        /// One static client serves every test, and relative paths resolve against its base address
        /// because that address ends with a slash.
        /// </summary>
        private static readonly HttpClient Http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };

        /// <summary>
        /// Runs a statement batch, such as a TRUNCATE followed by an INSERT, on a fresh connection,
        /// which the using declaration closes on return.
        /// </summary>
        private static void Sql(string sql)
        {
            using var db = new NpgsqlConnection("Host=127.0.0.1;Port=5433;Database=cash_supervisores;Username=postgres");
            db.Open();
            new NpgsqlCommand(sql, db).ExecuteNonQuery();
        }

        /// <summary>
        /// Blocks on both the response and its body, and returns error statuses as values, since
        /// GetAsync does not throw on them.
        /// </summary>
        private static (HttpStatusCode Status, string Body) Get(string path)
        {
            var response = Http.GetAsync(path).Result;
            return (response.StatusCode, response.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void Inicio_DaLaBienvenida()
        {
            Assert.Contains("Bienvenido a la API", Get("").Body);
        }

        [Fact]
        public void ClientesCasas_SoloActivasYSinClienteUno()
        {
            // The three rows cover the filter: number 5 is active and must appear, 6 is inactive,
            // and 1 is active but is client number 1, so both of the last must be left out.
            Sql(@"TRUNCATE ""ACC_ClienteCasa""; INSERT INTO ""ACC_ClienteCasa"" (""ClienteNro"", ""ClienteNombre"", ""Estado"") VALUES
                (5, 'Activa', true), (6, 'Inactiva', false), (1, 'VALDATRA S. A.', true)");
            var (status, body) = Get("clientecasa/getallclientescasasValdatra");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Contains("\"ClienteNombre\":\"Activa\"", body);
            Assert.DoesNotContain("Inactiva", body);
            Assert.DoesNotContain("VALDATRA", body);
        }

        [Fact]
        public void GerentesZonales_Todos()
        {
            Sql(@"TRUNCATE ""ACC_GerentesZonales""; INSERT INTO ""ACC_GerentesZonales"" (""Legajo"", ""Nombre"", ""Zona"", ""Email"") VALUES ('G1', 'Ana', 3, 'ana@valdatra.test')");
            // Passes only if Nombre is serialized directly before Zona and Zona is a JSON number,
            // not a string.
            Assert.Contains("\"Nombre\":\"Ana\",\"Zona\":3", Get("gerentezonal/getallgerenteszonales").Body);
        }

        [Fact]
        public void Supervisores_Todos()
        {
            Sql(@"TRUNCATE ""ACC_Supervisores""; INSERT INTO ""ACC_Supervisores"" (""Legajo"", ""Nombre"", ""Zona"", ""Email"") VALUES ('S1', 'Luis', 2, 'luis@valdatra.test')");
            Assert.Contains("\"Legajo\":\"S1\",\"Nombre\":\"Luis\"", Get("supervisor/getallsupervisores").Body);
        }

        [Fact]
        public void Usuarios_SoloLosDeRolSupervisor()
        {
            // The row whose roles include SUPERVISOR must be listed, and the row with only ADMIN
            // must not.
            Sql(@"TRUNCATE ""Usuario""; INSERT INTO ""Usuario"" (""Nombre"", ""Email"", ""Roles"") VALUES ('Sup', 's@valdatra.test', 'ADMIN,SUPERVISOR'), ('Adm', 'a@valdatra.test', 'ADMIN')");
            var body = Get("usuario/getallusuariossupervisores").Body;
            Assert.Contains("\"Nombre\":\"Sup\"", body);
            // The match is case-sensitive, so the kept row's "ADMIN" roles do not trip it, and
            // only the dropped user's name would.
            Assert.DoesNotContain("Adm", body);
        }

        [Theory]
        [InlineData("ACC_ClienteCasa", "clientecasa/getallclientescasasValdatra", "No se encontraron clientes casas")]
        [InlineData("ACC_GerentesZonales", "gerentezonal/getallgerenteszonales", "No se encontraron gerentes zonales")]
        [InlineData("ACC_Supervisores", "supervisor/getallsupervisores", "No se encontraron supervisores")]
        [InlineData("Usuario", "usuario/getallusuariossupervisores", "No se encontraron usuarios")]
        public void SinFilas_404ConSuMensaje(string table, string path, string message)
        {
            // With the table empty, each endpoint is expected to answer 404 with its own message
            // rather than 200 with an empty list.
            Sql($"TRUNCATE \"{table}\"");
            var (status, body) = Get(path);
            Assert.Equal(HttpStatusCode.NotFound, status);
            Assert.Contains(message, body);
        }

        [Theory]
        [InlineData("ACC_ClienteCasa", "clientecasa/getallclientescasasValdatra")]
        [InlineData("ACC_Supervisores", "supervisor/getallsupervisores")]
        public void FallaDeDatos_500ConSuMensaje(string table, string path)
        {
            // Renaming the table makes the endpoint's query fail without losing rows, which
            // exercises the site's error path.
            Sql($"ALTER TABLE \"{table}\" RENAME TO \"{table}_x\"");
            try
            {
                var (status, body) = Get(path);
                Assert.Equal(HttpStatusCode.InternalServerError, status);
                // The closing brace in the expected text requires Message to be the last property
                // of the error body.
                Assert.Contains("\"Message\":\"Error interno del servidor\"}", body);
            }
            finally
            {
                // Runs even when an assertion fails, so later tests still find the table under its
                // name.
                Sql($"ALTER TABLE \"{table}_x\" RENAME TO \"{table}\"");
            }
        }

        [Fact]
        public void ClientesCasaFBM_ListaServiciosFBM()
        {
            // Writes no rows, so it relies on the list data already holding a machine FBM-1001.
            var (status, body) = Get("clientecasaFBM/sharepointclientescasaFBM");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Contains("\"Maquina\":\"FBM-1001\"", body);
        }

        [Fact]
        public void Ayuda_ListaLasApisYCadaPaginaMuestraLaMuestraBson()
        {
            // Collects the targets of every /Help/Api/ link on the index page, and the test
            // expects six in all.
            var links = Regex.Matches(Get("Help").Body, "href=\"(/Help/Api/[^\"]*)\"").Select(m => m.Groups[1].Value).ToList();
            Assert.Equal(6, links.Count);
            Assert.Contains("/Help/Api/GET-supervisor-getallsupervisores", links);
            // Only the first API page is fetched, and its samples must include the BSON one.
            Assert.Contains("Binary JSON content", Get(links[0]).Body);
        }

        [Fact]
        public void AccionMvcQueFalla_MuestraLaVistaError()
        {
            // An id that matches no API description makes HelpController.Api throw, and the test
            // expects the MVC error view with status 500.
            var (status, body) = Get("Help/Api/GET-noexiste");
            Assert.Equal(HttpStatusCode.InternalServerError, status);
            Assert.Contains("Se produjo un error al procesar la solicitud", body);
        }

        [Fact]
        public void Cors_OrigenYPreflight()
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "");
            request.Headers.Add("Origin", "http://example.test");
            Assert.Equal("*", Http.SendAsync(request).Result.Headers.GetValues("Access-Control-Allow-Origin").Single());

            // The preflight asks for GET on the supervisors endpoint and expects 200 with "*" for
            // both allowed methods and allowed headers.
            var preflight = new HttpRequestMessage(HttpMethod.Options, "supervisor/getallsupervisores");
            preflight.Headers.Add("Origin", "http://example.test");
            preflight.Headers.Add("Access-Control-Request-Method", "GET");
            var response = Http.SendAsync(preflight).Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("*", response.Headers.GetValues("Access-Control-Allow-Methods").Single());
            Assert.Equal("*", response.Headers.GetValues("Access-Control-Allow-Headers").Single());
        }

        [Fact]
        public void Bundles_SeSirvenYElLayoutLosEnlaza()
        {
            var help = Get("Help").Body;
            // Each tuple gives a bundle path, the media type it must be served with and a text its
            // body must contain.
            foreach (var (path, type, start) in new[] {
                ("bundles/jquery", "application/javascript", "jQuery JavaScript Library"),
                ("bundles/modernizr", "application/javascript", "modernizr v3"),
                ("bundles/bootstrap", "application/javascript", "Bootstrap v3"),
                ("Content/css", "text/css", "Bootstrap v3") })
            {
                var response = Http.GetAsync(path).Result;
                Assert.Equal(type, response.Content.Headers.ContentType.MediaType);
                Assert.Contains(start, response.Content.ReadAsStringAsync().Result);
                // The layout must link each bundle by its root-relative path in double quotes, as
                // Scripts.Render and Styles.Render write it.
                Assert.Contains("\"/" + path + "\"", help);
            }
            // The CSS bundle must also carry the help page's own styles, besides the Bootstrap
            // text checked above.
            Assert.Contains(".help-page-table", Get("Content/css").Body);
        }
    }
}

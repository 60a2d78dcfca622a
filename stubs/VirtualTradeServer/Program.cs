// Stand-in for the game's server (the maker's): `dotnet run` serves on http://127.0.0.1:5080 (--urls overrides);
// tests use Server.Start(). Paths and actions are matched without regard to case; see State.Call for the API.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace VirtualTradeServer {
    /// <summary>
    /// Serves the game server's API over HTTP. Each request goes through one handler, which reads
    /// each field from the form body if it has one, else from the query string, and builds the
    /// reply while holding a lock on the shared State. Paths ending in .ashx go to State.Call, and
    /// its answer is returned as JSON, or 404 if there is none. The verify, reset-password,
    /// admin/expire and access-token login paths are also answered from State, and other MobileVT
    /// and DataSite paths get an HTML page titled with the path. Start runs the server in-process
    /// on a free port, and Main runs it from the command line.
    /// </summary>
    public static class Program {
        public static void Main(string[] args) {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://127.0.0.1:5080");
            Server.Build(builder, State.Load(Server.SeedPath)).Run();
        }
    }

    public sealed class ServerHandle : IDisposable {
        readonly WebApplication fApp;

        internal ServerHandle(WebApplication app, State state, string baseUrl) { fApp = app; State = state; BaseUrl = baseUrl; }

        /// <summary>The server's base URL, ending in "/" (what GetConfig answers as ServerUrl).</summary>
        public string BaseUrl { get; }
        public State State { get; }

        public void Stop() => Task.Run(() => fApp.StopAsync()).GetAwaiter().GetResult(); // off the caller's context: a test's thread is the app's main thread

        public void Dispose() {
            Stop();
            fApp.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }
    }

    public static class Server {
        public static string SeedPath => Path.Combine(AppContext.BaseDirectory, "seed.json");

        static readonly JsonSerializerOptions fJson = new JsonSerializerOptions { PropertyNamingPolicy = null };
        static readonly byte[] fHeadImage = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==");

        /// <summary>Starts a server on 127.0.0.1 (port 0: a free one) with a fresh state from seed.json.</summary>
        public static ServerHandle Start(int port = 0) {
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            State state = State.Load(SeedPath);
            WebApplication app = Build(builder, state);
            app.StartAsync().GetAwaiter().GetResult();
            string address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            return new ServerHandle(app, state, address.TrimEnd('/') + "/");
        }

        internal static WebApplication Build(WebApplicationBuilder builder, State state) {
            WebApplication app = builder.Build();
            app.Run(context => handle(context, state));
            return app;
        }

        static async Task handle(HttpContext context, State state) {
            HttpRequest request = context.Request;
            IFormCollection form = request.HasFormContentType ? await request.ReadFormAsync() : null;
            Func<string, string> field = name => (form != null && form.ContainsKey(name) ? form[name] : request.Query[name]).ToString();
            Reply reply;
            lock (state) {
                reply = answer(request, field, state);
            }
            context.Response.StatusCode = reply.Status;
            if (reply.Location != null) context.Response.Headers.Location = reply.Location;
            if (reply.Body != null) {
                context.Response.ContentType = reply.Type;
                await context.Response.Body.WriteAsync(reply.Body);
            }
        }

        static Reply answer(HttpRequest request, Func<string, string> field, State state) {
            string path = request.Path.Value.TrimStart('/'), lower = path.ToLowerInvariant();
            string baseUrl = $"{request.Scheme}://{request.Host}/";
            if (lower.EndsWith("accesstokenlogin.ashx")) {
                string raw = request.QueryString.Value ?? "";
                int at = raw.IndexOf("redirect=", StringComparison.OrdinalIgnoreCase);
                string redirect = at < 0 ? "" : raw.Substring(at + 9);
                if (!state.AccessTokens.ContainsKey(field("accesstoken"))) return page(403, "登入失敗");
                return redirect != "" ? new Reply(302, null, null, redirect) : page(200, path);
            }
            if (lower.EndsWith(".ashx")) {
                var answer = state.Call(lower + "?" + field("action").ToLowerInvariant(), field, baseUrl);
                return answer == null ? new Reply(404, null, null) : new Reply(200, "application/json; charset=utf-8", JsonSerializer.SerializeToUtf8Bytes(answer, fJson));
            }
            if (lower == "member/verify.aspx") {
                return state.Verify(field("code")) ? page(200, "Email認證完成") : page(404, "認證碼無效");
            }
            if (lower == "member/resetpassword.aspx") {
                string password = state.ResetPassword(field("code"));
                return password != null ? page(200, "您的新密碼：" + password) : page(404, "連結無效");
            }
            if (lower == "admin/expire") {
                return new Reply(200, "text/plain", Encoding.UTF8.GetBytes("expired " + state.ExpireToken(field("account"))));
            }
            if (lower.StartsWith("images/head/")) return new Reply(200, "image/png", fHeadImage);
            return lower.StartsWith("mobilevt/") || lower.StartsWith("datasite/") ? page(200, path) : new Reply(404, null, null);
        }

        static Reply page(int status, string name) {
            name = WebUtility.HtmlEncode(name);
            return new Reply(status, "text/html; charset=utf-8", Encoding.UTF8.GetBytes($"<html><head><title>{name}</title></head><body><h1>{name}</h1></body></html>"));
        }

        record Reply(int Status, string Type, byte[] Body, string Location = null);
    }
}

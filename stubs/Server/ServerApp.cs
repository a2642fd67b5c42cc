// Stand-in for the app's backend: builds the web application (routes, state, address). Used by
// Program.Main and by tests that start and stop the server in-process.
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace PrideFen.Server
{
    public static class ServerApp
    {
        public const string DefaultUrl = "http://127.0.0.1:8089";

        /// <summary>
        /// The server, not started. The address is --urls, else ASPNETCORE_URLS, else
        /// PRIDEFEN_SERVER_URLS, else http://127.0.0.1:8089. Uploads and logs go to pDataDir, else
        /// PRIDEFEN_SERVER_DATA, else a new temporary folder; the seed is read from the data folder
        /// beside the program (or PRIDEFEN_SERVER_SEED).
        /// </summary>
        public static WebApplication Build(string[] pArgs, string pDataDir)
        {
            return Build(pArgs, pDataDir, null);
        }

        public static WebApplication Build(string[] pArgs, string pDataDir, string pSeedDir)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions
            {
                Args = pArgs ?? new string[0],
                ContentRootPath = AppContext.BaseDirectory
            });
            string urls = builder.Configuration["urls"];
            if (string.IsNullOrWhiteSpace(urls))
            {
                urls = Environment.GetEnvironmentVariable("PRIDEFEN_SERVER_URLS");
            }
            builder.WebHost.UseUrls(string.IsNullOrWhiteSpace(urls) ? DefaultUrl : urls);
            builder.Logging.ClearProviders();
            builder.Logging.AddSimpleConsole(o => o.SingleLine = true);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.Logging.AddFilter("Microsoft.Hosting.Lifetime", LogLevel.Information);

            string seedDir = pSeedDir ?? Environment.GetEnvironmentVariable("PRIDEFEN_SERVER_SEED") ?? Path.Combine(AppContext.BaseDirectory, "data");
            string dataDir = pDataDir ?? Environment.GetEnvironmentVariable("PRIDEFEN_SERVER_DATA")
                    ?? Path.Combine(Path.GetTempPath(), "pridefen-server-" + DateTime.UtcNow.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture)
                            + "-" + Environment.ProcessId.ToString(CultureInfo.InvariantCulture));
            ServerState state = ServerState.Load(seedDir, dataDir);
            builder.Services.AddSingleton(state);
            Console.WriteLine("[server] seed " + seedDir + ": " + state.Users.Count + " users, " + state.Forms.Count + " e-forms");
            Console.WriteLine("[server] run folder " + dataDir + " (" + state.Submissions.Count + " stored submissions)");

            WebApplication app = builder.Build();
            app.Use(async (context, next) =>
            {
                await next();
                Console.WriteLine("[server] " + context.Request.Method + " " + context.Request.Path + context.Request.QueryString
                        + " -> " + context.Response.StatusCode.ToString(CultureInfo.InvariantCulture));
            });
            Map(app, new Handlers(state));
            return app;
        }

        /// <summary>
        /// The state of a built server (users, sessions, PINs, submissions, documents, logs).
        /// </summary>
        public static ServerState StateOf(WebApplication pApp)
        {
            return pApp.Services.GetRequiredService<ServerState>();
        }

        private static void Map(WebApplication pApp, Handlers pHandlers)
        {
            string auth = Wire.AuthPath;
            string service = Wire.ServicePath;
            Post(pApp, auth + "/Authentication", pHandlers.Login);
            Post(pApp, auth + "/AuthenticationGoogle", pHandlers.LoginWithProvider);
            Post(pApp, auth + "/User/UpdatePassword", pHandlers.UpdatePassword);
            Post(pApp, auth + "/Logout", pHandlers.Logout);
            Get(pApp, auth + "/User/GetPinCode", pHandlers.GetPinCode);
            Post(pApp, auth + "/User/ChangePassword", pHandlers.LoginWithPin);
            Post(pApp, auth + "/User/ValidateAuthRule", pHandlers.ValidateAuthRule);
            Post(pApp, auth + "/User/UpdateSessionToken", pHandlers.UpdateSessionToken);
            Get(pApp, "/app/pridefen.apk", pHandlers.Package);

            Get(pApp, service + "/Operations", pHandlers.Operations);
            Get(pApp, service + "/EForm/{id}", pHandlers.EForm);
            Post(pApp, service + "/EForm/{id}/Submit", pHandlers.EFormEndpoint);
            Post(pApp, service + "/EForm/{id}/Upload", pHandlers.Upload);
            Post(pApp, service + "/History", pHandlers.History);
            Post(pApp, service + "/History/Count/{chart}", pHandlers.CountSubmissions);
            Post(pApp, service + "/History/Submissions/{chart}/{state}", pHandlers.ListSubmissions);
            Post(pApp, service + "/Validation/{rule}", pHandlers.Validate);
            Post(pApp, service + "/UpdateProfile", pHandlers.UpdateProfile);
            Post(pApp, service + "/UpdateImageUI", pHandlers.UpdatePhoto);
            Get(pApp, service + "/Photo/{id}", pHandlers.Photo);
            Get(pApp, service + "/Icon/{id}", pHandlers.Icon);
            Get(pApp, service + "/BestPractices", pHandlers.BestPractices);
            Get(pApp, service + "/Training/{id}", pHandlers.Training);
            Post(pApp, service + "/Push/Register", pHandlers.RegisterPush);
            Post(pApp, service + "/Push/Hub", pHandlers.RegisterPush);
            Post(pApp, service + "/Notifications", pHandlers.NotificationList);
            Get(pApp, service + "/Notifications/List/{user}", pHandlers.Notifications);
            Post(pApp, service + "/Documents/Search", pHandlers.SearchDocuments);
            Post(pApp, service + "/Documents/View/{op}", pHandlers.ViewDocument);
            Get(pApp, service + "/Documents/Metadata", pHandlers.DocumentMetadata);
            Post(pApp, service + "/Documents/Change/{op}", pHandlers.ChangeDocument);
        }

        private static void Get(WebApplication pApp, string pPattern, Func<HttpContext, Task> pHandler)
        {
            pApp.MapGet(pPattern, new RequestDelegate(pHandler));
        }

        private static void Post(WebApplication pApp, string pPattern, Func<HttpContext, Task> pHandler)
        {
            pApp.MapPost(pPattern, new RequestDelegate(pHandler));
        }
    }
}

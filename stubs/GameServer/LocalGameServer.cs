// Stands in for the game's own backend, an Azure Mobile App (the service that
// CreepAzureServiceSettings.AppUrl addresses; the GAME_SERVICE_URL environment variable points the
// game at this one). A small HTTP server on 127.0.0.1 that answers only the calls the game makes,
// with the values read from a data folder of files; a missing file is answered with 404.
//
// Data folder:
//   <catalogName>/<valueName>                          a value (api/Value/...) or a file (files/...)
//   ValueOptions/<varName>/<version>/<GEO>/<valueName>  the value options of an A/B var; GEO is the
//                                                       device's country, or ALL for every country
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace GameServer
{
    public class LocalGameServer : IDisposable
    {
        private const string ALL_GEO = "ALL";

        private readonly string dataFolder;
        private HttpListener listener;

        public LocalGameServer(string dataFolder)
        {
            this.dataFolder = Path.GetFullPath(dataFolder);
        }

        /// <summary>
        /// http://127.0.0.1:port/ with the trailing slash the game's client expects.
        /// </summary>
        public string Url { get; private set; }

        public string DataFolder
        {
            get { return dataFolder; }
        }

        /// <summary>
        /// Listens on a free port of 127.0.0.1 and answers on a background thread.
        /// </summary>
        public void Start()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            Url = string.Format("http://127.0.0.1:{0}/", port);
            listener = new HttpListener();
            listener.Prefixes.Add(Url);
            listener.Start();

            new Thread(serve) { IsBackground = true, Name = "LocalGameServer" }.Start();
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void serve()
        {
            HttpListener current = listener;
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = current.GetContext();
                }
                catch (Exception)
                {
                    // The listener was closed.
                    return;
                }

                try
                {
                    answer(context.Request, context.Response);
                }
                catch (Exception e)
                {
                    context.Response.StatusCode = 500;
                    Console.Error.WriteLine("LocalGameServer: " + context.Request.Url + " failed: " + e);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private void answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath.Trim('/');
            var query = request.QueryString;

            switch (path)
            {
                case "api/Auth/GetToken":
                    if (string.IsNullOrEmpty(query["username"]))
                    {
                        response.StatusCode = 400;
                        return;
                    }
                    writeJson(response, new Dictionary<string, string> { { "Token", Guid.NewGuid().ToString("N") } });
                    return;

                case "api/Value/GetValue":
                    writeFile(response, dataFile(query["catalogName"], query["valueName"]), "text/plain; charset=utf-8");
                    return;

                case "api/Value/GetModificationDate":
                    string valueFile = dataFile(query["catalogName"], query["valueName"]);
                    if (valueFile == null || !File.Exists(valueFile))
                    {
                        response.StatusCode = 404;
                        return;
                    }
                    writeJson(response, new Dictionary<string, string>
                    {
                        { "ModificationDate", File.GetLastWriteTimeUtc(valueFile).ToString("o", CultureInfo.InvariantCulture) }
                    });
                    return;

                case "api/Device/GetValueOptionHttps":
                    answerValueOption(response, query["varName"], query["version"], query["geo"], query["deviceID"]);
                    return;
            }

            string[] segments = path.Split('/');
            if (segments.Length == 3 && segments[0] == "files")
            {
                writeFile(response, dataFile(segments[1], segments[2]), "application/octet-stream");
                return;
            }

            response.StatusCode = 404;
        }

        /// <summary>
        /// The options for the device's country, else those for ALL. The same device ID always gets
        /// the same option of a set.
        /// </summary>
        private void answerValueOption(HttpListenerResponse response, string varName, string version, string geo, string deviceID)
        {
            string geoName = (geo ?? string.Empty).ToUpperInvariant();
            string folder = dataFile("ValueOptions", varName, version, geoName);
            if (folder == null || !Directory.Exists(folder) || !Directory.EnumerateFiles(folder).Any())
            {
                geoName = ALL_GEO;
                folder = dataFile("ValueOptions", varName, version, geoName);
            }
            string[] options = folder != null && Directory.Exists(folder)
                ? Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).ToArray()
                : new string[0];
            if (options.Length == 0)
            {
                response.StatusCode = 404;
                return;
            }

            int deviceHash = (deviceID ?? string.Empty).Aggregate(0, (hash, c) => (hash * 31 + c) & int.MaxValue);
            string option = options[deviceHash % options.Length];
            string valueName = Path.GetFileName(option);

            writeJson(response, new Dictionary<string, string>
            {
                { "Id", string.Join("/", varName, version, geoName, valueName) },
                { "VarName", varName },
                { "VarVersion", version },
                { "GeoLocation", geoName },
                { "VarValueName", valueName },
                { "VarValue", File.ReadAllText(option, Encoding.UTF8) },
            });
        }

        /// <summary>
        /// Each name is one path segment under the data folder; any other name gets null.
        /// </summary>
        private string dataFile(params string[] names)
        {
            if (names.Any(n => string.IsNullOrEmpty(n) || n != Path.GetFileName(n) || n == "." || n == ".."))
            {
                return null;
            }
            return Path.Combine(dataFolder, Path.Combine(names));
        }

        private static void writeFile(HttpListenerResponse response, string file, string contentType)
        {
            if (file == null || !File.Exists(file))
            {
                response.StatusCode = 404;
                return;
            }
            write(response, File.ReadAllBytes(file), contentType);
        }

        private static void writeJson(HttpListenerResponse response, Dictionary<string, string> json)
        {
            write(response, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(json)), "application/json; charset=utf-8");
        }

        private static void write(HttpListenerResponse response, byte[] body, string contentType)
        {
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }
    }
}

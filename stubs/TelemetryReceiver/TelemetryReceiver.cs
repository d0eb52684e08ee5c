// Stand-in for the telemetry server: takes the app's telemetry POSTs on this machine (HTTP, --port, default 8090),
// checks the Authorization signature as the server would (key:HMAC-SHA1 of method, MD5 of the content, content type,
// schema and /games/GAME/telemetry, with the app's ProjectTelemetryConfig secret) and prints each batch that arrives:
//   RECV SIGNED|BADSIGN SCHEMA CONTENT        (answered 204; a bad signature is answered 401)
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;

public static class TelemetryReceiver
{
    public static int Main(string[] zArgs)
    {
        int port = 8090;
        for (int i = 0; i + 1 < zArgs.Length; i++)
        {
            if (zArgs[i] == "--port") port = int.Parse(zArgs[i + 1]);
        }
        using HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("READY http://127.0.0.1:" + port + "/telemetry");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            HttpListenerRequest request = context.Request;
            using MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            byte[] bytes = body.ToArray();
            if (request.Headers["Content-Encoding"] == ProjectTelemetryConfig.contentEncodingGZip)
            {
                using GZipStream unzip = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress);
                using MemoryStream plain = new MemoryStream();
                unzip.CopyTo(plain);
                bytes = plain.ToArray();
            }
            string content = Encoding.UTF8.GetString(bytes);
            string schema = request.Headers["X-WWS-SCHEMA-ID"];
            bool signed = request.HttpMethod == "POST" && request.Headers["Authorization"] == Sign(request.HttpMethod, request.ContentType, schema, content);
            Console.WriteLine("RECV " + (signed ? "SIGNED " : "BADSIGN ") + schema + " " + content);
            context.Response.StatusCode = signed ? 204 : 401;
            context.Response.Close();
        }
    }

    private static string Sign(string zMethod, string zContentType, string zSchema, string zContent)
    {
        string md5 = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(zContent))).ToLowerInvariant();
        string text = zMethod + "\n" + md5 + "\n" + zContentType + "\n" + zSchema + "\n/games/" + ProjectTelemetryConfig.gameID + "/telemetry";
        byte[] hash = HMACSHA1.HashData(Encoding.UTF8.GetBytes(ProjectTelemetryConfig.secretMaster), Encoding.UTF8.GetBytes(text));
        return ProjectTelemetryConfig.apiKeyMaster + ":" + Convert.ToHexString(hash).ToLowerInvariant();
    }
}

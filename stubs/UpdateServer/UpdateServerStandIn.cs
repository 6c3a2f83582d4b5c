// Stand-in for the update server (a server that can't be had here). It listens on this machine
// only and is reached as a web proxy, so the program's addresses stay as they are: it serves the
// version list (get_sw_fw_ver.php) from the entries it is given, and any other file by its name
// from a folder.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.UpdateServer
{
    public class UpdateServerStandIn : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly string folder;

        public UpdateServerStandIn(string filesFolder)
        {
            folder = filesFolder;
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>The version list: product key, version, date, ... separated by ';'.</summary>
        public string VersionList { get; set; } = string.Empty;

        public Uri Address
        {
            get { return new Uri("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/"); }
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    try { Answer(stream); }
                    catch (IOException) { }
                }
            }
        }

        private void Answer(NetworkStream stream)
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            string[] request = (reader.ReadLine() ?? "").Split(' ');
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }

            string name = request.Length > 1 ? Path.GetFileName(new Uri(request[1], UriKind.RelativeOrAbsolute).IsAbsoluteUri ? new Uri(request[1]).AbsolutePath : request[1]) : "";
            byte[] body = null;
            if (name == "get_sw_fw_ver.php")
                body = Encoding.ASCII.GetBytes(VersionList);
            else if (name.Length > 0 && File.Exists(Path.Combine(folder, name)))
                body = File.ReadAllBytes(Path.Combine(folder, name));

            string head = body == null
                ? "HTTP/1.0 404 Not Found\r\nContent-Length: 0\r\n\r\n"
                : "HTTP/1.0 200 OK\r\nContent-Type: application/octet-stream\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            if (body != null) stream.Write(body, 0, body.Length);
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}

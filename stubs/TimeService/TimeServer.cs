// Stand-in for the online time service that Test2 asks (life.time): a small HTTP server on
// 127.0.0.1 that answers any GET with the current local time in the service's JSON form. Reach it
// by running the host with http_proxy=http://127.0.0.1:PORT; a proxied GET names the full URL, and
// any URL gets the same answer.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace TimeService
{
    public static class TimeServer
    {
        /// <summary>Starts listening (port 0 picks a free one) and returns the port.</summary>
        public static int Start(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    var client = await listener.AcceptTcpClientAsync();
                    _ = Task.Run(() => Answer(client));
                }
            });
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        static string Body(DateTime now) =>
            "{\"success\":\"1\",\"result\":{\"timestamp\":\"" + new DateTimeOffset(now).ToUnixTimeSeconds()
            + "\",\"datetime_1\":\"" + now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"datetime_2\":\"" + now.ToString("yyyy年MM月dd日 HH时mm分ss秒")
            + "\",\"week_1\":\"" + (int)now.DayOfWeek + "\",\"week_4\":\"" + now.DayOfWeek + "\"}}";

        static void Answer(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string line;
                while (!string.IsNullOrEmpty(line = reader.ReadLine())) { }
                var body = Encoding.UTF8.GetBytes(Body(DateTime.Now));
                var head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: "
                    + body.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head);
                stream.Write(body);
            }
        }
    }
}

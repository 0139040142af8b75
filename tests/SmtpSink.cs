/*
 * Runs a minimal SMTP server on a free loopback port that serves one client and collects the
 * message text it sends. The constructor binds the listener and starts Receive in the background.
 * A test reads Port, sends mail, then awaits Message for the raw text.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace ReportManager.Tests
{
    /// <summary>
    /// A plain SMTP server on 127.0.0.1 that takes one message and keeps its raw text.
    /// </summary>
    public class SmtpSink
    {
        /// <summary>
        /// Port 0 lets the system choose a free port, which Port reads back after Start.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly Task<string> Message;

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public SmtpSink()
        {
            listener.Start();
            // Start runs first so the port is bound and readable as soon as the constructor
            // returns.
            Message = Task.Run(() => Receive());
        }

        private string Receive()
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                StringBuilder data = new StringBuilder();
                writer.WriteLine("220 sink");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string command = line.ToUpperInvariant();
                    // Lines up to a lone "." are kept as they are, with no dot unstuffing.
                    if (command.StartsWith("DATA"))
                    {
                        writer.WriteLine("354 go on");
                        while ((line = reader.ReadLine()) != ".") data.AppendLine(line);
                        writer.WriteLine("250 kept");
                    }
                    else if (command.StartsWith("QUIT"))
                    {
                        writer.WriteLine("221 bye");
                        break;
                    }
                    else writer.WriteLine("250 ok");
                }
                // The listener stops after this one connection, so each instance takes a single
                // client.
                listener.Stop();
                return data.ToString();
            }
        }
    }
}

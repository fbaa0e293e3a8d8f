/*
 * Starts the built program as a separate mono process whose http_proxy points at a loopback
 * listener, so its version request reaches answerOnce on a background thread. answerOnce records
 * the request line, skips the headers and replies with a fixed version body. The test waits for
 * the program's log to show that the check finished, kills the process, then compares the request
 * line and the whole log.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace RmsCreator.Tests
{
    /// <summary>
    /// The start-up version check of the program itself, run as its own process (CMainForm_Load runs once
    /// per process), with a server on this machine that answers as the version page would.
    /// </summary>
    public class VersionCheckTests
    {
        static void answerOnce( TcpListener server, ref string requestLine )
        {
            using( TcpClient client = server.AcceptTcpClient() )
            using( NetworkStream stream = client.GetStream() )
            {
                StreamReader reader = new StreamReader( stream );
                requestLine = reader.ReadLine();
                // Reads up to the blank line that ends the request headers before sending the
                // reply.
                while( reader.ReadLine() != "" ) { }
                byte[] answer = Encoding.ASCII.GetBytes( "HTTP/1.0 200 OK\r\nContent-Length: 5\r\n\r\n0.3.0" );
                stream.Write( answer, 0, answer.Length );
            }
        }

        [Fact]
        public void TheProgramLogsLatestVersionWhenThePageShowsItsOwnVersion()
        {
            TcpListener server = new TcpListener( IPAddress.Loopback, 0 );
            server.Start();
            string requestLine = null;
            Thread serverThread = new Thread( () =>
            {
                // server.Stop after the wait makes a pending AcceptTcpClient throw
                // SocketException, which is swallowed so the thread ends quietly if the program
                // never connects.
                try
                {
                    answerOnce( server, ref requestLine );
                }
                catch( SocketException )
                {
                }
            } );
            serverThread.IsBackground = true;
            serverThread.Start();
            string folder = Path.Combine( Path.GetTempPath(), "RmsCreatorVersionCheck" );
            Directory.CreateDirectory( folder );
            string log = Path.Combine( folder, "log.txt" );
            File.Delete( log );

            ProcessStartInfo start = new ProcessStartInfo( "mono", "\"" + typeof( CMainForm ).Assembly.Location + "\"" );
            start.UseShellExecute = false;
            start.WorkingDirectory = folder;
            start.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:" + ( (IPEndPoint)server.LocalEndpoint ).Port;
            using( Process program = Process.Start( start ) )
            {
                // Polls every 100 ms for at most 300 rounds, about 30 seconds, until the log holds
                // the line that the check writes last.
                for( int i = 0; i < 300 && !( File.Exists( log ) && File.ReadAllText( log ).Contains( "latestVersion." ) ); i++ )
                    Thread.Sleep( 100 );
                program.Kill();
            }
            server.Stop();

            Assert.Equal( "GET http://versions.example/RmsCreator/ver.txt HTTP/1.1", requestLine );
            Assert.Equal( "[INF] program start.\n[INF] version:0.3.0\n[INF] latestVersion.\n", File.ReadAllText( log ) );
        }
    }
}

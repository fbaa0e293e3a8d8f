/*
 * Routes the program's outgoing HTTP through a proxy on a free loopback port, then runs the xunit
 * console runner inside this process on this assembly, one test at a time, and exits with the
 * runner's result.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
namespace RmsCreator.Tests
{
    /// <summary>
    /// xunitのコンソールランナーを同じプロセスで動かす。
    /// xunit.console.exe経由で起動するとテストDLLのパスがコマンドライン引数の1番目になり、
    /// CMainForm_Loadがそれをrmsファイルとして開こうとするため。
    /// </summary>
    static class TestRunner
    {
        static int Main( string[] args )
        {
            // バージョン確認の通信は、このマシンの空きポートに向ける（VersionCheckTestsがそこでサーバーを立てる）
            TcpListener freePort = new TcpListener( IPAddress.Loopback, 0 );
            freePort.Start();
            // Port 0 lets the system pick a free port, and stopping the listener releases it
            // again, so only the port number is kept.
            int port = ( (IPEndPoint)freePort.LocalEndpoint ).Port;
            freePort.Stop();
            Environment.SetEnvironmentVariable( "http_proxy", "http://127.0.0.1:" + port );

            // 開いたままのフォームがあっても終わるよう、同じAppDomainで動かして最後はExitする
            string[] runnerArgs = new string[args.Length + 4];
            runnerArgs[0] = typeof( TestRunner ).Assembly.Location;
            runnerArgs[1] = "-noappdomain";
            runnerArgs[2] = "-parallel";
            runnerArgs[3] = "none";
            args.CopyTo( runnerArgs, 4 );
            int result = (int)Assembly.Load( "xunit.console" ).EntryPoint.Invoke( null, new object[] { runnerArgs } );
            Environment.Exit( result );
            return result;
        }
    }
}

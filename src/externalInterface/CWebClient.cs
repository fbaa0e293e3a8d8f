/*
 * Fetches the latest version text over HTTP through one WebClient owned by a single static
 * instance of this class. getLatestVersion reads the whole response from a fixed URL as UTF-8 and
 * returns it unchanged through its out parameter; a WebException gives an empty string and false
 * instead of reaching the caller.
 */
using System.Text;
using System.IO;
using System.Net;

namespace RmsCreator.externalInterface
{
    /// <summary>
    /// HTTP通信を行うクラス
    /// </summary>
    class CWebClient
    {
        /// <summary>
        /// バージョン情報が記載されているHPのURL
        /// </summary>
        private const string kVersionPageUrl = "http://versions.example/RmsCreator/ver.txt";
        private WebClient fWebClient;

        private CWebClient()
        {
            fWebClient = new WebClient();
        }

        /// <summary>
        /// Built on first use of the class; the private constructor leaves getInstance as the only
        /// way to get it, so every caller shares fWebClient.
        /// </summary>
        private static CWebClient myInstance = new CWebClient();

        /// <summary>
        /// インスタンスを取得
        /// </summary>
        /// <returns></returns>
        public static CWebClient getInstance()
        {
            return myInstance;
        }

        /// <summary>
        /// 最新バージョンを取得する
        /// </summary>
        /// <param name="version">取得したバージョン情報</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool getLatestVersion(out string version)
        {
            try
            {
                using (Stream stream = fWebClient.OpenRead(kVersionPageUrl))
                {
                    Encoding encode = Encoding.GetEncoding("Utf-8");

                    StreamReader streamReader = new StreamReader(stream, encode);
                    string sourceCode = streamReader.ReadToEnd();
                    streamReader.Close();
                    stream.Close();

                    // The whole body, including any trailing newline, becomes the version string;
                    // nothing is trimmed or parsed here.
                    version = sourceCode;
                }
                return true;
            }
            catch (WebException)
            {
                // Only WebException is caught; any other exception from reading still reaches the
                // caller.
                version = "";
                return false;
            }
        }
    }
}

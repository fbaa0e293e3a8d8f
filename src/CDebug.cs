/*
 * Appends tagged one-line entries to log.txt in the working directory, encoded as Shift_JIS. The
 * static constructor empties the file the first time the class is touched, so each run starts a
 * fresh log. Every logging call then opens the file in append mode, writes one line and closes it
 * again, so nothing is held open between calls. Lines are tagged [WRN] or [INF], optionally
 * followed by a function name and a colon, and end with a bare \n rather than \r\n.
 */
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace RmsCreator
{
    static class CDebug
    {
        static string fileName;

        static CDebug()
        {
            fileName = "log.txt";
            // append false creates or truncates the file, so entries from an earlier run are
            // discarded.
            StreamWriter streamWriter = new StreamWriter(CDebug.fileName, false, Encoding.GetEncoding("shift_jis"));
            streamWriter.Write("");
            streamWriter.Close();
        }


        public static void WARNLOG(string str)
        {
            StreamWriter streamWriter = new StreamWriter(CDebug.fileName, true, Encoding.GetEncoding("shift_jis"));
            /* アルゴリズム的にまずい部分で使うやつ、ログに垂れ流す */
            streamWriter.Write("[WRN] " + str + "\n");
            streamWriter.Close();
        }

        public static void WARNLOG(string functionName, string str)
        {
            StreamWriter streamWriter = new StreamWriter(CDebug.fileName, true, Encoding.GetEncoding("shift_jis"));
            /* アルゴリズム的にまずい部分で使うやつ、ログに垂れ流す */
            streamWriter.Write("[WRN] " + functionName + ": " + str + "\n");
            streamWriter.Close();
        }

        public static void INFOLOG(string str)
        {
            StreamWriter streamWriter = new StreamWriter(CDebug.fileName, true, Encoding.GetEncoding("shift_jis"));
            /* prog. state系、ログに垂れ流す */
            streamWriter.Write("[INF] " + str + "\n");
            streamWriter.Close();
        }

        public static void INFOLOG(string functionName, string str)
        {
            StreamWriter streamWriter = new StreamWriter(CDebug.fileName, true, Encoding.GetEncoding("shift_jis"));
            /* prog. state系、ログに垂れ流す */
            streamWriter.Write("[INF] " + functionName + ": " + str + "\n");
            streamWriter.Close();
        }

        public static void VERBOSELOG(string str)
        {
        }

        public static void VERBOSELOG(string functionName, string str)
        {
        }

        public static void WARNMESSAGE(string functionName, string str)
        {
            /* ログ流して終了 */
            MessageBox.Show(str);

            // MessageBox.Show is modal, so this entry is written only after the user closes the
            // box.
            StreamWriter streamWriter = new StreamWriter(CDebug.fileName, true, Encoding.GetEncoding("shift_jis"));
            streamWriter.Write("[WRN] " + functionName + ": " + str + "\n");
            streamWriter.Close();
        }
    }
}

/*
 * Launches an external program through one Process object that lives from the constructor until
 * Dispose, turning an integer code into a window style before starting it.
 */
using System.Diagnostics;

namespace LordeTec
{
    public class ProcessObj
    {
        /// <summary>
        /// Shared across calls, so each ProcessStart overwrites this same object's StartInfo.
        /// </summary>
        private Process prs;
        public ProcessObj()
        {
            prs = new Process();
        }
        public void Dispose()
        {
            prs.Dispose();
        }

        /// <summary>
        /// Maps 0 to hidden, 1 to maximized and 2 to minimized; any other value, negatives
        /// included, falls to normal, so 5 opens a normal window. Returns Process.Start's bool,
        /// which is false when no new process was started.
        /// </summary>
        public bool ProcessStart(string strFileName, int nWindowStyle, bool bCreateNoWindow)
        {
            prs.StartInfo.FileName = strFileName;

            switch (nWindowStyle)
            {
                //「0」を指定すると、起動するアプリケーションのウィンドウを非表示にできる
                case 0:
                    prs.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    break;
                //「1」を指定すると、起動するアプリケーションのウィンドウを最大化で起動できる
                case 1:
                    prs.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                    break;
                //「2」を指定すると、起動するアプリケーションのウィンドウを最小化で起動できる
                case 2:
                    prs.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                    break;
                //「Normal」は、起動するアプリケーションのウィンドウ状態を通常に起動できます。
                default:
                    prs.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    break;
            }
            //新しいウィンドウを作成せずにプロセスを起動するかどうかを指定できます。
            prs.StartInfo.CreateNoWindow = bCreateNoWindow;

            //プロセスのリソースを開始し、それをプロセス コンポーネントに関連付けます。
            return prs.Start();
        }
    }
}

using System;
using System.IO;

namespace LordeTec.Example
{
    /// <summary>
    /// Usage: FILE [PROGRAM] [FTP base URI]. Uploads FILE, probes it, downloads it to FILE.copy,
    /// deletes it on the server, then starts PROGRAM when one is given.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: Example FILE [PROGRAM] [ftp://host:port/]");
                return 1;
            }
            string host = args.Length > 2 ? args[2] : "ftp://127.0.0.1:2121/";
            string remote = host + Path.GetFileName(args[0]);

            FTPAccess ftp = new FTPAccess();
            ftp.FTPPutFile(remote, args[0]);
            Console.WriteLine("FTPPutFile: True");
            Console.WriteLine("FTPExistFile: " + ftp.FTPExistFile(remote));
            Console.WriteLine("FTPGetFile: " + ftp.FTPGetFile(remote, args[0] + ".copy"));
            Console.WriteLine("FTPDeleteFile: " + ftp.FTPDeleteFile(remote));
            ftp.Dispose();

            if (args.Length > 1)
            {
                ProcessObj process = new ProcessObj();
                Console.WriteLine("ProcessStart: " + process.ProcessStart(args[1], 2, false));
                process.Dispose();
            }
            return 0;
        }
    }
}

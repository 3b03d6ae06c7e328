using System;
using System.Net;
using System.IO;

namespace LordeTec
{
    public class FTPAccess
    {
        public FTPAccess()
        {
        }
        public void Dispose()
        {
        }

        /// <summary>
        /// Sends a delete command for the URI and returns true only when GetResponse completes;
        /// FtpWebRequest throws on an FTP error reply, so a missing file, a refused permission or a
        /// connection error all end in the catch and yield false.
        /// </summary>
        public bool FTPDeleteFile(string strFTPFileName)
        {
            bool rBool = false;
            // Declared outside the try so the finally block can still abort the request when
            // GetResponse throws part way.
            FtpWebRequest ftpRequest = null;
            try
            {
                //FTPアクセスＵＲＩの作成
                ftpRequest = (FtpWebRequest)WebRequest.Create(strFTPFileName);
                //FTPユーザー名とパスワードを指定
                ftpRequest.Credentials = new NetworkCredential("ftpuser", "YOUR_FTP_PASSWORD");

                //ファイルのデリートするメソッドを選択
                ftpRequest.Method = WebRequestMethods.Ftp.DeleteFile;

                //FTPサーバーからレスポンスを受信
                FtpWebResponse ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
                ftpResponse.Close();
                ftpRequest.Abort();
                rBool = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on success and failure alike; ftpRequest is null here only when
                // WebRequest.Create itself failed.
                if (ftpRequest != null) ftpRequest.Abort();
            }
            return rBool;
        }

        /// <summary>
        /// Tests for existence by asking for the file's modification time (MDTM) and discarding it;
        /// any error reply or exception gives false, so a server that rejects MDTM makes every file
        /// look absent.
        /// </summary>
        public bool FTPExistFile(string strFTPFileName)
        {
            bool rBool = false;
            FtpWebRequest ftpRequest = null;
            try
            {
                //FTPアクセスＵＲＩの作成
                ftpRequest = (FtpWebRequest)WebRequest.Create(strFTPFileName);
                //FTPユーザー名とパスワードを指定
                ftpRequest.Credentials = new NetworkCredential("ftpuser", "YOUR_FTP_PASSWORD");

                //ファイルのMDTMするメソッドを選択
                ftpRequest.Method = WebRequestMethods.Ftp.GetDateTimestamp;

                //FTPサーバーからレスポンスを受信
                FtpWebResponse ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
                ftpResponse.Close();
                ftpRequest.Abort();
                rBool = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                if (ftpRequest != null) ftpRequest.Abort();
            }
            return rBool;
        }

        /// <summary>
        /// Uploads a local file with no try block, so failures in connecting, opening or writing
        /// propagate to the caller. The request stream is opened before the local file, so a
        /// missing local file (FileMode.Open requires it to exist) is only detected after the
        /// connection is made. No server response is read.
        /// </summary>
        public void FTPPutFile(string strFTPFileName, string strUploadFileName)
        {
            //FTPアクセスＵＲＩの作成
            WebRequest ftpRequest = WebRequest.Create(strFTPFileName);
            //FTPユーザー名とパスワードを指定
            ftpRequest.Credentials = new NetworkCredential("ftpuser", "YOUR_FTP_PASSWORD");
            //ファイルをアップロードするメソッドを指定
            ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;

            //アップロードする FileStream を作成
            using (Stream putStream = ftpRequest.GetRequestStream())
            //ローカルファイルを開く
            using (FileStream ufStream = new FileStream(strUploadFileName, FileMode.Open))
            {
                //ファイルをアップロードするためのStreamを取得
                byte[] buffer = new byte[1024];
                int readSize = 0;

                //アップロードする FileStreamのデータをFTPサーバーに書き込む
                do
                {
                    // The last read returns 0 and a zero-length write follows before the loop
                    // ends; for example, a 2500-byte file is sent as 1024, 1024 and 452 bytes,
                    // then an empty write.
                    readSize = ufStream.Read(buffer, 0, buffer.Length);
                    putStream.Write(buffer, 0, readSize);
                } while (readSize != 0);
            }
        }

        /// <summary>
        /// Sends the MemoryStream from its current Position onward and leaves Position at the end.
        /// A caller that has just filled the stream must rewind it first, or zero bytes are
        /// uploaded and the method still returns true.
        /// </summary>
        public bool FTPPutFile(string strFTPFileName, System.IO.MemoryStream msUploadFileName)
        {
            bool rBool = false;
            FtpWebRequest ftpRequest = null;
            // Every step below is covered by the catch, so a failure while writing returns false.
            // The settings request ASCII transfer, under which line endings may be converted, and
            // active mode, where the server opens the data connection back to this machine.
            try
            {
                //FTPアクセスＵＲＩの作成
                ftpRequest = (FtpWebRequest)WebRequest.Create(strFTPFileName);
                //FTPユーザー名とパスワードを指定
                ftpRequest.Credentials = new NetworkCredential("ftpuser", "YOUR_FTP_PASSWORD");
                //ファイルをアップロードするメソッドを指定
                ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;

                //このメソッドの実行後に接続を閉じるかどうかを示す値を取得または設定
                ftpRequest.KeepAlive = false;
                ////転送が使用するデータ型を表す値を取得または設定。バイナリ転送する場合はUseBinaryをtrue
                ftpRequest.UseBinary = false;
                ////要求に使用する制御接続の動作を指定する
                ftpRequest.UsePassive = false;

                //アップロードする FileStream を作成
                using (Stream putStream = ftpRequest.GetRequestStream())
                {
                    //ファイルをアップロードするためのStreamを取得
                    byte[] buffer = new byte[1024];
                    int readSize = 0;

                    //アップロードする FileStreamのデータをFTPサーバーに書き込む
                    do
                    {
                        readSize = msUploadFileName.Read(buffer, 0, buffer.Length);
                        putStream.Write(buffer, 0, readSize);
                    } while (readSize != 0);
                }
                // Reached once all data is written and the request stream closed without an
                // exception; the server's final reply is never requested.
                rBool = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                if (ftpRequest != null) ftpRequest.Abort();
            }
            return rBool;
        }

        /// <summary>
        /// Issues an upload command with the same ASCII and active-mode settings but calls
        /// GetResponse without ever writing a request stream, so no data is supplied. True means
        /// only that the server answered without an error.
        /// </summary>
        public bool FTPPutFile(string strFTPFileName)
        {
            bool rBool = false;
            FtpWebRequest ftpRequest = null;
            try
            {
                //FTPアクセスＵＲＩの作成
                ftpRequest = (FtpWebRequest)WebRequest.Create(strFTPFileName);
                //FTPユーザー名とパスワードを指定
                ftpRequest.Credentials = new NetworkCredential("ftpuser", "YOUR_FTP_PASSWORD");
                //ファイルをアップロードするメソッドを指定
                ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;

                //このメソッドの実行後に接続を閉じるかどうかを示す値を取得または設定
                ftpRequest.KeepAlive = false;
                ////転送が使用するデータ型を表す値を取得または設定。バイナリ転送する場合はUseBinaryをtrue
                ftpRequest.UseBinary = false;


                ////要求に使用する制御接続の動作を指定する
                ftpRequest.UsePassive = false;

                ////FTPサーバーからレスポンスを受信
                FtpWebResponse ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
                ftpResponse.Close();
                ftpRequest.Abort();
                rBool = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                if (ftpRequest != null) ftpRequest.Abort();
            }
            return rBool;
        }

        /// <summary>
        /// Saves the remote file to a local path with FileMode.Create, which truncates an existing
        /// file. If the transfer fails midway, the partially written file remains on disk and false
        /// is returned.
        /// </summary>
        public bool FTPGetFile(string strFTPFileName, string strDownloadFileName)
        {
            bool rBool = false;

            try
            {
                //FTPアクセスＵＲＩの作成
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(strFTPFileName);
                //FTPユーザー名とパスワードを指定
                ftpRequest.Credentials = new NetworkCredential("ftpuser", "YOUR_FTP_PASSWORD");
                //ファイルのダウンロードするメソッドを選択
                ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                //要求完了後に制御で接続を閉じるかどうかを指定する値
                ftpRequest.KeepAlive = false;

                //FTPサーバーから応答を受信するストリームを取得
                using (FtpWebResponse ftpResponse = (FtpWebResponse)ftpRequest.GetResponse())
                using (Stream responseStream = ftpResponse.GetResponseStream())
                //ダウンロードしたデータを保存するストリームを作る
                using (FileStream fileStream = new FileStream(strDownloadFileName, FileMode.Create, FileAccess.Write))
                {
                    byte[] readBuf = new byte[1024];
                    while (true)
                    {
                        //ストリームから応答データを読み込む
                        int readSize = responseStream.Read(readBuf, 0, readBuf.Length);
                        // A read of 0 marks the end of the data, so exactly the bytes received are
                        // written and none from the stale tail of the buffer.
                        if (readSize == 0) break;
                        //ファイルに書き込む
                        fileStream.Write(readBuf, 0, readSize);
                    }
                }

                rBool = true;
            }
            catch (Exception)
            {
            }

            return rBool;
        }

        /// <summary>
        /// Appends the downloaded bytes at the MemoryStream's current Position and leaves Position
        /// at the end, so a caller must rewind before reading them back. On failure the stream may
        /// already hold partial data.
        /// </summary>
        public bool FTPGetFile(string strFTPFileName, System.IO.MemoryStream msDownloadFileName)
        {
            bool rBool = false;
            try
            {
                //FTPアクセスＵＲＩの作成
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(strFTPFileName);
                //FTPユーザー名とパスワードを指定
                ftpRequest.Credentials = new NetworkCredential("ftpuser", "YOUR_FTP_PASSWORD");
                //ファイルのダウンロードするメソッドを選択
                ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                //このメソッドの実行後に接続を閉じるかどうかを示す値を取得または設定
                ftpRequest.KeepAlive = false;

                //FTPサーバーから応答を受信するストリームを取得
                using (FtpWebResponse ftpResponse = (FtpWebResponse)ftpRequest.GetResponse())
                using (Stream responseStream = ftpResponse.GetResponseStream())
                {
                    byte[] readBuf = new byte[1024];
                    while (true)
                    {
                        //ストリームから応答データを読み込む
                        int readSize = responseStream.Read(readBuf, 0, readBuf.Length);
                        if (readSize == 0) break;
                        //ファイルに書き込む
                        msDownloadFileName.Write(readBuf, 0, readSize);
                    }
                }
                rBool = true;
            }
            catch (Exception)
            {
            }

            return rBool;
        }
        /// <summary>
        /// Sends the same MDTM request as FTPExistFile, but with KeepAlive off and the response
        /// stream drained; true means the server answered without an error.
        /// </summary>
        public bool FTPGetFile(string strFTPFileName)
        {
            bool rBool = false;
            try
            {
                //FTPアクセスＵＲＩの作成
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(strFTPFileName);
                //FTPユーザー名とパスワードを指定
                ftpRequest.Credentials = new NetworkCredential("ftpuser", "YOUR_FTP_PASSWORD");

                //ファイルのMDTMするメソッドを選択
                ftpRequest.Method = WebRequestMethods.Ftp.GetDateTimestamp;
                //このメソッドの実行後に接続を閉じるかどうかを示す値を取得または設定
                ftpRequest.KeepAlive = false;

                //FTPサーバーから応答を受信するストリームを取得
                using (FtpWebResponse ftpResponse = (FtpWebResponse)ftpRequest.GetResponse())
                using (Stream responseStream = ftpResponse.GetResponseStream())
                {
                    byte[] readBuf = new byte[1024];

                    int readSize;

                    // The bytes are overwritten on each pass and never used; the loop only
                    // consumes the reply until Read returns 0.
                    do
                    {
                        readSize = responseStream.Read(readBuf, 0, readBuf.Length);
                    } while (readSize != 0);
                }

                rBool = true;
            }
            catch (Exception)
            {
            }

            return rBool;
        }
    }
}

/*
 * Round-trip tests for FTPAccess against a live server at Host. Each test uploads through one
 * overload and checks the result through another: download, probe or delete. Each test uses its
 * own remote file name, so no test depends on what another left behind.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace LordeTec.Tests
{
    /// <summary>Runs against the vsftpd that ftp/start.sh starts on 127.0.0.1:2121.</summary>
    public class FTPAccessTests
    {
        private const string Host = "ftp://127.0.0.1:2121/";
        private readonly FTPAccess ftp = new FTPAccess();

        /// <summary>
        /// Each byte is i*7 truncated to a byte, so i=37 gives 259, stored as 3; the pattern
        /// repeats every 256 bytes, so a shifted or truncated copy fails the comparison.
        /// </summary>
        private static byte[] Bytes(int count)
        {
            return Enumerable.Range(0, count).Select(i => (byte)(i * 7)).ToArray();
        }

        [Fact]
        public void LocalFileGoesUpAndComesBack()
        {
            byte[] data = Bytes(5000);
            string local = Path.GetTempFileName(), copy = Path.GetTempFileName();
            File.WriteAllBytes(local, data);

            // The return value is not checked here; the download below is what proves the upload.
            ftp.FTPPutFile(Host + "file.bin", local);

            Assert.True(ftp.FTPGetFile(Host + "file.bin", copy));
            Assert.Equal(data, File.ReadAllBytes(copy));
        }

        [Fact]
        public void StreamGoesUpAndComesBack()
        {
            byte[] data = Bytes(3000);
            MemoryStream up = new MemoryStream(data);
            MemoryStream down = new MemoryStream();

            Assert.True(ftp.FTPPutFile(Host + "stream.bin", up));
            Assert.True(ftp.FTPGetFile(Host + "stream.bin", down));
            Assert.Equal(data, down.ToArray());
        }

        [Fact]
        public void EmptyUploadLeavesZeroLengthFile()
        {
            MemoryStream down = new MemoryStream();

            // The URI-only overload is expected to create a zero-length remote file.
            Assert.True(ftp.FTPPutFile(Host + "empty.bin"));
            Assert.True(ftp.FTPGetFile(Host + "empty.bin", down));
            Assert.Equal(0, down.Length);
        }

        [Fact]
        public void ProbesTellPresentFromMissing()
        {
            Assert.True(ftp.FTPPutFile(Host + "probe.bin"));

            Assert.True(ftp.FTPExistFile(Host + "probe.bin"));
            Assert.True(ftp.FTPGetFile(Host + "probe.bin"));
            Assert.False(ftp.FTPExistFile(Host + "missing.bin"));
            Assert.False(ftp.FTPGetFile(Host + "missing.bin"));
        }

        [Fact]
        public void DeleteRemovesFileOnce()
        {
            Assert.True(ftp.FTPPutFile(Host + "delete.bin"));

            Assert.True(ftp.FTPDeleteFile(Host + "delete.bin"));
            Assert.False(ftp.FTPExistFile(Host + "delete.bin"));
            // A second delete of the same file reports false instead of throwing.
            Assert.False(ftp.FTPDeleteFile(Host + "delete.bin"));
        }

        [Fact]
        public void ErrorPaths()
        {
            Assert.False(ftp.FTPGetFile(Host + "missing.bin", Path.GetTempFileName()));
            // Unlike the remote failures around it, a missing local file comes out as an exception
            // rather than false.
            Assert.Throws<FileNotFoundException>(() =>
                ftp.FTPPutFile(Host + "nolocal.bin", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())));
            Assert.False(ftp.FTPDeleteFile("not a uri"));
        }
    }
}

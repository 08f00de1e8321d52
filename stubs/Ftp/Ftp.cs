/*
 * Stand-in for the IM.selriRelFTP.Web.Ftp client library, which is not served by any package
 * registry. Only the members the upload window calls are here, handing the work on to
 * System.Net.FtpWebRequest (passive, binary): a connection (host, port, user, password; "host:port"
 * carries its own port), creating a remote folder path one level at a time, and uploading one file
 * while FileTransfer.TotalBytesTranfered counts the bytes sent. Progress and errors are written
 * to the two TextWriters the caller hands in.
 */
using System;
using System.IO;
using System.Net;

namespace IM.selriRelFTP.Web.Ftp
{
    public class FtpConnection
    {
        private string host;
        private int port;
        private NetworkCredential credential;

        private FtpConnection(string host, int port, string user, string password)
        {
            this.host = host;
            this.port = port;
            this.credential = new NetworkCredential(user, password);
        }

        /// <summary>Logs in once (PWD) so that a wrong host or login fails here.</summary>
        public static FtpConnection Create(string host, short port, TextWriter output, TextWriter error, string user, string password)
        {
            int portNumber = (ushort)port; // ports above 32767 arrive wrapped through short
            if (host.IndexOf(':') > 0)
            {
                portNumber = Convert.ToInt32(host.Substring(host.IndexOf(':') + 1));
                host = host.Substring(0, host.IndexOf(':'));
            }
            FtpConnection connection = new FtpConnection(host, portNumber, user, password);
            try
            {
                using (FtpWebResponse response = (FtpWebResponse)connection.Request("", WebRequestMethods.Ftp.PrintWorkingDirectory).GetResponse())
                    output.WriteLine("Connected to " + host + ":" + portNumber + " " + response.StatusDescription);
            }
            catch (WebException ex)
            {
                error.WriteLine("FTP connection to " + host + ":" + portNumber + " failed: " + ex.Message);
                throw;
            }
            return connection;
        }

        internal FtpWebRequest Request(string remotePath, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + host + ":" + port + "/" + remotePath.TrimStart('/'));
            request.Credentials = credential;
            request.Method = method;
            request.UsePassive = true;
            request.UseBinary = true;
            request.KeepAlive = false;
            return request;
        }

        /// <summary>Each request opens its own session, so there is nothing left open.</summary>
        public void Close()
        {
        }
    }

    public class FileTransfer
    {
        public enum TransferMode
        {
            Binary
        }

        private static long totalBytesTranfered = 0;

        /// <summary>Bytes sent by the uploads so far; the caller reads it for progress and resets it.</summary>
        public static long TotalBytesTranfered
        {
            get { return System.Threading.Interlocked.Read(ref totalBytesTranfered); }
            set { System.Threading.Interlocked.Exchange(ref totalBytesTranfered, value); }
        }

        internal static void AddBytes(long count)
        {
            System.Threading.Interlocked.Add(ref totalBytesTranfered, count);
        }
    }

    public class PassiveFileUpload
    {
        private FtpConnection connection;
        private string localPath;
        private string remotePath;

        /// <summary>Binary is the only mode; every transfer is binary.</summary>
        public PassiveFileUpload(FtpConnection connection, string localPath, string remotePath, FileTransfer.TransferMode mode)
        {
            this.connection = connection;
            this.localPath = localPath;
            this.remotePath = remotePath;
        }

        /// <summary>Creates every folder of the path in turn (MKD does not recurse); existing ones are kept.</summary>
        public void DirCreate(string path, TextWriter output, TextWriter error)
        {
            string current = "";
            foreach (string part in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                current += part + "/";
                try
                {
                    using (FtpWebResponse response = (FtpWebResponse)connection.Request(current, WebRequestMethods.Ftp.MakeDirectory).GetResponse())
                        output.WriteLine("Created " + current + " " + response.StatusDescription);
                }
                catch (WebException ex)
                {
                    FtpWebResponse response = ex.Response as FtpWebResponse;
                    if (response == null || response.StatusCode != FtpStatusCode.ActionNotTakenFileUnavailable)
                    {
                        error.WriteLine("Could not create " + current + ": " + ex.Message);
                        throw;
                    }
                }
            }
        }

        public void Upload(TextWriter output, TextWriter error)
        {
            try
            {
                FtpWebRequest request = connection.Request(remotePath, WebRequestMethods.Ftp.UploadFile);
                using (FileStream file = File.OpenRead(localPath))
                {
                    request.ContentLength = file.Length;
                    using (Stream remote = request.GetRequestStream())
                    {
                        byte[] buffer = new byte[16384];
                        int read;
                        while ((read = file.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            remote.Write(buffer, 0, read);
                            FileTransfer.AddBytes(read);
                        }
                    }
                }
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                    output.WriteLine("Uploaded " + localPath + " to " + remotePath + " " + response.StatusDescription);
            }
            catch (Exception ex)
            {
                error.WriteLine("Upload of " + localPath + " failed: " + ex.Message);
                throw;
            }
        }
    }
}

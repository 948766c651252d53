/*
 * Wraps an SSH.NET SftpClient for listing, downloading and uploading files. The constructor
 * chooses the host, then Connect must run before the transfer methods, and Disconnect ends the
 * session. Both Connect and Disconnect check the connection state first.
 */
using System;
using System.Collections;
using System.IO;
using Renci.SshNet;

namespace 造价
{
    /// <summary>
    /// 登录用的SFTP：主机取suport\sftp主机.txt（有此设置时），否则用调用者给的地址。
    /// </summary>
    public class sftpHelper
    {
        private SftpClient sftp;

        public sftpHelper(string host, string user, string pwd, string port)
        {
            // A non-blank suport\sftp主机.txt beside the assembly replaces the host passed in; its
            // trimmed text is used.
            string sz = Path.Combine(Path.GetDirectoryName(typeof(sftpHelper).Assembly.Location), "suport", "sftp主机.txt");
            if (File.Exists(sz) && File.ReadAllText(sz).Trim() != "")
            {
                host = File.ReadAllText(sz).Trim();
            }
            // port must be numeric, because int.Parse throws otherwise.
            sftp = new SftpClient(host, int.Parse(port), user, pwd);
            // Connecting gives up after ten seconds.
            sftp.ConnectionInfo.Timeout = TimeSpan.FromSeconds(10);
        }

        public void Connect()
        {
            if (!sftp.IsConnected)
            {
                sftp.Connect();
            }
        }

        public void Disconnect()
        {
            if (sftp.IsConnected)
            {
                sftp.Disconnect();
            }
        }

        public ArrayList GetFileList(string remotePath, string fileType)
        {
            ArrayList objList = new ArrayList();
            foreach (var f in sftp.ListDirectory(remotePath))
            {
                // Matching is a case-sensitive suffix test; fileType is given without the dot, so
                // "txt" matches "a.txt".
                if (f.Name.EndsWith("." + fileType))
                {
                    objList.Add(f.Name);
                }
            }
            return objList;
        }

        public void Get(string remotePath, string localPath)
        {
            // File.Create overwrites any existing local file.
            using (FileStream fs = File.Create(localPath))
            {
                sftp.DownloadFile(remotePath, fs);
            }
        }

        public void Put(string localPath, string remotePath)
        {
            using (FileStream fs = File.OpenRead(localPath))
            {
                // The true argument lets the upload overwrite an existing remote file.
                sftp.UploadFile(fs, remotePath, true);
            }
        }
    }
}

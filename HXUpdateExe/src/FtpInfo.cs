/*
 * Holds the settings needed to reach an FTP server (user name, password, server IP, port and
 * current directory) as plain string properties with no checks or defaults, so each value stays
 * null until a caller sets it.
 */
namespace HXUpdateExe
{
   public class FtpInfo
   {
		private string _userName;
		private string _userpwd;
		private string _serverIP;
		/// <summary>
		/// The port is kept as text rather than a number, and nothing here checks that it parses,
		/// so any conversion is left to the code that reads it.
		/// </summary>
		private string _serverPort;
		private string _serverDir;		
		/// <summary>
		/// FTP服务器用户名--string UserName,
		/// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
		/// <summary>
		/// FTP用户密码-- string UserPwd, 
		/// </summary>
        public string UserPwd
        {
            get { return _userpwd; }
            set { _userpwd = value; }
        }
		/// <summary>
		/// FTP服务器IP地址--string ServerIP ,
		/// </summary>
        public string ServerIP
        {
            get { return _serverIP; }
            set { _serverIP = value; }
        }
		/// <summary>
		/// FTP服务器IP端口地址--string ServerPort ,
		/// </summary>
        public string ServerPort
        {
            get { return _serverPort; }
            set { _serverPort = value; }
        }
		/// <summary>
		/// FTP当前目录--string ServerDir ,
		/// </summary>
        public string ServerDir
        {
            get { return _serverDir; }
            set { _serverDir = value; }
        }
		   
   }
}

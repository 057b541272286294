/*
 * Wraps WinINet dial-up calls around one connection handle: DialUp dials the named entry without
 * prompting and stores the handle in m_connection, and HangUp passes that same handle to
 * InternetHangUp, so it acts on the last DialUp made on the same instance. IsConnectedToInternet
 * reports only the boolean connected state. Both dial methods return WinINet's integer result
 * unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace RallaTor.Utils
{
	
	public class Dial
	{
		[DllImport("wininet.dll")] 
		private static extern int InternetDial(IntPtr hwndParent, string lpszConnectoid,int dwFlags,out IntPtr lpdwConnection,int dwReserved);
		private const int INTERNET_CONNECTION_MODEM = 1;
		private const int INTERNET_CONNECTION_LAN = 2;
		private const int INTERNET_CONNECTION_PROXY = 4;
		private const int INTERNET_CONNECTION_MODEM_BUSY = 8;
		public const int INTERNET_DIAL_UNATTENDED = 0x8000;
		private const int INTERNET_AUTODIAL_FORCE_ONLINE = 1;
		private const int INTERNET_AUTODIAL_FORCE_UNATTENDED =2; 
		private const int INTERNET_AUTODIAL_FAILIFSECURITYCHECK= 4;
		/// <summary>
		/// Handle written through DialUp's out parameter and read by HangUp.
		/// </summary>
		private IntPtr m_connection;

		[DllImport("wininet.dll")]
		private static extern bool InternetGetConnectedState(out int Description,int ReservedValue);
        [DllImport("wininet.dll")] 
		private static extern  int  InternetHangUp (IntPtr lpdwConnection, int ReservedValue);
                   
		public bool IsConnectedToInternet()
		{
			int Desc;
			return InternetGetConnectedState(out Desc,0);
		}
		
		public int HangUp(string p_connectionName)
		{
			return InternetHangUp(m_connection,0);
		}

		public int DialUp(string p_connectionName)
		{
			m_connection=0;
			return InternetDial(IntPtr.Zero,p_connectionName ,INTERNET_DIAL_UNATTENDED,out m_connection,0);
		}
	}
}

/*
 * Wraps user32 window messaging so that one copy of the program can pass a string to another
 * copy's window. sendWindowsStringMessage packs the text into a COPYDATASTRUCT, sends it as
 * WM_COPYDATA, and returns the receiver's answer to SendMessage.
 */
using System;
using System.Runtime.InteropServices;

namespace Licensing
{
	/// <summary>
	/// Window messages between two copies of the program (user32).
	/// </summary>
	internal class MessageHelper
	{
		public const int WM_COPYDATA = 0x004A;
		public const int WM_ACTIVATEAPP = 0x001C;
		public const int HWND_BROADCAST = 0xffff;

		[StructLayout(LayoutKind.Sequential)]
		public struct COPYDATASTRUCT
		{
			public IntPtr dwData;
			public int cbData;
			[MarshalAs(UnmanagedType.LPStr)]
			public string lpData;
		}

		[DllImport("user32.dll")]
		public static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

		public int sendWindowsStringMessage(IntPtr hWnd, IntPtr wParam, string text)
		{
			COPYDATASTRUCT cds = new COPYDATASTRUCT();
			cds.dwData = IntPtr.Zero;
			cds.lpData = text;
			// cbData counts the text's bytes in the default encoding, plus one for the terminating
			// zero byte that LPStr marshalling adds; "abc" gives 4.
			cds.cbData = System.Text.Encoding.Default.GetBytes(text).Length + 1;
			return SendMessage(hWnd, WM_COPYDATA, wParam, ref cds);
		}
	}
}

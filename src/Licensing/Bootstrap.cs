using System;
using System.ComponentModel;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;

namespace Licensing
{
	internal static class Bootstrap
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			ApplicationSetup.Initialize();

			// Language and Status window must have been set, before a new process is started, when args were set.
			frmLanguage.SetLanguages();

			frmLanguage.SetLanguage();

			// The uninstall argument shows the questionnaire and quits before the single-instance
			// check.
			if (args.Length>0)
			{
				if (args[0].StartsWith("belbenex_photo_side_by_side_uninstall"))
				{
					frmUninstallQuestionnaire frm=new frmUninstallQuestionnaire();
					frm.ShowDialog();
					return;
				}

			}

			string strFileArg;
			if (args.Length>0)
			{
				strFileArg="";
				for (int i=0;i<=args.GetUpperBound(0);i++)
				{
					strFileArg=strFileArg+args[i]+"☺";
				}
			}

			if (args.Length>0)
			{
				System.Threading.Thread.Sleep(1000);
			}
			else
			{
				System.Threading.Thread.Sleep(1000);
			}

			bool isNew=true;

			// Named mutex: isNew is false when another process already holds it. It stays held
			// until the using block ends.
			using(System.Threading.Mutex mtx = new System.Threading.Mutex(true, "photo_side_by_side", out isNew))
			{
				// If another application is found, check for its window.
				if (!isNew && args.Length>0)
				{
					bool Found=false;
					// Retries until another responding process with a main window is found, so it
					// can wait forever.
					while (Found==false)
					{
						System.Diagnostics.Process [] Proc=System.Diagnostics.Process.GetProcessesByName("photo_side_by_side");
						for (int i=0; i<Proc.Length; i++)
						{
							if (System.Diagnostics.Process.GetCurrentProcess().Id!=Proc[i].Id)
							{
								MessageHelper messageHelper = new MessageHelper();
								IntPtr otherWindow=Proc[i].MainWindowHandle;
								if (otherWindow!=IntPtr.Zero)
								{
									if (Proc[i].Responding)
									{
										string strtowrite="";
										for (int j=0;j<=args.GetUpperBound(0);j++)
										{
											// Arguments are joined with "|" for the running copy.
											strtowrite=strtowrite+args[j]+"|";
										}
										if (strtowrite!=string.Empty)
										{
											int result = messageHelper.sendWindowsStringMessage( otherWindow, IntPtr.Zero, strtowrite  );
											bool wasset=MessageHelper.SetForegroundWindow(otherWindow); //This can fail, although the message has been sent.
											
										}
										else
										{
											bool wasset=MessageHelper.SetForegroundWindow(otherWindow); //This can fail, although the message has been sent.
										}

										

										Found=true;
									}
								}
							}
						}
						//if the other instance has not been found, wait 300ms and try again.
						//The user might have closed it in the meantime...
						//Sending the WM_ACTIVATEAPP message to the other process helps wake it up.
						if (!Found)
						{
							// Broadcasts WM_ACTIVATEAPP to wake the other copy, then waits and
							// pumps messages before retrying.
							MessageHelper.PostMessage( (IntPtr)MessageHelper.HWND_BROADCAST,
								(uint)MessageHelper.WM_ACTIVATEAPP, IntPtr.Zero, IntPtr.Zero );
							System.Threading.Thread.Sleep(300);
							Application.DoEvents();
						}
					} //while
					Environment.Exit(0);
					return;
				}

				Notifier.CommandLineFiles = args;
				AppDomain.CurrentDomain.ProcessExit +=new EventHandler(ExitHandlers.HandleProcessExit);
				bool ContinueStart=ArgumentHandler.StartFormAfterArgs(args);

				frmSplash frm=new frmSplash();
				frm.TopMost=true;
				// The splash runs modally. The license check follows when it closes, with the
				// mutex still held.
				DialogResult dr=frm.ShowDialog();

				LicenseManager.CheckLicense();
			} //using
			
			Environment.Exit(0);
		}

		public static void HandleProcessExit(object sender, EventArgs e) 
		{
			
		
		}
	}

}

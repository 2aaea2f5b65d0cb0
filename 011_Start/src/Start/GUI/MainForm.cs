/*
 * Runs a full-screen service menu that the user passes through before the main application is
 * launched. The constructor sizes the form to the primary screen's working area and fills in the
 * localized shortcut-bar texts. It also fills in the date, seal status and IP labels. Tapping a
 * shortcut raises scbMenu_SelectedShortcutIndexChanged, which dispatches on the group and shortcut
 * index, either inline or through interruptStart, and then clears the selection. The Continue
 * button runs startSystem, which stops the clock timer and runs a file checksum check. Only when
 * that check passes does it launch and close the form. The dispatch indexes depend on the order of
 * the Groups.Add and Shortcuts.Add calls in InitializeComponent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace Start.GUI
{
	public class MainForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds six groups in this order: settings, export, update, backup, restore and utility.
		/// Both the constructor's text assignments and the menu dispatch address them by position.
		/// </summary>
		private Renvaren.Controls.OutlookControls.OutlookShortcutBar scbMenu;
		private System.Windows.Forms.ImageList pImgList_Set;
		private System.Windows.Forms.ImageList pImgList_Exp;
		private System.Windows.Forms.ImageList pImgList_Upd;
		/// <summary>
		/// Shared as the image list of both the backup group and the restore group, which is why
		/// restore shortcuts use image indexes 1, 3 and 4.
		/// </summary>
		private System.Windows.Forms.ImageList pImgList_Bkp;
		private System.Windows.Forms.ImageList pImgList_Uty;
		private Renvaren.Controls.OutlookControls.ImageButton BtnContinue;
		private Renvaren.Controls.OutlookControls.ImageButton BtnInfo;
		/// <summary>
		/// Fires every 60000 ms, as set in InitializeComponent, so the minute-precision date label
		/// keeps up with the clock. The constructor enables it and startSystem disables and unhooks
		/// it.
		/// </summary>
		private System.Windows.Forms.Timer TimeTimer;
		private Renvaren.Controls.OutlookControls.ImageButton pDateTime;
		private Renvaren.Controls.OutlookControls.ImageButton pSealStatus;
		private Renvaren.Controls.OutlookControls.ImageButton pBtnIP;

		public MainForm()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// The working area excludes the taskbar, so the form fills the usable screen
				// instead of the 640x480 client size set by the designer.
				Rectangle ScreenSize = Screen.PrimaryScreen.WorkingArea;

				this.Bounds = ScreenSize;

				// Each index pair must match an existing group and shortcut. An out-of-range index
				// throws and lands in the catch below, which leaves the rest of the labels at
				// their designer placeholder text.
				scbMenu.Groups[0].Text = StartResourceManager.Instance.GetString("System");
				scbMenu.Groups[0].Shortcuts[0].Text = StartResourceManager.Instance.GetString("Network");
				scbMenu.Groups[0].Shortcuts[1].Text = StartResourceManager.Instance.GetString("Display");
				scbMenu.Groups[0].Shortcuts[2].Text = StartResourceManager.Instance.GetString("Language");
				scbMenu.Groups[0].Shortcuts[3].Text = StartResourceManager.Instance.GetString("ApplicationCfg");
				scbMenu.Groups[0].Shortcuts[4].Text = StartResourceManager.Instance.GetString("CapacitiveCalibration");
                scbMenu.Groups[0].Shortcuts[5].Text = StartResourceManager.Instance.GetString("DisplayRotation");

				scbMenu.Groups[1].Text = StartResourceManager.Instance.GetString("Export");
				scbMenu.Groups[1].Shortcuts[0].Text = StartResourceManager.Instance.GetString("Export_Log");
				scbMenu.Groups[1].Shortcuts[1].Text = StartResourceManager.Instance.GetString("Export_MPP");

				scbMenu.Groups[2].Text = StartResourceManager.Instance.GetString("Update");
				scbMenu.Groups[2].Shortcuts[0].Text = StartResourceManager.Instance.GetString("StartUpdate");
				scbMenu.Groups[2].Shortcuts[1].Text = StartResourceManager.Instance.GetString("SwUpdate");

				scbMenu.Groups[3].Text = StartResourceManager.Instance.GetString("BkpMenu");
				scbMenu.Groups[3].Shortcuts[0].Text = StartResourceManager.Instance.GetString("Bkp");
				scbMenu.Groups[3].Shortcuts[1].Text = StartResourceManager.Instance.GetString("Ghost");

				scbMenu.Groups[4].Text = StartResourceManager.Instance.GetString("RestoreMenu");
				scbMenu.Groups[4].Shortcuts[0].Text = StartResourceManager.Instance.GetString("Restore");
				scbMenu.Groups[4].Shortcuts[1].Text = StartResourceManager.Instance.GetString("GhostRestore");
				scbMenu.Groups[4].Shortcuts[2].Text = StartResourceManager.Instance.GetString("Factory");

				scbMenu.Groups[5].Text = StartResourceManager.Instance.GetString("Utility");
				scbMenu.Groups[5].Shortcuts[0].Text = StartResourceManager.Instance.GetString("Tool");
				scbMenu.Groups[5].Shortcuts[1].Text = StartResourceManager.Instance.GetString("Startup");
				// The third utility shortcut toggles between two states: when unlocked it shows
				// image 2 with the "Close" text, otherwise image 3 with "Open". It is set only
				// here, at construction.
				if (ProcessManager.IsDeviceUnlock())
				{
					scbMenu.Groups[5].Shortcuts[2].ImageIndex = 2;
					scbMenu.Groups[5].Shortcuts[2].Text = StartResourceManager.Instance.GetString("Close");
				}
				else
				{
					scbMenu.Groups[5].Shortcuts[2].ImageIndex = 3;
					scbMenu.Groups[5].Shortcuts[2].Text = StartResourceManager.Instance.GetString("Open");
				}
				scbMenu.Groups[5].Shortcuts[3].Text = StartResourceManager.Instance.GetString("Del_Public");
				scbMenu.Groups[5].Shortcuts[4].Text = StartResourceManager.Instance.GetString("TestHW");
				scbMenu.Groups[5].Shortcuts[5].Text = StartResourceManager.Instance.GetString("Del_Database");
				scbMenu.Groups[5].Shortcuts[6].Text = StartResourceManager.Instance.GetString("Del_AccessLevel");
				
				pDateTime.Text = DateTime.Now.ToString("yyyy MMM dd HH:mm");
				TimeTimer.Enabled = true;

				if (UpdateManager.IsSealed)
				{
					pSealStatus.Text = StartResourceManager.Instance.GetString("Legal_device");
				} 
				else 
				{
					pSealStatus.Text = StartResourceManager.Instance.GetString("NotLegal_device");
				}

				// The IP is read once here and again only after the network settings run in
				// interruptStart.
				pBtnIP.Text = "IP: " + NetworkInfo.LocalIpAddress;
			}
			catch(Exception ex)
			{
				// Initialization failures are logged with the exception text, while the user sees
				// only the localized message. OnClick is then raised with null event data.
				ApplicationLogger.WriteLog(StartResourceManager.Instance.GetString("InitError") + " " + ex.Message);
				MessageBox.Show(StartResourceManager.Instance.GetString("InitError"), "Start", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				this.OnClick(null);
			}

		}

		/// <summary>
		/// The clock is stopped and its Tick handler removed before the checksum check. If
		/// CheckFile returns false, the form stays open and the date label no longer updates.
		/// </summary>
		private void startSystem(object sender, EventArgs e)
		{
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			TimeTimer.Enabled = false;
			TimeTimer.Tick -= new System.EventHandler(TimeTimer_Tick);

			if (CheckSumManager.Instance.CheckFile())
			{
				LaunchManager.Launch();
				Cursor.Current = System.Windows.Forms.Cursors.Default;
				this.Close();
			}
		}

		private void scbMenu_SelectedShortcutIndexChanged(object sender, Renvaren.Controls.OutlookControls.SelectedIndexChangedEventArgs e)
		{
            try
			{
				// The -1 value is the cleared-selection index, which this handler itself writes at
				// its end, so it is ignored rather than dispatched.
				if (e.ShortcutIndex == -1)
					return;

				switch(e.GroupIndex)
				{
					case 0:
						switch (e.ShortcutIndex)
						{
							case 0:
								interruptStart(Actions.NETWORK);
								break;
							// Shortcut 1 of this group carries the "Display" text but dispatches
							// Actions.CALIBRATION.
							case 1:
								interruptStart(Actions.CALIBRATION);
								break;
							case 2:
								interruptStart(Actions.LANGUAGES);
								break;
							case 3:
								// Application configuration is shown as a modal dialog directly,
								// without going through interruptStart.
								ApplicationCfgForm AppCfgform = new ApplicationCfgForm();
								AppCfgform.ShowDialog();
								break;
							case 4:
								// If the calibration call throws, RegistryFlush is skipped. The
								// error is only logged and no message is shown to the user.
								try
								{
									ProcessManager.startCapacitiveCalibration();
									Program.RegistryFlush();
								}
								catch(Exception ex)
								{
									ApplicationLogger.WriteLog("Capacitive Calibration error");
									ApplicationLogger.WriteLog(ex.Message);
								}
								break;
                            case 5:
                                interruptStart(Actions.DISPLAY_ROTATION);
                                break;
						}
						break;
					case 1:
						switch (e.ShortcutIndex)
						{
							case 0:
								interruptStart(Actions.EXP_LOG);
								break;
							case 1:
								interruptStart(Actions.EXP_MPP);
								break;
						}
						break;
					case 2:
						// For the update, backup and restore groups the warning is shown before
						// the switch. It therefore appears even for a shortcut index that matches
						// no case.
						ShowWarning();
						switch (e.ShortcutIndex)
						{
							case 0:
								interruptStart(Actions.START_UPD);
								break;
							case 1:
								interruptStart(Actions.SW_UPD);
								break;
						}
						break;
					case 3:
						ShowWarning();
						switch (e.ShortcutIndex)
						{
							case 0:
								interruptStart(Actions.BKP);
								break;
							case 1:
								interruptStart(Actions.GHOST_BKP);
								break;
						}
						break;
					case 4:
						ShowWarning();
						switch (e.ShortcutIndex)
						{
							case 0:
								interruptStart(Actions.RESTORE);
								break;
							case 1:
								interruptStart(Actions.GHOST_RST);
								break;
							case 2:
								interruptStart(Actions.FACTORY);
								break;
						}
						break;
					case 5:
						switch (e.ShortcutIndex)
						{
							case 0:
								interruptStart(Actions.OPT_CARDS);
								break;
							case 1:
								interruptStart(Actions.BSP_PATCH);
								break;
							case 2:
								interruptStart(Actions.SEAL);
								break;
							case 3:
							    try
							    {
									string[] OkNo = new string[]{StartResourceManager.Instance.GetString("Yes"), StartResourceManager.Instance.GetString("No")};
									// Deleting the public folder needs two confirmations in a row.
									// Because && short-circuits, the second prompt appears only
									// after the first is answered Yes.
									if(Renvaren.Controls.MessageBox.MessageBoxEx.ShowYesCancel(StartResourceManager.Instance.GetString("Del_Warning"),true, OkNo) == true && Renvaren.Controls.MessageBox.MessageBoxEx.ShowYesCancel(StartResourceManager.Instance.GetString("Del_Warning1"),true, OkNo) == true)
									{
										ApplicationLogger.WriteLog("Delete Public folder");
										ProcessManager.DeleteDir(UpdateManager.PUBLIC_FOLDER);
										ApplicationLogger.WriteLog(StartResourceManager.Instance.GetString("Del_Ok"));
									}
								}
								catch(Exception ex)
								{
									ApplicationLogger.WriteLog("An error has occurred while deleting: " + ex.Message);
									Renvaren.Controls.MessageBox.MessageBoxEx.Show(StartResourceManager.Instance.GetString("Del_NotOk") + ex.Message);
								}
								break;
							case 4:
								try
								{
									// The executable path is relative and is passed with an empty
									// argument string. A launch failure is only logged.
									LaunchManager.Launch("NAND_Flash\\Public\\Utility\\TestDxxx.exe", "");
								}
								catch(Exception ex)
								{
									ApplicationLogger.WriteLog("TestDxx Error");
									ApplicationLogger.WriteLog(ex.Message);
								}
								break;
							case 5:
								try
								{
									string[] OkNo = new string[]{StartResourceManager.Instance.GetString("Yes"), StartResourceManager.Instance.GetString("No")};
									if(Renvaren.Controls.MessageBox.MessageBoxEx.ShowYesCancel(StartResourceManager.Instance.GetString("Del_Database_Warning"),true, OkNo) == true)
									{
										ApplicationLogger.WriteLog("Delete database folder");
										// The path is built by plain string concatenation, so any
										// separators must already be in the UpdateManager
										// constants.
										FileSystemManager.DeleteDirectory(UpdateManager.PUBLIC_FOLDER + UpdateManager.MANAGED_DB_FOLDER);
										Renvaren.Controls.MessageBox.MessageBoxEx.Show(StartResourceManager.Instance.GetString("Del_Database_Ok"));
									}
								}
								catch(Exception ex)
								{
									ApplicationLogger.WriteLog("An error has occurred while deleting database folder: " + ex.Message);
									Renvaren.Controls.MessageBox.MessageBoxEx.Show(StartResourceManager.Instance.GetString("Del_Database_NotOk") + ex.Message);
								}
								break;
							case 6:
								try
								{
									string[] OkNo = new string[]{StartResourceManager.Instance.GetString("Yes"), StartResourceManager.Instance.GetString("No")};
									if(Renvaren.Controls.MessageBox.MessageBoxEx.ShowYesCancel(StartResourceManager.Instance.GetString("Del_AccessLevel_Warning"),true, OkNo) == true)
									{
										ApplicationLogger.WriteLog("Delete access levels");
										FileSystemManager.DeleteFile(UpdateManager.PUBLIC_FOLDER + UpdateManager.MANAGED_CONFIG_FOLDER + UpdateManager.ACCESS_LEVEL_FILE);
										Renvaren.Controls.MessageBox.MessageBoxEx.Show(StartResourceManager.Instance.GetString("Del_AccessLevel_Ok"));
									}
								}
								catch(Exception ex)
								{
									ApplicationLogger.WriteLog("An error has occurred while deleting access levels: " + ex.Message);
									Renvaren.Controls.MessageBox.MessageBoxEx.Show(StartResourceManager.Instance.GetString("Del_AccessLevel_NotOk") + ex.Message);
								}
								break;
						}
						break;
				}
				// Resetting the selection lets a later tap on the same shortcut count as a change
				// again. It is skipped when an exception reaches the outer catch.
				scbMenu.Groups[e.GroupIndex].SelectedIndex = -1;
			}
			catch(Exception ex)
			{
				// Logs both indexes so a failing menu entry can be identified. The exception is
				// not rethrown and the user sees no message.
				ApplicationLogger.WriteLog("Menu error group: " + e.GroupIndex + " shortcut: " + e.ShortcutIndex + " " + ex.Message);
			}
		}

		/// <summary>
		/// Each case either hides the form around a blocking external step, or sets the wait cursor
		/// and shows a modal child form. The child forms end their own modal loop.
		/// </summary>
		private void interruptStart(Actions action)
		{
			switch (action)
			{
				// The form is hidden during calibration, the registry is flushed, and then the
				// form is shown again.
				case(Actions.CALIBRATION):
					this.Visible = false;
					ApplicationLogger.WriteLog("Calibration");
					ProcessManager.startCalibration();
					ApplicationLogger.WriteLog("Restart system");
					Program.RegistryFlush();
					this.Visible = true;
					break;
				// The form is not made visible again here, because restartSystem follows the
				// language change.
				case(Actions.LANGUAGES):
					this.Visible = false;
					ApplicationLogger.WriteLog("Language");
					ProcessManager.startInternational();
					ApplicationLogger.WriteLog("Restart system");
					ProcessManager.restartSystem();
					break;
				case(Actions.NETWORK):
					this.Visible = false;
					// The finally block restores visibility even when the input panel or the
					// network step throws; the exception then reaches the menu handler's catch.
					try
					{
						Microsoft.WindowsCE.Forms.InputPanel inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
						// The second input method is preferred when more than one exists. With an
						// empty list, index 0 throws.
						if(inputPanel.InputMethods.Count > 1)
						    inputPanel.CurrentInputMethod = inputPanel.InputMethods[1];
						else
							inputPanel.CurrentInputMethod = inputPanel.InputMethods[0];

						// The input panel is enabled only while the network settings run, so text
						// can be entered there. Afterwards the registry is flushed and the IP
						// label refreshed.
						inputPanel.Enabled = true;
						ApplicationLogger.WriteLog("Network");
						ProcessManager.startNetwork();
						inputPanel.Enabled = false;
						Program.RegistryFlush();
						pBtnIP.Text = "IP: " + NetworkInfo.LocalIpAddress;
					}
					finally
					{
						this.Visible = true;
					}
					break;
				case(Actions.EXP_LOG):
					Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					GhostForm fgLog = new GhostForm(Actions.EXP_LOG);
					fgLog.ShowDialog();
					break;
				case(Actions.EXP_MPP):
					Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					GhostForm fgMpp = new GhostForm(Actions.EXP_MPP);
					fgMpp.ShowDialog();
					break;
				case(Actions.START_UPD):
					Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					//Update Form
					StartUpdateForm fStart = new StartUpdateForm(this);
					fStart.ShowDialog();
					break;
				case(Actions.SW_UPD):
					Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					//Update Form
					UpdateForm fu = new UpdateForm();
					fu.ShowDialog();
					break;
				case(Actions.BKP):
					Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					//Backup
					BkpForm Bfrm = new BkpForm();
					Bfrm.ShowDialog();
					break;
				case(Actions.RESTORE):
					Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					//Restore
					RestoreForm fr = new RestoreForm();
					fr.ShowDialog();
					break;
				case(Actions.GHOST_BKP):
					Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					//Ghost
					GhostForm fg = new GhostForm(Actions.GHOST_BKP);
					fg.ShowDialog();
					break;
				case(Actions.GHOST_RST):
					Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					//Ghost Restore
					GhostRestoreForm fgr = new GhostRestoreForm();
					fgr.ShowDialog();
					break;
				case(Actions.FACTORY):
					Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					//Factory
					FactoryForm ff = new FactoryForm();
					ff.ShowDialog();
					break;
				case(Actions.OPT_CARDS):
					Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					//Update Cards Form
					OptManagerForm f = new OptManagerForm();
					f.ShowDialog();
					break;
				case(Actions.BSP_PATCH):
					Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					//Device StartUp Form
					DeviceStartUpForm fDev = new DeviceStartUpForm();
					fDev.ShowDialog();
					break;
				case(Actions.SEAL):
				    
					Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					// An unlocked device gets CloseForm. Otherwise the key form must return true
					// before startAccessManager(true) runs.
					if (ProcessManager.IsDeviceUnlock())
					{
						//Seal
						CloseForm f2 = new CloseForm();
						f2.ShowDialog();
					}
					else
					{
						KeyForm Keyfrm = new KeyForm("Unlock Device", 51);
						if (Keyfrm.ShowForm())
						{
							ProcessManager.startAccessManager(true);
						}
					}
					break;
                // Follows the same hide, run, flush and show sequence as calibration.
                case (Actions.DISPLAY_ROTATION):
                    this.Visible = false;
                    ApplicationLogger.WriteLog("Display rotation");
                    ProcessManager.startDisplayRotation();
                    Program.RegistryFlush();
                    this.Visible = true;
                    break;
			}
		}

		/// <summary>
		/// A failure to create or show the info form is only logged.
		/// </summary>
		private void BtnInfo_Click(object sender, EventArgs e)
		{
			try
			{
				InfoForm frm = new InfoForm();
				frm.ShowDialog();
			}
			catch(Exception ex)
			{
				ApplicationLogger.WriteLog("InfoForm creation error " + ex.Message);
			}
		}

		/// <summary>
		/// Refreshes the label with the same format as the constructor.
		/// </summary>
		private void TimeTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				pDateTime.Text = DateTime.Now.ToString("yyyy MMM dd HH:mm");
			}
			catch(Exception ex)
			{
				// Disabling the timer on error stops the same failure from being logged every
				// minute.
				TimeTimer.Enabled = false;
				ApplicationLogger.WriteLog("TimeTimer_Tick creation error " + ex.Message);
			}
		}

		/// <summary>
		/// Shows a modal, localized warning that must be dismissed before the update, backup or
		/// restore action continues.
		/// </summary>
		private void ShowWarning()
		{
			Renvaren.Controls.MessageBox.MessageBoxEx.Show(StartResourceManager.Instance.GetString("Warning"));
		}

		/// <summary>
		/// Only the designer container's components are disposed here. Child forms opened by the
		/// menu are not tracked by this form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			Renvaren.Controls.OutlookControls.Group pSetting = new Renvaren.Controls.OutlookControls.Group();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_Net = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_Display = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_Language = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_ApplicationSettings = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_CapacitiveCalibration = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_DisplayRotation = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Group pExport = new Renvaren.Controls.OutlookControls.Group();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_Log = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_Mpp = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Group pUpdate = new Renvaren.Controls.OutlookControls.Group();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_StartUpd = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_SWUpd = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Group pBkp = new Renvaren.Controls.OutlookControls.Group();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_Bkp = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_Ghost = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Group pRestore = new Renvaren.Controls.OutlookControls.Group();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_Restore = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_GhostRst = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_Factory = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Group pUtility = new Renvaren.Controls.OutlookControls.Group();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_ExpCards = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_BSPpatch = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_Seal = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_Delete = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_HwTest = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_DeleteDatabase = new Renvaren.Controls.OutlookControls.Shortcut();
			Renvaren.Controls.OutlookControls.Shortcut pMenuBtn_DeletePassword = new Renvaren.Controls.OutlookControls.Shortcut();
			this.pImgList_Set = new System.Windows.Forms.ImageList();
			this.pImgList_Exp = new System.Windows.Forms.ImageList();
			this.pImgList_Upd = new System.Windows.Forms.ImageList();
			this.pImgList_Bkp = new System.Windows.Forms.ImageList();
			this.pImgList_Uty = new System.Windows.Forms.ImageList();
			this.scbMenu = new Renvaren.Controls.OutlookControls.OutlookShortcutBar();
			this.BtnContinue = new Renvaren.Controls.OutlookControls.ImageButton();
			this.BtnInfo = new Renvaren.Controls.OutlookControls.ImageButton();
			this.TimeTimer = new System.Windows.Forms.Timer();
			this.pDateTime = new Renvaren.Controls.OutlookControls.ImageButton();
			this.pSealStatus = new Renvaren.Controls.OutlookControls.ImageButton();
			this.pBtnIP = new Renvaren.Controls.OutlookControls.ImageButton();
			((System.ComponentModel.ISupportInitialize)(this.BtnContinue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BtnInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pDateTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pSealStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pBtnIP)).BeginInit();
			this.SuspendLayout();
			// 
			// pImgList_Set
			// 
			this.pImgList_Set.ImageSize = new System.Drawing.Size(45, 45);
			this.pImgList_Set.Images.Clear();
			this.pImgList_Set.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.pImgList_Set.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.pImgList_Set.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.pImgList_Set.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
			this.pImgList_Set.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
			this.pImgList_Set.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
			// 
			// pImgList_Exp
			// 
			this.pImgList_Exp.ImageSize = new System.Drawing.Size(45, 45);
			this.pImgList_Exp.Images.Clear();
			this.pImgList_Exp.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
			this.pImgList_Exp.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
			// 
			// pImgList_Upd
			// 
			this.pImgList_Upd.ImageSize = new System.Drawing.Size(45, 45);
			this.pImgList_Upd.Images.Clear();
			this.pImgList_Upd.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
			this.pImgList_Upd.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
			// 
			// pImgList_Bkp
			// 
			this.pImgList_Bkp.ImageSize = new System.Drawing.Size(45, 45);
			this.pImgList_Bkp.Images.Clear();
			this.pImgList_Bkp.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
			this.pImgList_Bkp.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
			this.pImgList_Bkp.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
			this.pImgList_Bkp.Images.Add(((System.Drawing.Image)(resources.GetObject("resource13"))));
			this.pImgList_Bkp.Images.Add(((System.Drawing.Image)(resources.GetObject("resource14"))));
			// 
			// pImgList_Uty
			// 
			this.pImgList_Uty.ImageSize = new System.Drawing.Size(45, 45);
			this.pImgList_Uty.Images.Clear();
			this.pImgList_Uty.Images.Add(((System.Drawing.Image)(resources.GetObject("resource15"))));
			this.pImgList_Uty.Images.Add(((System.Drawing.Image)(resources.GetObject("resource16"))));
			this.pImgList_Uty.Images.Add(((System.Drawing.Image)(resources.GetObject("resource17"))));
			this.pImgList_Uty.Images.Add(((System.Drawing.Image)(resources.GetObject("resource18"))));
			this.pImgList_Uty.Images.Add(((System.Drawing.Image)(resources.GetObject("resource19"))));
			this.pImgList_Uty.Images.Add(((System.Drawing.Image)(resources.GetObject("resource20"))));
			// 
			// scbMenu
			// 
			this.scbMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.scbMenu.AutoScroll = true;
			this.scbMenu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.scbMenu.GroupHeight = 40;
			// 
			// pSetting
			// 
			pSetting.GradientBackColor = new Renvaren.Controls.OutlookControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Renvaren.Controls.OutlookControls.FillDirection.Horizontal);
			pSetting.Name = "pSetting";
			// 
			// pMenuBtn_Net
			// 
			pMenuBtn_Net.ImageIndex = 0;
			pMenuBtn_Net.Name = "pMenuBtn_Net";
			pMenuBtn_Net.Text = "pMenuBtn_Net";
			// 
			// pMenuBtn_Display
			// 
			pMenuBtn_Display.ImageIndex = 1;
			pMenuBtn_Display.Name = "pMenuBtn_Display";
			pMenuBtn_Display.Text = "pMenuBtn_Display";
			// 
			// pMenuBtn_Language
			// 
			pMenuBtn_Language.ImageIndex = 2;
			pMenuBtn_Language.Name = "pMenuBtn_Language";
			pMenuBtn_Language.Text = "pMenuBtn_Language";
			// 
			// pMenuBtn_ApplicationSettings
			// 
			pMenuBtn_ApplicationSettings.ImageIndex = 4;
			pMenuBtn_ApplicationSettings.Name = "pMenuBtn_ApplicationSettings";
			pMenuBtn_ApplicationSettings.Text = "pMenuBtn_ApplicationSettings";
			// 
			// pMenuBtn_CapacitiveCalibration
			// 
			pMenuBtn_CapacitiveCalibration.ImageIndex = 5;
			pMenuBtn_CapacitiveCalibration.Name = "pMenuBtn_CapacitiveCalibration";
			pMenuBtn_CapacitiveCalibration.Text = "pMenuBtn_CapacitiveCalibration";
			// 
			// pMenuBtn_DisplayRotation
			// 
			pMenuBtn_DisplayRotation.ImageIndex = 1;
			pMenuBtn_DisplayRotation.Name = "pMenuBtn_DisplayRotation";
			pMenuBtn_DisplayRotation.Text = "pMenuBtn_DisplayRotation";
			pSetting.Shortcuts.Add(pMenuBtn_Net);
			pSetting.Shortcuts.Add(pMenuBtn_Display);
			pSetting.Shortcuts.Add(pMenuBtn_Language);
			pSetting.Shortcuts.Add(pMenuBtn_ApplicationSettings);
			pSetting.Shortcuts.Add(pMenuBtn_CapacitiveCalibration);
			pSetting.Shortcuts.Add(pMenuBtn_DisplayRotation);
			pSetting.ShortcutsBackColor = System.Drawing.Color.White;
			pSetting.ShortcutsFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			pSetting.ShortcutsForeColor = System.Drawing.Color.Black;
			pSetting.ShortcutsImageList = this.pImgList_Set;
			pSetting.ShortcutsTextStyle = Renvaren.Controls.OutlookControls.TextStyle.Right;
			pSetting.ShortcutsViewStyle = Renvaren.Controls.OutlookControls.ViewStyle.VerticalBar;
			pSetting.ShortcutsWidth = 60;
			pSetting.Text = "pSetting";
			// 
			// pExport
			// 
			pExport.GradientBackColor = new Renvaren.Controls.OutlookControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Renvaren.Controls.OutlookControls.FillDirection.Horizontal);
			pExport.Name = "pExport";
			// 
			// pMenuBtn_Log
			// 
			pMenuBtn_Log.ImageIndex = 0;
			pMenuBtn_Log.Name = "pMenuBtn_Log";
			pMenuBtn_Log.Text = "pMenuBtn_Log";
			// 
			// pMenuBtn_Mpp
			// 
			pMenuBtn_Mpp.ImageIndex = 1;
			pMenuBtn_Mpp.Name = "pMenuBtn_Mpp";
			pMenuBtn_Mpp.Text = "pMenuBtn_Mpp";
			pExport.Shortcuts.Add(pMenuBtn_Log);
			pExport.Shortcuts.Add(pMenuBtn_Mpp);
			pExport.ShortcutsBackColor = System.Drawing.Color.White;
			pExport.ShortcutsFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			pExport.ShortcutsForeColor = System.Drawing.Color.Black;
			pExport.ShortcutsImageList = this.pImgList_Exp;
			pExport.ShortcutsTextStyle = Renvaren.Controls.OutlookControls.TextStyle.Right;
			pExport.ShortcutsViewStyle = Renvaren.Controls.OutlookControls.ViewStyle.VerticalBar;
			pExport.ShortcutsWidth = 60;
			pExport.Text = "pExport";
			// 
			// pUpdate
			// 
			pUpdate.GradientBackColor = new Renvaren.Controls.OutlookControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Renvaren.Controls.OutlookControls.FillDirection.Horizontal);
			pUpdate.Name = "pUpdate";
			// 
			// pMenuBtn_StartUpd
			// 
			pMenuBtn_StartUpd.ImageIndex = 0;
			pMenuBtn_StartUpd.Name = "pMenuBtn_StartUpd";
			pMenuBtn_StartUpd.Text = "pMenuBtn_StartUpd";
			// 
			// pMenuBtn_SWUpd
			// 
			pMenuBtn_SWUpd.ImageIndex = 1;
			pMenuBtn_SWUpd.Name = "pMenuBtn_SWUpd";
			pMenuBtn_SWUpd.Text = "pMenuBtn_SWUpd";
			pUpdate.Shortcuts.Add(pMenuBtn_StartUpd);
			pUpdate.Shortcuts.Add(pMenuBtn_SWUpd);
			pUpdate.ShortcutsBackColor = System.Drawing.Color.White;
			pUpdate.ShortcutsFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			pUpdate.ShortcutsForeColor = System.Drawing.Color.Black;
			pUpdate.ShortcutsImageList = this.pImgList_Upd;
			pUpdate.ShortcutsTextStyle = Renvaren.Controls.OutlookControls.TextStyle.Right;
			pUpdate.ShortcutsViewStyle = Renvaren.Controls.OutlookControls.ViewStyle.VerticalBar;
			pUpdate.ShortcutsWidth = 60;
			pUpdate.Text = "pUpdate";
			// 
			// pBkp
			// 
			pBkp.GradientBackColor = new Renvaren.Controls.OutlookControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Renvaren.Controls.OutlookControls.FillDirection.Horizontal);
			pBkp.Name = "pBkp";
			// 
			// pMenuBtn_Bkp
			// 
			pMenuBtn_Bkp.ImageIndex = 0;
			pMenuBtn_Bkp.Name = "pMenuBtn_Bkp";
			pMenuBtn_Bkp.Text = "pMenuBtn_Bkp";
			// 
			// pMenuBtn_Ghost
			// 
			pMenuBtn_Ghost.ImageIndex = 2;
			pMenuBtn_Ghost.Name = "pMenuBtn_Ghost";
			pMenuBtn_Ghost.Text = "pMenuBtn_Ghost";
			pBkp.Shortcuts.Add(pMenuBtn_Bkp);
			pBkp.Shortcuts.Add(pMenuBtn_Ghost);
			pBkp.ShortcutsBackColor = System.Drawing.Color.White;
			pBkp.ShortcutsFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			pBkp.ShortcutsForeColor = System.Drawing.Color.Black;
			pBkp.ShortcutsImageList = this.pImgList_Bkp;
			pBkp.ShortcutsTextStyle = Renvaren.Controls.OutlookControls.TextStyle.Right;
			pBkp.ShortcutsViewStyle = Renvaren.Controls.OutlookControls.ViewStyle.VerticalBar;
			pBkp.ShortcutsWidth = 60;
			pBkp.Text = "pBkp";
			// 
			// pRestore
			// 
			pRestore.GradientBackColor = new Renvaren.Controls.OutlookControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Renvaren.Controls.OutlookControls.FillDirection.Horizontal);
			pRestore.Name = "pRestore";
			// 
			// pMenuBtn_Restore
			// 
			pMenuBtn_Restore.ImageIndex = 1;
			pMenuBtn_Restore.Name = "pMenuBtn_Restore";
			pMenuBtn_Restore.Text = "pMenuBtn_Restore";
			// 
			// pMenuBtn_GhostRst
			// 
			pMenuBtn_GhostRst.ImageIndex = 3;
			pMenuBtn_GhostRst.Name = "pMenuBtn_GhostRst";
			pMenuBtn_GhostRst.Text = "pMenuBtn_GhostRst";
			// 
			// pMenuBtn_Factory
			// 
			pMenuBtn_Factory.ImageIndex = 4;
			pMenuBtn_Factory.Name = "pMenuBtn_Factory";
			pMenuBtn_Factory.Text = "pMenuBtn_Factory";
			pRestore.Shortcuts.Add(pMenuBtn_Restore);
			pRestore.Shortcuts.Add(pMenuBtn_GhostRst);
			pRestore.Shortcuts.Add(pMenuBtn_Factory);
			pRestore.ShortcutsBackColor = System.Drawing.Color.White;
			pRestore.ShortcutsFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			pRestore.ShortcutsForeColor = System.Drawing.Color.Black;
			pRestore.ShortcutsImageList = this.pImgList_Bkp;
			pRestore.ShortcutsTextStyle = Renvaren.Controls.OutlookControls.TextStyle.Right;
			pRestore.ShortcutsViewStyle = Renvaren.Controls.OutlookControls.ViewStyle.VerticalBar;
			pRestore.ShortcutsWidth = 60;
			pRestore.Text = "pRestore";
			// 
			// pUtility
			// 
			pUtility.GradientBackColor = new Renvaren.Controls.OutlookControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Renvaren.Controls.OutlookControls.FillDirection.Horizontal);
			pUtility.Name = "pUtility";
			// 
			// pMenuBtn_ExpCards
			// 
			pMenuBtn_ExpCards.ImageIndex = 0;
			pMenuBtn_ExpCards.Name = "pMenuBtn_ExpCards";
			pMenuBtn_ExpCards.Text = "pMenuBtn_ExpCards";
			// 
			// pMenuBtn_BSPpatch
			// 
			pMenuBtn_BSPpatch.ImageIndex = 1;
			pMenuBtn_BSPpatch.Name = "pMenuBtn_BSPpatch";
			pMenuBtn_BSPpatch.Text = "pMenuBtn_BSPpatch";
			// 
			// pMenuBtn_Seal
			// 
			pMenuBtn_Seal.ImageIndex = 2;
			pMenuBtn_Seal.Name = "pMenuBtn_Seal";
			pMenuBtn_Seal.Text = "pMenuBtn_Seal";
			// 
			// pMenuBtn_Delete
			// 
			pMenuBtn_Delete.ImageIndex = 4;
			pMenuBtn_Delete.Name = "pMenuBtn_Delete";
			pMenuBtn_Delete.Text = "pMenuBtn_Delete";
			// 
			// pMenuBtn_HwTest
			// 
			pMenuBtn_HwTest.ImageIndex = 5;
            pMenuBtn_HwTest.Name = "pMenuBtn_HwTest";
            pMenuBtn_HwTest.Text = "HwTestString";
			// 
			// pMenuBtn_DeleteDatabase
			// 
			pMenuBtn_DeleteDatabase.ImageIndex = 4;
			pMenuBtn_DeleteDatabase.Name = "pMenuBtn_DeleteDatabase";
			pMenuBtn_DeleteDatabase.Text = "pMenuBtn_DeleteDatabase";
			// 
			// pMenuBtn_DeletePassword
			// 
			pMenuBtn_DeletePassword.ImageIndex = 4;
			pMenuBtn_DeletePassword.Name = "pMenuBtn_DeletePassword";
			pMenuBtn_DeletePassword.Text = "pMenuBtn_DeletePassword";
			pUtility.Shortcuts.Add(pMenuBtn_ExpCards);
			pUtility.Shortcuts.Add(pMenuBtn_BSPpatch);
			pUtility.Shortcuts.Add(pMenuBtn_Seal);
			pUtility.Shortcuts.Add(pMenuBtn_Delete);
			pUtility.Shortcuts.Add(pMenuBtn_HwTest);
			pUtility.Shortcuts.Add(pMenuBtn_DeleteDatabase);
			pUtility.Shortcuts.Add(pMenuBtn_DeletePassword);
			pUtility.ShortcutsBackColor = System.Drawing.Color.White;
			pUtility.ShortcutsFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			pUtility.ShortcutsForeColor = System.Drawing.Color.Black;
			pUtility.ShortcutsImageList = this.pImgList_Uty;
			pUtility.ShortcutsTextStyle = Renvaren.Controls.OutlookControls.TextStyle.Right;
			pUtility.ShortcutsViewStyle = Renvaren.Controls.OutlookControls.ViewStyle.VerticalBar;
			pUtility.ShortcutsWidth = 60;
			pUtility.Text = "pUtility";
			this.scbMenu.Groups.Add(pSetting);
			this.scbMenu.Groups.Add(pExport);
			this.scbMenu.Groups.Add(pUpdate);
			this.scbMenu.Groups.Add(pBkp);
			this.scbMenu.Groups.Add(pRestore);
			this.scbMenu.Groups.Add(pUtility);
			this.scbMenu.GroupsBackColor = System.Drawing.Color.DeepSkyBlue;
			this.scbMenu.GroupsFont = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
			this.scbMenu.GroupsForeColor = System.Drawing.Color.White;
			this.scbMenu.Location = new System.Drawing.Point(0, 0);
			this.scbMenu.Name = "scbMenu";
			this.scbMenu.ScrollBarHeight = 40;
			this.scbMenu.ScrollBarWidth = 80;
			this.scbMenu.SelGroupsBackColor = System.Drawing.Color.MidnightBlue;
			this.scbMenu.SelGroupsForeColor = System.Drawing.Color.White;
			this.scbMenu.Size = new System.Drawing.Size(640, 381);
			this.scbMenu.TabIndex = 10;
			this.scbMenu.TitleFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.scbMenu.TitleForeColor = System.Drawing.Color.White;
			this.scbMenu.SelectedShortcutIndexChanged += new Renvaren.Controls.OutlookControls.SelectedIndexChangedEventHandler(this.scbMenu_SelectedShortcutIndexChanged);
			// 
			// BtnContinue
			// 
			this.BtnContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.BtnContinue.AutoTransparent = false;
			this.BtnContinue.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.BtnContinue.ImageDefault = ((System.Drawing.Image)(resources.GetObject("BtnContinue.ImageDefault")));
			this.BtnContinue.Location = new System.Drawing.Point(76, 387);
			this.BtnContinue.Name = "BtnContinue";
			this.BtnContinue.Size = new System.Drawing.Size(60, 60);
			this.BtnContinue.StretchImage = true;
			this.BtnContinue.TabIndex = 12;
			this.BtnContinue.VistaButtonInflate = new System.Drawing.Size(0, 0);
			this.BtnContinue.Click += new System.EventHandler(this.startSystem);
			// 
			// BtnInfo
			// 
			this.BtnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.BtnInfo.AutoTransparent = false;
			this.BtnInfo.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
			this.BtnInfo.ImageDefault = ((System.Drawing.Image)(resources.GetObject("BtnInfo.ImageDefault")));
			this.BtnInfo.Location = new System.Drawing.Point(10, 387);
			this.BtnInfo.Name = "BtnInfo";
			this.BtnInfo.Size = new System.Drawing.Size(60, 60);
			this.BtnInfo.StretchImage = true;
			this.BtnInfo.TabIndex = 13;
			this.BtnInfo.VistaButtonInflate = new System.Drawing.Size(0, 0);
			this.BtnInfo.Click += new System.EventHandler(this.BtnInfo_Click);
			// 
			// TimeTimer
			// 
			this.TimeTimer.Interval = 60000;
			this.TimeTimer.Tick += new System.EventHandler(this.TimeTimer_Tick);
			// 
			// pDateTime
			// 
			this.pDateTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pDateTime.BackColor = System.Drawing.Color.White;
			this.pDateTime.Enabled = false;
			this.pDateTime.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.pDateTime.ForeColor = System.Drawing.Color.Black;
			this.pDateTime.Location = new System.Drawing.Point(321, 451);
			this.pDateTime.Name = "pDateTime";
			this.pDateTime.Size = new System.Drawing.Size(312, 21);
			this.pDateTime.TabIndex = 17;
			this.pDateTime.Text = "date";
			this.pDateTime.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleRight;
			// 
			// pSealStatus
			// 
			this.pSealStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pSealStatus.BackColor = System.Drawing.Color.White;
			this.pSealStatus.Enabled = false;
			this.pSealStatus.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.pSealStatus.ForeColor = System.Drawing.Color.Black;
			this.pSealStatus.Location = new System.Drawing.Point(3, 451);
			this.pSealStatus.Name = "pSealStatus";
			this.pSealStatus.Size = new System.Drawing.Size(133, 21);
			this.pSealStatus.TabIndex = 20;
			this.pSealStatus.Text = "seal";
			this.pSealStatus.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleLeft;
			// 
			// pBtnIP
			// 
			this.pBtnIP.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.pBtnIP.BackColor = System.Drawing.Color.White;
			this.pBtnIP.Enabled = false;
			this.pBtnIP.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.pBtnIP.ForeColor = System.Drawing.Color.Black;
			this.pBtnIP.Location = new System.Drawing.Point(142, 451);
			this.pBtnIP.Name = "pBtnIP";
			this.pBtnIP.Size = new System.Drawing.Size(173, 21);
			this.pBtnIP.TabIndex = 23;
			this.pBtnIP.Text = "ip";
			this.pBtnIP.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleLeft;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.ControlBox = false;
			this.Controls.Add(this.pBtnIP);
			this.Controls.Add(this.scbMenu);
			this.Controls.Add(this.pSealStatus);
			this.Controls.Add(this.pDateTime);
			this.Controls.Add(this.BtnInfo);
			this.Controls.Add(this.BtnContinue);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "MainForm";
			this.Text = "MainForm";
			((System.ComponentModel.ISupportInitialize)(this.BtnContinue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BtnInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pDateTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pSealStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pBtnIP)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}

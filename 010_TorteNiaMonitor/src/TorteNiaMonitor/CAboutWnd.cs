/*
 * Shows an About dialog with the application name, version, build date and license state. The
 * constructor builds the controls, then opens the license file and fills the license labels by the
 * open result. A result of 1 means a full license read from its parameters; -1 means an
 * evaluation, described by installation queries and the remaining evaluation days. Any other
 * result is shown as a corrupted license, and an exception during license handling is logged and
 * gives the same display.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using Galbevex.DeviceManager;
using Galbevex.Licensing;

namespace TorteNiaMonitor
{
	public class CAboutWnd : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label appName;
		private System.Windows.Forms.Label buildInfo;
		private System.Windows.Forms.Label qbNote;
		private System.Windows.Forms.Label copyright;
		private ResourceManager resourceManager;
		private System.Windows.Forms.Label appVersion;
		private System.Windows.Forms.GroupBox thirdParty;
		private System.Windows.Forms.GroupBox license;
		private System.Windows.Forms.Label dNet;
		private System.Windows.Forms.Label pb;
		private System.Windows.Forms.Label sqlAnywhere;
		private System.Windows.Forms.Label Expires;
		private System.Windows.Forms.Label devNum;
		private System.Windows.Forms.Label customer;
		private System.Windows.Forms.Label Functionality;
		private System.Windows.Forms.Label MSLocation;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public CAboutWnd()
		{
			string	installationType;
			string  buf;
			int		evalDays=0;
			string strLicenseType=null;
			CLicense license=null;

			resourceManager = new ResourceManager("Monitor.Monitor",Assembly.GetAssembly(typeof(CAboutWnd))	);

			// Must run before any label is assigned below, because the label fields are created
			// here.
			InitializeComponent();
			Icon = (System.Drawing.Icon) resourceManager.GetObject("app.icon");
			this.Text = "About TorteNia™";
			appName.Text	= "Galbevex TorteNia™";
			appVersion.Text = "Version " + Application.ProductVersion;
			// This is parsed outside the try block, so an unparseable BUILD_DATE throws out of the
			// constructor.
			buildInfo.Text  = "Built on " + DateTime.Parse(Main.Module1.BUILD_DATE).ToString("dd-MMM-yyyy");

			try
			{
				DateTime expirationDate = DateTime.Now;

				license = new CLicense();							
				switch	(license.openLicenseFile())
				{
					// The code is trimmed and upper-cased before comparison, so " inv " matches
					// "INV". Any code other than INV or SAL is shown as Verification.
					case	1 :		buf=license.getParam("Functionality").Trim().ToUpper();
									installationType = CQBHandler.getInstallVersionType();

									if		(buf=="INV")
										Functionality.Text = "Allowed functionality: "+"Inventory";
									else if (buf=="SAL")
										Functionality.Text = "Allowed functionality: " + "Sales";
									else	
										Functionality.Text = "Allowed functionality: " + "Verification";

									// Only "SL" is single location; every other value, empty
									// included, is shown as multi-location.
									if(installationType=="SL") 
										MSLocation.Text = "Single location";
									else	
										MSLocation.Text = "Multi-location";
									
									this.customer.Text  = license.getParam("Customer").Trim();
									devNum.Text			= "Up to " + license.getParam("DevNum").Trim() + " device(s)";
									// Cleared before the date is read, so a failure in the inner
									// try leaves an empty line, which is still made visible below.
									Expires.Visible		= false;
									Expires.Text		= "";

									try
									{
										// The date is stored as the Int64 form of
										// DateTime.ToBinary. Non-numeric text throws here and
										// skips the license type check.
										expirationDate = DateTime.FromBinary(Convert.ToInt64(license.getParam("ExpirationDate").Trim()));
										strLicenseType=license.getParam("LicenceType").Trim();
										// P is permanent whatever the date. T shows the expiration
										// date only while that date is in the future; any other
										// type, or a past date, is shown as expired.
										if(strLicenseType=="P")
										{
											Expires.Text  = "Permanent license";
										}
										else if((strLicenseType=="T")&&
											(expirationDate>DateTime.Now))
										{
											Expires.Text  = "Expiration date: "+expirationDate.ToString("dd-MMM-yyyy");
										}
										else
										{
											Expires.Text  = "Expired on" +" "+expirationDate.ToString("dd-MMM-yyyy");
										}
									}
									catch (Exception)
									{

									}
									Expires.Visible = true;				
									break;
					// A result of -1 from GetEvaluationDays is shown as 30 days.
					case	-1 :	evalDays = CDeviceManager.GetEvaluationDays();
									if		(evalDays == -1)
										evalDays = 30;

									buf = CQBHandler.getInstallFunctionality();
									installationType = CQBHandler.getInstallVersionType();

									if (string.IsNullOrEmpty(installationType))
									{
										MSLocation.Text = "Unknown installation type";
									}
									else
									{
										// ML allows 2 devices and SL allows 1. For any other type,
										// devNum keeps the designer text "Up to 1 device".
										if (installationType == "ML")
										{
											MSLocation.Text = "Multi-location";
											devNum.Text = "Up to 2 devices";
										}									
										else
										{
											if (installationType == "SL")
											{
												MSLocation.Text = "Single location";
												devNum.Text = "Up to 1 device";
											}												
											else
												MSLocation.Text = "Unknown installation type";
										}										
									}

									if (string.IsNullOrEmpty(buf))
									{
										Functionality.Text = "Unknown functionality";
									}
									else
									{
										// Unlike the full-license branch, VER is matched
										// explicitly and unrecognized codes are shown as unknown.
										if (buf == "INV")
											Functionality.Text = "Allowed functionality: " + "Inventory";
										else if (buf == "VER")
											Functionality.Text = "Allowed functionality: " + "Verification";
										else if (buf == "SAL")
											Functionality.Text = "Allowed functionality: " + "Sales";
										else
											Functionality.Text = "Unknown functionality";
									}
	
									customer.Text	= "Evaluation license";
									// For example, 12 days gives "12 day(s) remaining."
									Expires.Text	= evalDays + " day(s) remaining.";
									
									break;
					// Any other open result is shown as a corrupted license: the text fields are
					// blanked and the message is shown in red.
					default:		MSLocation.Text = "";
									customer.Text	= "";
									devNum.ForeColor = System.Drawing.Color.Red;
									devNum.Text = "License is corrupted.";
									Expires.Text	= "";
									Functionality.Text = "";
									break;
				}
				license.closeLicenseFile();
			}// end of try.
			catch (Exception e)
			{
				// The exception is logged and the display matches the default branch.
				Main.Module1.LogException(e);
				MSLocation.Text = "";
				customer.Text	= "";
				devNum.ForeColor = System.Drawing.Color.Red;
				devNum.Text = "License is corrupted.";
				Expires.Text	= "";
				Functionality.Text = "";
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not from the finalizer.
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
			this.appName = new System.Windows.Forms.Label();
			this.buildInfo = new System.Windows.Forms.Label();
			this.qbNote = new System.Windows.Forms.Label();
			this.copyright = new System.Windows.Forms.Label();
			this.appVersion = new System.Windows.Forms.Label();
			this.thirdParty = new System.Windows.Forms.GroupBox();
			this.dNet = new System.Windows.Forms.Label();
			this.pb = new System.Windows.Forms.Label();
			this.sqlAnywhere = new System.Windows.Forms.Label();
			this.license = new System.Windows.Forms.GroupBox();
			this.Functionality = new System.Windows.Forms.Label();
			this.Expires = new System.Windows.Forms.Label();
			this.devNum = new System.Windows.Forms.Label();
			this.customer = new System.Windows.Forms.Label();
			this.MSLocation = new System.Windows.Forms.Label();
			this.thirdParty.SuspendLayout();
			this.license.SuspendLayout();
			this.SuspendLayout();
			// 
			// appName
			// 
			this.appName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.appName.Location = new System.Drawing.Point(19, 9);
			this.appName.Name = "appName";
			this.appName.Size = new System.Drawing.Size(235, 17);
			this.appName.TabIndex = 0;
			this.appName.Text = "Galbevex";
			this.appName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// buildInfo
			// 
			this.buildInfo.AutoSize = true;
			this.buildInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buildInfo.Location = new System.Drawing.Point(16, 64);
			this.buildInfo.Name = "buildInfo";
			this.buildInfo.Size = new System.Drawing.Size(44, 13);
			this.buildInfo.TabIndex = 1;
			this.buildInfo.Text = "Build on";
			// 
			// qbNote
			// 
			this.qbNote.AutoSize = true;
			this.qbNote.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.qbNote.Location = new System.Drawing.Point(19, 88);
			this.qbNote.Name = "qbNote";
			this.qbNote.Size = new System.Drawing.Size(227, 14);
			this.qbNote.TabIndex = 2;
			this.qbNote.Text = "Designed for use with QuickBooks®";
			// 
			// copyright
			// 
			this.copyright.AutoSize = true;
			this.copyright.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.copyright.Location = new System.Drawing.Point(17, 115);
			this.copyright.Name = "copyright";
			this.copyright.Size = new System.Drawing.Size(234, 14);
			this.copyright.TabIndex = 3;
			this.copyright.Text = "Copyright © Galbevex Group Inc., 2014";
			this.copyright.Click += new System.EventHandler(this.copyright_Click);
			// 
			// appVersion
			// 
			this.appVersion.AutoSize = true;
			this.appVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.appVersion.Location = new System.Drawing.Point(16, 48);
			this.appVersion.Name = "appVersion";
			this.appVersion.Size = new System.Drawing.Size(42, 13);
			this.appVersion.TabIndex = 6;
			this.appVersion.Text = "Version";
			this.appVersion.Click += new System.EventHandler(this.appVersion_Click);
			// 
			// thirdParty
			// 
			this.thirdParty.Controls.Add(this.dNet);
			this.thirdParty.Controls.Add(this.pb);
			this.thirdParty.Controls.Add(this.sqlAnywhere);
			this.thirdParty.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.thirdParty.Location = new System.Drawing.Point(19, 142);
			this.thirdParty.Name = "thirdParty";
			this.thirdParty.Size = new System.Drawing.Size(234, 102);
			this.thirdParty.TabIndex = 7;
			this.thirdParty.TabStop = false;
			this.thirdParty.Text = "Third party components";
			// 
			// dNet
			// 
			this.dNet.AutoSize = true;
			this.dNet.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dNet.Location = new System.Drawing.Point(7, 65);
			this.dNet.Name = "dNet";
			this.dNet.Size = new System.Drawing.Size(150, 13);
			this.dNet.TabIndex = 3;
			this.dNet.Text = "Microsoft .NET framework 2.0";
			// 
			// pb
			// 
			this.pb.AutoSize = true;
			this.pb.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pb.Location = new System.Drawing.Point(7, 44);
			this.pb.Name = "pb";
			this.pb.Size = new System.Drawing.Size(132, 13);
			this.pb.TabIndex = 1;
			this.pb.Text = "Sybase PowerBuilder 11.5";
			// 
			// sqlAnywhere
			// 
			this.sqlAnywhere.AutoSize = true;
			this.sqlAnywhere.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.sqlAnywhere.Location = new System.Drawing.Point(7, 22);
			this.sqlAnywhere.Name = "sqlAnywhere";
			this.sqlAnywhere.Size = new System.Drawing.Size(131, 13);
			this.sqlAnywhere.TabIndex = 0;
			this.sqlAnywhere.Text = "Sybase SQL Anywhere 12";
			// 
			// license
			// 
			this.license.Controls.Add(this.Functionality);
			this.license.Controls.Add(this.Expires);
			this.license.Controls.Add(this.devNum);
			this.license.Controls.Add(this.customer);
			this.license.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.license.Location = new System.Drawing.Point(19, 270);
			this.license.Name = "license";
			this.license.Size = new System.Drawing.Size(234, 107);
			this.license.TabIndex = 8;
			this.license.TabStop = false;
			this.license.Text = "This product is licensed to";
			// 
			// Functionality
			// 
			this.Functionality.AutoSize = true;
			this.Functionality.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Functionality.Location = new System.Drawing.Point(7, 85);
			this.Functionality.Name = "Functionality";
			this.Functionality.Size = new System.Drawing.Size(0, 13);
			this.Functionality.TabIndex = 3;
			// 
			// Expires
			// 
			this.Expires.AutoSize = true;
			this.Expires.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Expires.Location = new System.Drawing.Point(7, 63);
			this.Expires.Name = "Expires";
			this.Expires.Size = new System.Drawing.Size(88, 13);
			this.Expires.TabIndex = 2;
			this.Expires.Text = "0 days remaining";
			// 
			// devNum
			// 
			this.devNum.AutoSize = true;
			this.devNum.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.devNum.Location = new System.Drawing.Point(7, 41);
			this.devNum.Name = "devNum";
			this.devNum.Size = new System.Drawing.Size(76, 13);
			this.devNum.TabIndex = 1;
			this.devNum.Text = "Up to 1 device";
			// 
			// customer
			// 
			this.customer.AutoSize = true;
			this.customer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.customer.Location = new System.Drawing.Point(7, 19);
			this.customer.Name = "customer";
			this.customer.Size = new System.Drawing.Size(92, 13);
			this.customer.TabIndex = 0;
			this.customer.Text = "Evaluation license";
			// 
			// MSLocation
			// 
			this.MSLocation.AutoSize = true;
			this.MSLocation.Location = new System.Drawing.Point(16, 32);
			this.MSLocation.Name = "MSLocation";
			this.MSLocation.Size = new System.Drawing.Size(0, 13);
			this.MSLocation.TabIndex = 9;
			this.MSLocation.Click += new System.EventHandler(this.MSLocation_Click);
			// 
			// CAboutWnd
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(272, 396);
			this.Controls.Add(this.MSLocation);
			this.Controls.Add(this.license);
			this.Controls.Add(this.thirdParty);
			this.Controls.Add(this.appVersion);
			this.Controls.Add(this.copyright);
			this.Controls.Add(this.qbNote);
			this.Controls.Add(this.buildInfo);
			this.Controls.Add(this.appName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CAboutWnd";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About";
			this.Load += new System.EventHandler(this.CAboutWnd_Load);
			this.thirdParty.ResumeLayout(false);
			this.thirdParty.PerformLayout();
			this.license.ResumeLayout(false);
			this.license.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void pk_Click(object sender, System.EventArgs e)
		{
		
		}

		private void CAboutWnd_Load(object sender, System.EventArgs e)
		{
		
		}

		private void appVersion_Click(object sender, System.EventArgs e)
		{
		
		}

		private void MSLocation_Click(object sender, System.EventArgs e)
		{
		
		}

		private void copyright_Click(object sender, System.EventArgs e)
		{
		
		}

	}
}

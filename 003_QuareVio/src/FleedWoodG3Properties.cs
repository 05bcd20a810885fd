/*
 * Edits the settings of one base station record in a modal dialog, and can also tell that
 * station's keypads to power down. The constructor keeps the given BaseStationInfo. Load fills the
 * three combo boxes with fixed display strings, selects the items that match the record's address
 * mode, power level and Wi-Fi avoidance, and sets the check boxes. The OK click maps the selected
 * strings back to enum values and writes them, with the check box states, straight into that same
 * record, so the caller sees the changes through its own reference. The display strings in Load
 * and buttonOk_Click must match exactly for this mapping to round-trip.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelraTia
{
	public class FleedWoodG3Properties : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ComboBox comboPowerLevel;
		private System.Windows.Forms.ComboBox comboWifi;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkPower;
		private System.Windows.Forms.CheckBox checkMenu;
		private System.Windows.Forms.CheckBox checkBeep;
		private System.Windows.Forms.CheckBox checkBacklightPolling;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboAdressMode;
		private System.Windows.Forms.CheckBox checkAutoLogoff;
		private System.Windows.Forms.Button buttonPwerDown;

		/// <summary>
		/// Record being shown and edited; when it is null, Load keeps the default selections and OK
		/// writes nothing.
		/// </summary>
		private BaseStationMgr.BaseStationInfo bsInfo = null;

		/// <summary>
		/// Clean up any resources being used.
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
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FleedWoodG3Properties));
			this.comboPowerLevel = new System.Windows.Forms.ComboBox();
			this.comboWifi = new System.Windows.Forms.ComboBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.checkPower = new System.Windows.Forms.CheckBox();
			this.checkMenu = new System.Windows.Forms.CheckBox();
			this.checkBeep = new System.Windows.Forms.CheckBox();
			this.checkBacklightPolling = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboAdressMode = new System.Windows.Forms.ComboBox();
			this.checkAutoLogoff = new System.Windows.Forms.CheckBox();
			this.buttonPwerDown = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// comboPowerLevel
			// 
			this.comboPowerLevel.FormattingEnabled = true;
			resources.ApplyResources(this.comboPowerLevel, "comboPowerLevel");
			this.comboPowerLevel.Name = "comboPowerLevel";
			// 
			// comboWifi
			// 
			this.comboWifi.FormattingEnabled = true;
			resources.ApplyResources(this.comboWifi, "comboWifi");
			this.comboWifi.Name = "comboWifi";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// checkPower
			// 
			resources.ApplyResources(this.checkPower, "checkPower");
			this.checkPower.Name = "checkPower";
			this.checkPower.UseVisualStyleBackColor = true;
			// 
			// checkMenu
			// 
			resources.ApplyResources(this.checkMenu, "checkMenu");
			this.checkMenu.Name = "checkMenu";
			this.checkMenu.UseVisualStyleBackColor = true;
			// 
			// checkBeep
			// 
			resources.ApplyResources(this.checkBeep, "checkBeep");
			this.checkBeep.Name = "checkBeep";
			this.checkBeep.UseVisualStyleBackColor = true;
			// 
			// checkBacklightPolling
			// 
			resources.ApplyResources(this.checkBacklightPolling, "checkBacklightPolling");
			this.checkBacklightPolling.Name = "checkBacklightPolling";
			this.checkBacklightPolling.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// comboAdressMode
			// 
			this.comboAdressMode.FormattingEnabled = true;
			resources.ApplyResources(this.comboAdressMode, "comboAdressMode");
			this.comboAdressMode.Name = "comboAdressMode";
			// 
			// checkAutoLogoff
			// 
			resources.ApplyResources(this.checkAutoLogoff, "checkAutoLogoff");
			this.checkAutoLogoff.Name = "checkAutoLogoff";
			this.checkAutoLogoff.UseVisualStyleBackColor = true;
			// 
			// buttonPwerDown
			// 
			resources.ApplyResources(this.buttonPwerDown, "buttonPwerDown");
			this.buttonPwerDown.Name = "buttonPwerDown";
			this.buttonPwerDown.UseVisualStyleBackColor = true;
			this.buttonPwerDown.Click += new System.EventHandler(this.buttonPwerDown_Click);
			// 
			// FleedWoodG3Properties
			// 
			this.AcceptButton = this.buttonOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.buttonPwerDown);
			this.Controls.Add(this.checkAutoLogoff);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboAdressMode);
			this.Controls.Add(this.checkBacklightPolling);
			this.Controls.Add(this.checkBeep);
			this.Controls.Add(this.checkMenu);
			this.Controls.Add(this.checkPower);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.comboWifi);
			this.Controls.Add(this.comboPowerLevel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FleedWoodG3Properties";
			this.Load += new System.EventHandler(this.FleedWoodG3Properties_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public FleedWoodG3Properties(BaseStationMgr.BaseStationInfo bsInfo)
		{
			InitializeComponent();
			// Stored after InitializeComponent and first read in the Load handler, which runs when
			// the form is shown.
			this.bsInfo = bsInfo;
		}

		private void FleedWoodG3Properties_Load(object sender, System.EventArgs e)
		{
			// Each list is cleared before it is filled, so a repeated Load does not duplicate
			// entries. The defaults chosen here stay selected when bsInfo is null or holds a value
			// that no branch below matches.
			comboAdressMode.Items.Clear();
			comboAdressMode.Items.Add("Static");
			comboAdressMode.Items.Add("Dynamic");
			comboAdressMode.SelectedItem = "Static";

			comboPowerLevel.Items.Clear();
			comboPowerLevel.Items.Add("Low");
			comboPowerLevel.Items.Add("Mid");
			comboPowerLevel.Items.Add("High");
			comboPowerLevel.Items.Add("Euro Max");
			comboPowerLevel.Items.Add("US Max");
			comboPowerLevel.SelectedItem = "Euro Max";

			comboWifi.Items.Clear();
			comboWifi.Items.Add("None");
			comboWifi.Items.Add("Low (CH 1)");
			comboWifi.Items.Add("Mid (CH 6)");
			comboWifi.Items.Add("High (CH 11)");
			comboWifi.Items.Add("Low and Mid (CH 1 & 6)");
			comboWifi.Items.Add("Low and High (CH 1 & 11)");
			comboWifi.Items.Add("Mid and High (CH 6 & 11)");
			comboWifi.SelectedItem = "None";

			if(bsInfo != null)
			{
				if(bsInfo.Dynamic)
				{
					comboAdressMode.SelectedItem = "Dynamic";
				}
				else
				{
					comboAdressMode.SelectedItem = "Static";
				}

				// Each enum value selects the display string with the same meaning; a PowerLevel
				// outside these five keeps the "Euro Max" default.
				if(bsInfo.PowerLevel == BaseStationMgr.PowerLevelEnum.Low)
				{
					comboPowerLevel.SelectedItem = "Low";
				}
				else if(bsInfo.PowerLevel == BaseStationMgr.PowerLevelEnum.Mid)
				{
					comboPowerLevel.SelectedItem = "Mid";
				}
				else if(bsInfo.PowerLevel == BaseStationMgr.PowerLevelEnum.High)
				{
					comboPowerLevel.SelectedItem = "High";
				}
				else if(bsInfo.PowerLevel == BaseStationMgr.PowerLevelEnum.EuroMax)
				{
					comboPowerLevel.SelectedItem = "Euro Max";
				}
				else if(bsInfo.PowerLevel == BaseStationMgr.PowerLevelEnum.UsMax)
				{
					comboPowerLevel.SelectedItem = "US Max";
				}

				// The branches run in a different order from the list items, but each enum value
				// maps to exactly one item, so the order has no effect.
				if(bsInfo.WifiAvoidance == BaseStationMgr.WifiAvoidanceEnum.None)
				{
					comboWifi.SelectedItem = "None";
				}
				else if(bsInfo.WifiAvoidance == BaseStationMgr.WifiAvoidanceEnum.Low)
				{
					comboWifi.SelectedItem = "Low (CH 1)";
				}
				else if(bsInfo.WifiAvoidance == BaseStationMgr.WifiAvoidanceEnum.LowMid)
				{
					comboWifi.SelectedItem = "Low and Mid (CH 1 & 6)";
				}
				else if(bsInfo.WifiAvoidance == BaseStationMgr.WifiAvoidanceEnum.LowHigh)
				{
					comboWifi.SelectedItem = "Low and High (CH 1 & 11)";
				}
				else if(bsInfo.WifiAvoidance == BaseStationMgr.WifiAvoidanceEnum.Mid)
				{
					comboWifi.SelectedItem = "Mid (CH 6)";
				}
				else if(bsInfo.WifiAvoidance == BaseStationMgr.WifiAvoidanceEnum.MidHigh)
				{
					comboWifi.SelectedItem = "Mid and High (CH 6 & 11)";
				}
				else if(bsInfo.WifiAvoidance == BaseStationMgr.WifiAvoidanceEnum.High)
				{
					comboWifi.SelectedItem = "High (CH 11)";
				}
			}

			if(bsInfo != null)
			{
				// Beep, menu and power-key are shown inverted, so a true G3Beep leaves checkBeep
				// unchecked. Auto logoff and backlight polling are shown as stored, and
				// buttonOk_Click inverts the same three back.
				checkBeep.Checked = !bsInfo.G3Beep;
				checkMenu.Checked = !bsInfo.G3Menu;
				checkPower.Checked = !bsInfo.G3PowerKey;
				checkAutoLogoff.Checked = bsInfo.G3AutoLogoff;
				checkBacklightPolling.Checked = bsInfo.G3BacklightPolling;
			}
		}

		/// <summary>
		/// Runs before the dialog closes with DialogResult.OK and writes directly into bsInfo;
		/// Cancel does not reach this code, so the record stays unchanged.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			if(bsInfo != null)
			{
				// Set Address Mode
				string strAdressMode = (string)comboAdressMode.SelectedItem;
				// Any selection other than "Dynamic" counts as static addressing.
				if(strAdressMode.Equals("Dynamic"))
				{
					bsInfo.Dynamic = true;
				}
				else
				{
					bsInfo.Dynamic = false;
				}

				//--------------------------------------------------------------
				// Set Power Level
				string strPowerLevel = (string)comboPowerLevel.SelectedItem;
				// A string that no branch matches leaves PowerLevel at its previous value; the
				// Wi-Fi chain below behaves the same way.
				if(strPowerLevel.Equals("Low"))
				{
					bsInfo.PowerLevel = BaseStationMgr.PowerLevelEnum.Low;
				}
				else if(strPowerLevel.Equals("Mid"))
				{
					bsInfo.PowerLevel = BaseStationMgr.PowerLevelEnum.Mid;
				}
				else if(strPowerLevel.Equals("High"))
				{
					bsInfo.PowerLevel = BaseStationMgr.PowerLevelEnum.High;
				}
				else if(strPowerLevel.Equals("Euro Max"))
				{
					bsInfo.PowerLevel = BaseStationMgr.PowerLevelEnum.EuroMax;
				}
				else if(strPowerLevel.Equals("US Max"))
				{
					bsInfo.PowerLevel = BaseStationMgr.PowerLevelEnum.UsMax;
				}

				//--------------------------------------------------------------
				// Set Avoidance
				string strWifi = (string)comboWifi.SelectedItem;
				if(strWifi.Equals("None"))
				{
					bsInfo.WifiAvoidance = BaseStationMgr.WifiAvoidanceEnum.None;
				}
				else if(strWifi.Equals("Low (CH 1)"))
				{
					bsInfo.WifiAvoidance = BaseStationMgr.WifiAvoidanceEnum.Low;
				}
				else if(strWifi.Equals("Low and Mid (CH 1 & 6)"))
				{
					bsInfo.WifiAvoidance = BaseStationMgr.WifiAvoidanceEnum.LowMid;
				}
				else if(strWifi.Equals("Low and High (CH 1 & 11)"))
				{
					bsInfo.WifiAvoidance = BaseStationMgr.WifiAvoidanceEnum.LowHigh;
				}
				else if(strWifi.Equals("Mid (CH 6)"))
				{
					bsInfo.WifiAvoidance = BaseStationMgr.WifiAvoidanceEnum.Mid;
				}
				else if(strWifi.Equals("Mid and High (CH 6 & 11)"))
				{
					bsInfo.WifiAvoidance = BaseStationMgr.WifiAvoidanceEnum.MidHigh;
				}
				else if(strWifi.Equals("High (CH 11)"))
				{
					bsInfo.WifiAvoidance = BaseStationMgr.WifiAvoidanceEnum.High;
				}

				//--------------------------------------------------------------
				// Set CheckBoxes
				bsInfo.G3Beep          = !checkBeep.Checked;
				bsInfo.G3Menu          = !checkMenu.Checked;
				bsInfo.G3PowerKey      = !checkPower.Checked;
				bsInfo.G3AutoLogoff    = checkAutoLogoff.Checked;
				bsInfo.G3BacklightPolling = checkBacklightPolling.Checked;
			}
		}

		/// <summary>
		/// The dialog closes through the button's DialogResult.Cancel, not through this handler.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
		
		}

		private void buttonPwerDown_Click(object sender, System.EventArgs e)
		{
			QuareVio.FleetWoodG3BaseStation fleetWoodG3BaseStation = null;
			// An IP address takes precedence; without one, the station is reached by its serial
			// number.
			if(bsInfo.IPAddress != null)
			{
				fleetWoodG3BaseStation = new QuareVio.FleetWoodG3BaseStation(bsInfo.IPAddress);
			}
			else
			{
				fleetWoodG3BaseStation = new QuareVio.FleetWoodG3BaseStation(bsInfo.SerialNumber);
			}
			// Connect has to come before KeypadsPowerDown. The object is disposed right after the
			// command, so each click opens and closes its own connection.
			fleetWoodG3BaseStation.Connect();
			fleetWoodG3BaseStation.KeypadsPowerDown();
			fleetWoodG3BaseStation.Dispose();
			fleetWoodG3BaseStation = null;

		}
	}
}

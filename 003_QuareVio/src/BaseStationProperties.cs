/*
 * Edits an existing BaseStationInfo in place. The constructor copies the record into the controls
 * and uses Type to decide which of them are shown. OK writes back the channel, plus the timeout or
 * the Reply Interact settings only for the kinds that show them, so fields of other kinds are
 * kept. The serial number is shown read-only and never written. Cancel leaves the record
 * untouched.
 */
using System;
using System.Windows.Forms;
using BaseStationMgr;

namespace QuareVio
{
    /// <summary>
    /// Edits the caller's BaseStationInfo when OK is pressed: its channel, the timeout of the
    /// Fleetwood kinds, and buzzer, commit mode and key-off time for Reply Interact.
    /// </summary>
    public class BaseStationProperties : Form
    {
        private Label labelSerial;
        private TextBox textSerial;
        private Label labelChannel;
        private NumericUpDown numericChannel;
        private Label labelTimeOut;
        private NumericUpDown numericTimeOut;
        private CheckBox checkBuzzer;
        private CheckBox checkCommitMode;
        private Label labelKeyOffTime;
        private NumericUpDown numericKeyOffTime;
        private Button buttonOk;
        private Button buttonCancel;

        private BaseStationInfo bsInfo;
        private bool fleetWood;
        private bool replyInteract;

        /// <summary>
        /// bsInfo must not be null; its Type is read at once.
        /// </summary>
        public BaseStationProperties(BaseStationInfo bsInfo)
        {
            InitializeComponent();
            this.bsInfo = bsInfo;
            // Covers the four named Fleetwood kinds. FLEETWOODTYPE is left out, so the timeout
            // stays hidden for it.
            fleetWood = bsInfo.Type == BaseStationTypes.FLEETWOODSRTYPE || bsInfo.Type == BaseStationTypes.FLEETWOODG2TYPE
                || bsInfo.Type == BaseStationTypes.FLEETWOODIQTYPE || bsInfo.Type == BaseStationTypes.FLEETWOODG3TYPE;
            replyInteract = bsInfo.Type == BaseStationTypes.REPLYINTERACTTYPE;
            labelTimeOut.Visible = numericTimeOut.Visible = fleetWood;
            checkBuzzer.Visible = checkCommitMode.Visible = replyInteract;
            labelKeyOffTime.Visible = numericKeyOffTime.Visible = replyInteract;

            textSerial.Text = bsInfo.SerialNumber;
            // All values are loaded, even into hidden controls. The record must therefore hold a
            // channel in 0..255 and a timeout and key-off time in 0..3600, or setting Value
            // throws.
            numericChannel.Value = bsInfo.Channel;
            numericTimeOut.Value = bsInfo.TimeOut;
            checkBuzzer.Checked = bsInfo.Buzzer;
            checkCommitMode.Checked = bsInfo.CommitMode;
            numericKeyOffTime.Value = bsInfo.KeyOffTime;
        }

        private void InitializeComponent()
        {
            this.labelSerial = new Label();
            this.textSerial = new TextBox();
            this.labelChannel = new Label();
            this.numericChannel = new NumericUpDown();
            this.labelTimeOut = new Label();
            this.numericTimeOut = new NumericUpDown();
            this.checkBuzzer = new CheckBox();
            this.checkCommitMode = new CheckBox();
            this.labelKeyOffTime = new Label();
            this.numericKeyOffTime = new NumericUpDown();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelSerial
            // 
            this.labelSerial.Location = new System.Drawing.Point(12, 15);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(100, 20);
            this.labelSerial.Text = "Serial Number";
            // 
            // textSerial
            // 
            this.textSerial.Location = new System.Drawing.Point(120, 12);
            this.textSerial.Name = "textSerial";
            this.textSerial.ReadOnly = true;
            this.textSerial.Size = new System.Drawing.Size(150, 20);
            // 
            // labelChannel
            // 
            this.labelChannel.Location = new System.Drawing.Point(12, 45);
            this.labelChannel.Name = "labelChannel";
            this.labelChannel.Size = new System.Drawing.Size(100, 20);
            this.labelChannel.Text = "Channel";
            // 
            // numericChannel
            // 
            this.numericChannel.Location = new System.Drawing.Point(120, 42);
            this.numericChannel.Maximum = 255;
            this.numericChannel.Name = "numericChannel";
            this.numericChannel.Size = new System.Drawing.Size(80, 20);
            this.numericChannel.TabIndex = 0;
            // 
            // labelTimeOut
            // 
            this.labelTimeOut.Location = new System.Drawing.Point(12, 75);
            this.labelTimeOut.Name = "labelTimeOut";
            this.labelTimeOut.Size = new System.Drawing.Size(100, 20);
            this.labelTimeOut.Text = "Time Out (s)";
            // 
            // numericTimeOut
            // 
            this.numericTimeOut.Location = new System.Drawing.Point(120, 72);
            this.numericTimeOut.Maximum = 3600;
            this.numericTimeOut.Name = "numericTimeOut";
            this.numericTimeOut.Size = new System.Drawing.Size(80, 20);
            this.numericTimeOut.TabIndex = 1;
            // 
            // checkBuzzer
            // 
            this.checkBuzzer.Location = new System.Drawing.Point(12, 100);
            this.checkBuzzer.Name = "checkBuzzer";
            this.checkBuzzer.Size = new System.Drawing.Size(120, 24);
            this.checkBuzzer.TabIndex = 2;
            this.checkBuzzer.Text = "Buzzer";
            // 
            // checkCommitMode
            // 
            this.checkCommitMode.Location = new System.Drawing.Point(140, 100);
            this.checkCommitMode.Name = "checkCommitMode";
            this.checkCommitMode.Size = new System.Drawing.Size(130, 24);
            this.checkCommitMode.TabIndex = 3;
            this.checkCommitMode.Text = "Commit Mode";
            // 
            // labelKeyOffTime
            // 
            this.labelKeyOffTime.Location = new System.Drawing.Point(12, 133);
            this.labelKeyOffTime.Name = "labelKeyOffTime";
            this.labelKeyOffTime.Size = new System.Drawing.Size(100, 20);
            this.labelKeyOffTime.Text = "Key Off Time";
            // 
            // numericKeyOffTime
            // 
            this.numericKeyOffTime.Location = new System.Drawing.Point(120, 130);
            this.numericKeyOffTime.Maximum = 3600;
            this.numericKeyOffTime.Name = "numericKeyOffTime";
            this.numericKeyOffTime.Size = new System.Drawing.Size(80, 20);
            this.numericKeyOffTime.TabIndex = 4;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(114, 165);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(195, 165);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            // 
            // BaseStationProperties
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(284, 200);
            this.Controls.Add(this.labelSerial);
            this.Controls.Add(this.textSerial);
            this.Controls.Add(this.labelChannel);
            this.Controls.Add(this.numericChannel);
            this.Controls.Add(this.labelTimeOut);
            this.Controls.Add(this.numericTimeOut);
            this.Controls.Add(this.checkBuzzer);
            this.Controls.Add(this.checkCommitMode);
            this.Controls.Add(this.labelKeyOffTime);
            this.Controls.Add(this.numericKeyOffTime);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseStationProperties";
            this.Text = "Base Station Properties";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            bsInfo.Channel = (int)numericChannel.Value;
            // These flags repeat the visibility chosen in the constructor, so a hidden control
            // never overwrites the record.
            if (fleetWood)
            {
                bsInfo.TimeOut = (int)numericTimeOut.Value;
            }
            if (replyInteract)
            {
                bsInfo.Buzzer = checkBuzzer.Checked;
                bsInfo.CommitMode = checkCommitMode.Checked;
                bsInfo.KeyOffTime = (int)numericKeyOffTime.Value;
            }
        }
    }
}

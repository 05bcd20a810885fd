/*
 * Creates or edits the BaseStationInfo of a station reached by IP. The constructor copies a given
 * record into the controls, and OK writes the controls back, first creating a record if none was
 * given. The kind is fixed when the dialog is built: the public constructor uses G3, and
 * subclasses pass their own. Cancel leaves a given record unchanged and a new one null.
 */
using System;
using System.Windows.Forms;
using BaseStationMgr;

namespace QuareVio
{
    /// <summary>
    /// Adds a G3 base reached through its IP address. BaseStationInfo is null until OK is pressed;
    /// given a BaseStationInfo, the dialog edits it.
    /// </summary>
    public class BaseStationIPProperties : Form
    {
        private Label labelIPAddress;
        private TextBox textIPAddress;
        private Label labelPort;
        private NumericUpDown numericPort;
        private Label labelRange;
        private NumericUpDown numericStart;
        private NumericUpDown numericStop;
        private Button buttonOk;
        private Button buttonCancel;

        private BaseStationInfo bsInfo = null;
        private BaseStationTypes type;

        public BaseStationIPProperties()
            : this(null, BaseStationTypes.FLEETWOODG3TYPE)
        {
        }

        protected BaseStationIPProperties(BaseStationInfo bsInfo, BaseStationTypes type)
        {
            InitializeComponent();
            this.bsInfo = bsInfo;
            this.type = type;
            if (bsInfo != null)
            {
                textIPAddress.Text = bsInfo.IPAddress;
                numericPort.Value = bsInfo.Port;
                // Range must hold "start-stop": "1-50" gives 1 and 50. Without a dash, range[1]
                // throws, and a number outside 1..9999 throws when it is assigned to Value.
                string[] range = bsInfo.Range.Split('-');
                numericStart.Value = Convert.ToInt32(range[0]);
                numericStop.Value = Convert.ToInt32(range[1]);
            }
        }

        public BaseStationInfo BaseStationInfo
        {
            get { return bsInfo; }
        }

        private void InitializeComponent()
        {
            this.labelIPAddress = new Label();
            this.textIPAddress = new TextBox();
            this.labelPort = new Label();
            this.numericPort = new NumericUpDown();
            this.labelRange = new Label();
            this.numericStart = new NumericUpDown();
            this.numericStop = new NumericUpDown();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelIPAddress
            // 
            this.labelIPAddress.Location = new System.Drawing.Point(12, 15);
            this.labelIPAddress.Name = "labelIPAddress";
            this.labelIPAddress.Size = new System.Drawing.Size(100, 20);
            this.labelIPAddress.Text = "IP Address";
            // 
            // textIPAddress
            // 
            this.textIPAddress.Location = new System.Drawing.Point(120, 12);
            this.textIPAddress.Name = "textIPAddress";
            this.textIPAddress.Size = new System.Drawing.Size(150, 20);
            this.textIPAddress.TabIndex = 0;
            // 
            // labelPort
            // 
            this.labelPort.Location = new System.Drawing.Point(12, 45);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(100, 20);
            this.labelPort.Text = "Port";
            // 
            // numericPort
            // 
            this.numericPort.Location = new System.Drawing.Point(120, 42);
            this.numericPort.Maximum = 65535;
            this.numericPort.Name = "numericPort";
            this.numericPort.Size = new System.Drawing.Size(80, 20);
            this.numericPort.TabIndex = 1;
            // 
            // labelRange
            // 
            this.labelRange.Location = new System.Drawing.Point(12, 75);
            this.labelRange.Name = "labelRange";
            this.labelRange.Size = new System.Drawing.Size(100, 20);
            this.labelRange.Text = "Keypads";
            // 
            // numericStart
            // 
            this.numericStart.Location = new System.Drawing.Point(120, 72);
            this.numericStart.Maximum = 9999;
            this.numericStart.Minimum = 1;
            this.numericStart.Name = "numericStart";
            this.numericStart.Size = new System.Drawing.Size(70, 20);
            this.numericStart.TabIndex = 2;
            this.numericStart.Value = 1;
            // 
            // numericStop
            // 
            this.numericStop.Location = new System.Drawing.Point(200, 72);
            this.numericStop.Maximum = 9999;
            this.numericStop.Minimum = 1;
            this.numericStop.Name = "numericStop";
            this.numericStop.Size = new System.Drawing.Size(70, 20);
            this.numericStop.TabIndex = 3;
            this.numericStop.Value = 50;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(114, 110);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(195, 110);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            // 
            // BaseStationIPProperties
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(284, 145);
            this.Controls.Add(this.labelIPAddress);
            this.Controls.Add(this.textIPAddress);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.numericPort);
            this.Controls.Add(this.labelRange);
            this.Controls.Add(this.numericStart);
            this.Controls.Add(this.numericStop);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseStationIPProperties";
            this.Text = "IP Base Station";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (bsInfo == null)
            {
                bsInfo = new BaseStationInfo();
            }
            bsInfo.Type = type;
            bsInfo.IPAddress = textIPAddress.Text;
            bsInfo.Port = (int)numericPort.Value;
            // Decimal values join into the same format the constructor parses: 1 and 50 give
            // "1-50".
            bsInfo.Range = numericStart.Value + "-" + numericStop.Value;
        }
    }
}

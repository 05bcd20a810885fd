/*
 * Picks the Byopad session that an InfoMantis station serves. The first constructor fills the list
 * from ByopadSessions.LoadJson and preselects the first session. The second constructor also
 * selects the session whose name matches the record and copies ContinueSession. OK creates or
 * updates the record, taking its range from the session or from maxKeypad.
 */
using System;
using System.Windows.Forms;
using BaseStationMgr;

namespace QuareVio
{
    /// <summary>
    /// Adds or edits an InfoMantis station (wireless handsets): the Byopad session it serves, taken
    /// from ByopadSessions, and whether that session is continuous. BaseStationInfo is null until
    /// OK is pressed, and stays null when a station is added with no session.
    /// </summary>
    public class BaseStationInfoMantisProperties : Form
    {
        private Label labelSession;
        private ComboBox comboSession;
        private CheckBox checkContinueSession;
        private Button buttonOk;
        private Button buttonCancel;

        private BaseStationInfo bsInfo = null;
        /// <summary>
        /// Upper end of the default range "1-maxKeypad".
        /// </summary>
        private int maxKeypad;

        public BaseStationInfoMantisProperties(int maxKeypad)
        {
            InitializeComponent();
            this.maxKeypad = maxKeypad;
            ByopadSessions sessions = ByopadSessions.LoadJson();
            if (sessions != null && sessions.Sessions != null)
            {
                foreach (ByopadSession session in sessions.Sessions)
                {
                    comboSession.Items.Add(session);
                    // Only the first added session is selected. With no sessions nothing is
                    // selected, so SelectedItem is null when OK is pressed.
                    if (comboSession.SelectedIndex == -1)
                    {
                        comboSession.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// bsInfo must not be null, because its ByopadName is read.
        /// </summary>
        public BaseStationInfoMantisProperties(BaseStationInfo bsInfo, int maxKeypad)
            : this(maxKeypad)
        {
            this.bsInfo = bsInfo;
            // If no name matches, the first session stays selected. The loop does not stop at a
            // match, so with duplicate names the last one wins.
            foreach (ByopadSession session in comboSession.Items)
            {
                if (session.Name == bsInfo.ByopadName)
                {
                    comboSession.SelectedItem = session;
                }
            }
            checkContinueSession.Checked = bsInfo.ContinueSession;
        }

        public BaseStationInfo BaseStationInfo
        {
            get { return bsInfo; }
        }

        private void InitializeComponent()
        {
            this.labelSession = new Label();
            this.comboSession = new ComboBox();
            this.checkContinueSession = new CheckBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelSession
            // 
            this.labelSession.Location = new System.Drawing.Point(12, 15);
            this.labelSession.Name = "labelSession";
            this.labelSession.Size = new System.Drawing.Size(100, 20);
            this.labelSession.Text = "Session";
            // 
            // comboSession
            // 
            this.comboSession.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboSession.Location = new System.Drawing.Point(120, 12);
            this.comboSession.Name = "comboSession";
            this.comboSession.Size = new System.Drawing.Size(150, 21);
            this.comboSession.TabIndex = 0;
            // 
            // checkContinueSession
            // 
            this.checkContinueSession.Location = new System.Drawing.Point(12, 45);
            this.checkContinueSession.Name = "checkContinueSession";
            this.checkContinueSession.Size = new System.Drawing.Size(200, 24);
            this.checkContinueSession.TabIndex = 1;
            this.checkContinueSession.Text = "Continuous session";
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(114, 80);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(195, 80);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            // 
            // BaseStationInfoMantisProperties
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(284, 115);
            this.Controls.Add(this.labelSession);
            this.Controls.Add(this.comboSession);
            this.Controls.Add(this.checkContinueSession);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseStationInfoMantisProperties";
            this.Text = "InfoMantis";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The station takes the session's range, or 1 to maxKeypad when the session has none.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            ByopadSession session = (ByopadSession)comboSession.SelectedItem;
            // Without a session, a station being added stays null and is not added.
            if (session == null && bsInfo == null)
            {
                return;
            }
            if (bsInfo == null)
            {
                bsInfo = new BaseStationInfo();
            }
            bsInfo.Type = BaseStationTypes.INFOMANTISTYPE;
            bsInfo.ContinueSession = checkContinueSession.Checked;
            // Set first as the fallback: with maxKeypad 200 this gives "1-200". A session with a
            // non-empty Range then overwrites it.
            bsInfo.Range = "1-" + maxKeypad;
            if (session != null)
            {
                // When an edited station has no session selected, ByopadName keeps its old value.
                bsInfo.ByopadName = session.Name;
                if (!string.IsNullOrEmpty(session.Range))
                {
                    bsInfo.Range = session.Range;
                }
            }
        }
    }
}

/*
 * A Windows Forms dialog for viewing, adding, deleting and editing base stations, whose keypad
 * ranges are checked against licence limits before the list is saved. On load, InitData reads the
 * saved list into baseStationsList, and UpdateTable rebuilds the grid from that list, tagging each
 * row with its BaseStationInfo so that later handlers can map a row back to its entry. Autodetect
 * replaces the list with discovered hardware through discover, CheckBadG3 and updateList, in that
 * order. Apply copies each row's range cells back into its entry with ApplyRange, checks the
 * totals, then writes the XML and its backup. checkError and the FormClosing handler together keep
 * the dialog open after a failed check.
 */
using System;
using System.Windows.Forms;
using BaseStationMgr;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace QuareVio
{
    public class BaseStationManager : Form
    {
        private IContainer components;
        private Button buttonCancel;
        private Button buttonApply;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn Connection;
        private DataGridViewTextBoxColumn Port;
        private DataGridViewTextBoxColumn Type;
        private DataGridViewTextBoxColumn StartRange;
        private DataGridViewTextBoxColumn StopRange;
        private DataGridViewButtonColumn Properties;
        private Button buttonAutoDetectUSB;
        private Button buttonAddBase;
        private Button buttonAddInfoMantis;
        private Button buttonRestore;
        private Button buttonAddBlackBox;
        /// <summary>
        /// Its single Delete item is added on Load and calls DeleteRow; CellMouseUp shows it for
        /// right-clicks in column 0.
        /// </summary>
        private ContextMenu contextMenuForColumn1 = new ContextMenu();
        /// <summary>
        /// Grid row index chosen by the last right-click in column 0, or -1 when there is none;
        /// DeleteRow resets it to -1 after use.
        /// </summary>
        private int rowToDelete = -1;
        NeuroProgressSpecialDlg progressBar;
        /// <summary>
        /// Loop flag for ProgressBarThread: the thread keeps ticking only while this stays true.
        /// </summary>
        private bool progressBarOpened = false;

        /// <summary>
        /// Set by updateList to the first station it converts, even if the serial filter later
        /// rejects that station.
        /// </summary>
        BaseStationInfo firstBaseStation;
        System.Collections.ArrayList baseStationsList;
        /// <summary>
        /// Licensed serial numbers. When null, updateList accepts every discovered station;
        /// otherwise it keeps only stations whose serial matches an entry exactly.
        /// </summary>
        string[] serialList;
        /// <summary>
        /// Upper bound on the total keypads across non-Infomantis rows, and the per-row clamp used
        /// by UpdateTable and CellValueChanged.
        /// </summary>
        int maxKeypad;
        /// <summary>
        /// Per-row keypad limit for Infomantis rows; zero or less means the fixed limit of 5
        /// applies instead.
        /// </summary>
        int byopad;
        /// <summary>
        /// Set by a failed Apply check and cleared by a passing Apply or by Cancel; FormClosing
        /// reads it to veto an OK close.
        /// </summary>
        private bool checkError = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column order fixes the cell indices used elsewhere: 3 is StartRange, 4 is StopRange and
        /// 5 is the Properties button. Only the two range columns are editable. AllowUserToAddRows
        /// is false, so every row comes from UpdateTable and carries a Tag.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BaseStationManager));
            this.buttonCancel = new Button();
            this.buttonApply = new Button();
            this.dataGridView1 = new DataGridView();
            this.Connection = new DataGridViewTextBoxColumn();
            this.Port = new DataGridViewTextBoxColumn();
            this.Type = new DataGridViewTextBoxColumn();
            this.StartRange = new DataGridViewTextBoxColumn();
            this.StopRange = new DataGridViewTextBoxColumn();
            this.Properties = new DataGridViewButtonColumn();
            this.buttonAutoDetectUSB = new Button();
            this.buttonAddBase = new Button();
            this.buttonAddInfoMantis = new Button();
            this.buttonRestore = new Button();
            this.buttonAddBlackBox = new Button();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonApply
            // 
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.BackgroundColor = SystemColors.Control;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Connection,
            this.Port,
            this.Type,
            this.StartRange,
            this.StopRange,
            this.Properties});
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellMouseUp += new DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseUp);
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            // 
            // Connection
            // 
            resources.ApplyResources(this.Connection, "Connection");
            this.Connection.Name = "Connection";
            this.Connection.ReadOnly = true;
            // 
            // Port
            // 
            this.Port.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Port, "Port");
            this.Port.Name = "Port";
            this.Port.ReadOnly = true;
            // 
            // Type
            // 
            resources.ApplyResources(this.Type, "Type");
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            // 
            // StartRange
            // 
            resources.ApplyResources(this.StartRange, "StartRange");
            this.StartRange.Name = "StartRange";
            // 
            // StopRange
            // 
            resources.ApplyResources(this.StopRange, "StopRange");
            this.StopRange.Name = "StopRange";
            //
            // Properties
            //
            this.Properties.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Properties, "Properties");
            this.Properties.Name = "Properties";
            this.Properties.Resizable = DataGridViewTriState.True;
            this.Properties.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Properties.Text = "Properties...";
            this.Properties.UseColumnTextForButtonValue = true;
            // 
            // buttonAutoDetectUSB
            // 
            resources.ApplyResources(this.buttonAutoDetectUSB, "buttonAutoDetectUSB");
            this.buttonAutoDetectUSB.Name = "buttonAutoDetectUSB";
            this.buttonAutoDetectUSB.UseVisualStyleBackColor = true;
            this.buttonAutoDetectUSB.Click += new EventHandler(this.buttonAutoDetectUSB_Click);
            // 
            // buttonAddBase
            // 
            resources.ApplyResources(this.buttonAddBase, "buttonAddBase");
            this.buttonAddBase.Name = "buttonAddBase";
            this.buttonAddBase.UseVisualStyleBackColor = true;
            this.buttonAddBase.Click += new EventHandler(this.buttonAddBase_Click);
            //
            // buttonAddInfoMantis
            //
            resources.ApplyResources(this.buttonAddInfoMantis, "buttonAddInfoMantis");
            this.buttonAddInfoMantis.Name = "buttonAddInfoMantis";
            this.buttonAddInfoMantis.UseVisualStyleBackColor = true;
            this.buttonAddInfoMantis.Click += new EventHandler(this.buttonAddInfoMantis_Click);
            //
            // buttonRestore
            //
            resources.ApplyResources(this.buttonRestore, "buttonRestore");
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new EventHandler(this.buttonRestore_Click);
            //
            // buttonAddBlackBox
            //
            resources.ApplyResources(this.buttonAddBlackBox, "buttonAddBlackBox");
            this.buttonAddBlackBox.Name = "buttonAddBlackBox";
            this.buttonAddBlackBox.UseVisualStyleBackColor = true;
            this.buttonAddBlackBox.Click += new EventHandler(this.buttonAddBlackBox_Click);
            // BaseStationManager
            //
            this.AcceptButton = this.buttonApply;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonAddBlackBox);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.buttonAddInfoMantis);
            this.Controls.Add(this.buttonAddBase);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonAutoDetectUSB);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseStationManager";
            this.FormClosing += new FormClosingEventHandler(BaseStationManager_FormClosing);
            this.Load += new EventHandler(this.BaseStationManager_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// The limits are stored before InitializeComponent; the Load event that reads them through
        /// InitData and UpdateTable fires later, when the form is shown.
        /// </summary>
        public BaseStationManager(string[] serialList, int maxKeypad, int byopad)
        {
            this.serialList = serialList;
            this.maxKeypad = maxKeypad;
            this.byopad = byopad;
            InitializeComponent();
        }

        private void BaseStationManager_Load(object sender, System.EventArgs e)
        {
            contextMenuForColumn1.MenuItems.Add("Delete", new System.EventHandler(DeleteRow));
            // Read from file
            InitData();

        }

        void InitData()
        {
            // Each call reloads from storage, so Restore and Load both discard edits that were
            // never applied.
            BaseStationMgr.DataSourceInfo datasource = BaseStationMgr.DataSourceInfo.LoadXml();

            // A fresh ArrayList replaces any previous list, including stations found by
            // autodetect.
            baseStationsList = new System.Collections.ArrayList();
            foreach (BaseStationMgr.BaseStationInfo bs in datasource.BaseStations)
            {
                baseStationsList.Add(bs);
            }

            UpdateTable();
        }

        private void DeleteRow(System.Object sender, System.EventArgs e)
        {
            Trace.WriteLine("Delete Row " + this.rowToDelete);
            // A right-click on a header gives a row index of -1, which ends up here and deletes
            // nothing.
            if (rowToDelete != -1)
            {
                DataGridViewRow row = this.dataGridView1.Rows[rowToDelete];
                if (row.Tag == null)
                {
                    return;
                }
                // The Tag holds the same BaseStationInfo that UpdateTable added from
                // baseStationsList, so Remove finds that entry, and the rebuild drops its row.
                BaseStationMgr.BaseStationInfo bs = (BaseStationMgr.BaseStationInfo)row.Tag;
                baseStationsList.Remove(bs);
                UpdateTable();
            }
            rowToDelete = -1;
            Trace.WriteLine("Delete baseStationsList.Count " + baseStationsList.Count);
        }
        private void buttonAutoDetectUSB_Click(object sender, System.EventArgs e)
        {
            // Detection runs synchronously on the UI thread; 16 is passed through as num to
            // DiscoverBaseStations.
            this.discover(16);

            // A helper thread waits 200 ms and then sets the cursor back to the default.
            Thread t = new Thread(new ThreadStart(SleepThread));
            t.Start();
        }

        public void SleepThread()
        {
            try
            {
                Thread.Sleep(200);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception)
            {
                Trace.WriteLine("SleepThread error");
            }
        }

        // show a progress bar dialog during BaseStationDiscovering
        public void ProgressBarThread()
        {
            // The counter starts at 0, so the first step fires at once. Because every 11th pass of
            // 100 ms fires, steps follow at i = 11, 22 and so on, roughly every 1.1 seconds.
            int i = 0;

            while (progressBarOpened)
            {
                if ((i % 11 == 0) && progressBar != null)
                {
                    progressBar.IncrementStep("Starts Autodetection");
                }
                Thread.Sleep(100);
                i++;
            }
        }

        private void RunDevCon()
        {
            // The 64-bit and 32-bit devcon runs each sit in their own try, so a failure in the
            // first one is traced and the second is still attempted.
            try
            {
                string filename = Path.Combine(Global.Config.DataDirectory, "FixUSO150\\x64\\devcon.exe");
                FileInfo info = new FileInfo(filename);
                Trace.WriteLine("devcon 64 bits " + filename + " ," + info.Exists);

                if (info.Exists)
                {
                    string arg = "updateNI \"%SYSTEMROOT%\\INF\\input.inf\" \"USB\\VID_03EB&PID_6201\"";
                    Trace.WriteLine("devcon 64 bits " + arg);

                    // The argument is passed to devcon as is. WaitForExit(7) waits at most 7
                    // milliseconds before the exit code is read, and any exception raised along
                    // the way is caught and traced.
                    Process process = System.Diagnostics.Process.Start(filename, arg);
                    process.WaitForExit(7);
                    Trace.WriteLine("devcon 64 bits " + process.ExitCode);
                }

            }
            catch (Exception e1)
            {
                Trace.WriteLine("devcon 64 bits error " + e1.Message);
            }

            try
            {
                string filename = Path.Combine(Global.Config.DataDirectory, "FixUSO150\\x86\\devcon.exe");
                FileInfo info = new FileInfo(filename);
                Trace.WriteLine("devcon 32 bits " + filename + " ," + info.Exists);

                if (info.Exists)
                {
                    string arg = "updateNI \"%SYSTEMROOT%\\INF\\input.inf\" \"USB\\VID_03EB&PID_6201\"";
                    Trace.WriteLine("devcon 32 bits " + arg);

                    Process process = System.Diagnostics.Process.Start(filename, arg);
                    process.WaitForExit(7);
                    Trace.WriteLine("devcon 32 bits " + process.ExitCode);
                }

            }
            catch (Exception e)
            {
                Trace.WriteLine("devcon 32 bits error " + e.Message);
            }
        }

        private void discover(int num)
        {
            // The wait cursor is reset after the try, so it is restored whether detection succeeds
            // or fails.
            Cursor.Current = Cursors.WaitCursor;

            try
            {

                FleetWoodBaseStationMgr mgr = new FleetWoodBaseStationMgr();

                List<IBaseStation> list = mgr.DiscoverBaseStations(this, num, false, false, true, false, false);


                ReplyLeafBaseStation reply = new ReplyLeafBaseStation();
                // The discovered list is handed to the ReplyLeaf discovery before the G3 check
                // runs, and updateList later converts whatever list remains.
                reply.DiscoverBaseStations(list);
                CheckBadG3(list);
                updateList(list);
                UpdateTable();
            }
            catch (Exception e)
            {
                Trace.WriteLine("BaseDetectionProblem :" + e.Message + "," + e.StackTrace);
                // If detection throws, the user sees a message box and the grid is not rebuilt
                // here.
                MessageBox.Show("BaseStation Detection Problem");
            }
            Cursor.Current = Cursors.Default;
        }

        private void CheckBadG3(List<IBaseStation> list)
        {
            Trace.WriteLine("CheckBadG3");
            bool bad = false;

            bool positive = false;
            foreach (IBaseStation bs in list)
            {
                // positive records that at least one G3 was seen, and bad records whether any G3
                // reported a channel below 1.
                if (bs is FleetWoodG3BaseStation)
                {
                    positive = true;
                    if (bs.GetChannel() < 1)
                    {
                        bad = true;
                        break;
                    }
                }
            }
            Trace.WriteLine("CheckBadG3 Positive ? : " + positive + "," + bad);

            // A second discovery runs either when a G3 has a bad channel or when no G3 was found
            // at all. For example, [SR, G3 on channel 0] gives bad = true, and [SR] alone gives
            // positive = false; both drop any G3 entries and append the results of the second
            // discovery.
            if (bad || (positive == false))
            {
                // The loop walks a copy so that removing items from list during the walk is
                // allowed.
                foreach (IBaseStation bs in new List<IBaseStation>(list))
                {
                    if (bs is FleetWoodG3BaseStation)
                    {
                        list.Remove(bs);
                    }
                }

                FleetWoodBaseStationMgr mgr = new FleetWoodBaseStationMgr();
                // This call passes num 1 and a different set of flags from the first discovery;
                // whatever it returns is appended to list.
                List<IBaseStation> list2 = mgr.DiscoverBaseStations(this, 1, false, true, true, true, true);
                foreach (IBaseStation bs in list2)
                {
                    list.Add(bs);
                }
            }
        }

        private void updateList(List<IBaseStation> list)
        {
            Trace.WriteLine("updateList:" + list.Count);

            firstBaseStation = null;
            // Detection replaces the whole list, so entries that were loaded or added by hand are
            // lost until Restore or a reload brings them back.
            baseStationsList = new System.Collections.ArrayList();

            // For each Base Found
            foreach (IBaseStation bs in new List<IBaseStation>(list))
            {
                BaseStationMgr.BaseStationInfo bsi = new BaseStationMgr.BaseStationInfo();
                if (bs is MeridiaBaseStation)
                {
                    bsi.Type = BaseStationMgr.BaseStationTypes.MERIDIATYPE;
                    bsi.Range = bs.GetKeypadsRange();
                    bsi.Port = bs.GetPort();
                    bsi.Channel = ((MeridiaBaseStation)bs).GetChannel();
                    bsi.SerialNumber = ((MeridiaBaseStation)bs).GetSerialNumber();
                    Trace.WriteLine("updateList MeridiaBaseStation" + bsi.Channel);
                }
                else if (bs is ReplyInteractBaseStation)
                {
                    bsi.Type = BaseStationMgr.BaseStationTypes.REPLYINTERACTTYPE;
                    bsi.Range = bs.GetKeypadsRange();
                    bsi.Port = bs.GetPort();
                    bsi.Channel = ((ReplyInteractBaseStation)bs).GetChannel();
                    if (((ReplyInteractBaseStation)bs).BuzzerMode == 1)
                    {
                        bsi.Buzzer = true;
                    }
                    else
                    {
                        bsi.Buzzer = false;
                    }

                    if (((ReplyInteractBaseStation)bs).CommitMode == 1)
                    {
                        bsi.CommitMode = true;
                    }
                    else
                    {
                        bsi.CommitMode = false;
                    }

                    bsi.KeyOffTime = ((ReplyInteractBaseStation)bs).KeyOffTime;
                    Trace.WriteLine("updateList ReplyInteractBaseStation keyOffTime" + bsi.KeyOffTime);
                    Trace.WriteLine("updateList ReplyInteractBaseStation channel " + bsi.Channel);
                }
                else if (bs is EngageBaseStation)
                {
                    bsi.Type = BaseStationMgr.BaseStationTypes.ENGAGETYPE;
                    bsi.Range = bs.GetKeypadsRange();
                    // Engage entries always get port 0, so UpdateTable shows only their serial
                    // number in the Port column.
                    bsi.Port = 0;
                    bsi.Channel = ((EngageBaseStation)bs).GetChannel();
                    bsi.SerialNumber = ((EngageBaseStation)bs).GetSerialNumber();
                    Trace.WriteLine("updateList EngageBaseStation " + bsi.Channel + "," + bsi.SerialNumber);
                }
                else if (bs is InfomantisBaseStation)
                {
                    bsi.Type = BaseStationMgr.BaseStationTypes.INFOMANTISTYPE;
                    bsi.Range = bs.GetKeypadsRange();
                    bsi.Port = bs.GetPort();
                    bsi.Channel = ((InfomantisBaseStation)bs).GetChannel();
                    bsi.SerialNumber = ((InfomantisBaseStation)bs).GetSerialNumber();
                    Trace.WriteLine("updateList InfomantisBaseStation " + bsi.Channel + "," + bsi.SerialNumber);
                }
                else if (bs is BlackBoxBaseStation)
                {
                    bsi.Type = BaseStationMgr.BaseStationTypes.BLACKBOXTYPE;
                    bsi.Range = bs.GetKeypadsRange();
                    bsi.Port = bs.GetPort();
                    bsi.Channel = ((BlackBoxBaseStation)bs).GetChannel();
                    Trace.WriteLine("updateList BklackBoxBaseStation " + bsi.Channel + "," + bs.GetSerialNumber());
                }
                else if (bs is ReplyLeafBaseStation)
                {
                    bsi.Type = BaseStationMgr.BaseStationTypes.REPLYLEAFTYPE;
                    bsi.Range = bs.GetKeypadsRange();
                    // For ReplyLeaf, the id goes into Port, so UpdateTable shows it in the Port
                    // column.
                    bsi.Port = ((ReplyLeafBaseStation)bs).GetId();
                    bsi.Channel = ((ReplyLeafBaseStation)bs).GetChannel();
                    bsi.SerialNumber = ((ReplyLeafBaseStation)bs).GetSerialNumber();
                    bsi.BaseVersion = ((ReplyLeafBaseStation)bs).GetBaseVersion();
                    Trace.WriteLine("updateList ReplyLeafBaseStation " + bsi.Channel + "," + bs.GetSerialNumber());
                }
                else
                {
                    // Every type not matched above is cast to FleetWoodBaseStation. Any other
                    // IBaseStation here would throw InvalidCastException, which discover catches
                    // and reports.
                    bsi.Range = bs.GetKeypadsRange();
                    bsi.SerialNumber = ((FleetWoodBaseStation)bs).GetSerialNumber();
                    bsi.BaseVersion = ((FleetWoodBaseStation)bs).GetBaseVersion();
                    bsi.Port = ((FleetWoodBaseStation)bs).GetPort();
                    // The timeout is divided by 1000 when stored, so a device value of 5000
                    // becomes 5.
                    bsi.TimeOut = ((FleetWoodBaseStation)bs).GetTimeOut() / 1000;
                    bsi.Channel = ((FleetWoodBaseStation)bs).GetChannel();
                    Trace.WriteLine("Test !!! " + bsi.Channel + "," + bsi.Port);

                    // A FleetWood station that is none of these four subtypes keeps the Type a new
                    // BaseStationInfo starts with.
                    if (bs is FleetWoodSRBaseStation)
                    {
                        bsi.Type = BaseStationTypes.FLEETWOODSRTYPE;
                    }
                    else if (bs is FleetWoodG2BaseStation)
                    {
                        bsi.Type = BaseStationTypes.FLEETWOODG2TYPE;
                    }
                    else if (bs is FleetWoodIQBaseStation)
                    {
                        bsi.Type = BaseStationTypes.FLEETWOODIQTYPE;

                    }
                    else if (bs is FleetWoodG3BaseStation)
                    {
                        bsi.Type = BaseStationTypes.FLEETWOODG3TYPE;
                    }
                }

                if (firstBaseStation == null)
                {
                    firstBaseStation = bsi;
                }

                if (serialList != null)
                {
                    // With a serial list present, a station with an empty serial is silently
                    // skipped. A station with a serial that is not in the list gets one message
                    // box and is also skipped.
                    if (!string.IsNullOrEmpty(bsi.SerialNumber))
                    {
                        bool checkSerial = false;
                        foreach (string serial in serialList)
                        {
                            if (serial.Equals(bsi.SerialNumber))
                            {
                                Trace.WriteLine("Serial checked " + serial);
                                baseStationsList.Add(bsi);
                                checkSerial = true;
                                break;
                            }
                        }
                        if (!checkSerial)
                        {
                            System.Windows.Forms.MessageBox.Show("Base Serial Number : " + bsi.SerialNumber + " not allowed by licence file.");
                        }
                    }
                }
                else
                {
                    baseStationsList.Add(bsi);
                }
            }
        }

        private void UpdateTable()
        {
            // The grid is rebuilt from baseStationsList, so any range typed into a cell but not
            // yet saved through ApplyRange is replaced by the stored bs.Range.
            this.dataGridView1.Rows.Clear();
            Trace.WriteLine("UpdateTable() " + baseStationsList.Count);
            foreach (BaseStationMgr.BaseStationInfo bs in baseStationsList)
            {

                object[] row = new object[6];
                // An entry with no IP address is shown as USB.
                if (string.IsNullOrEmpty(bs.IPAddress))
                {
                    row[0] = "USB";
                }
                else
                {
                    row[0] = "IP";
                }

                // Port and serial are joined with "/": port 3 with serial "X" shows "3/X", port 0
                // with serial "X" shows "X", and with neither the cell is empty.
                string port = "";
                if (bs.Port > 0)
                {
                    port += bs.Port;
                }

                if (!string.IsNullOrEmpty(bs.SerialNumber))
                {
                    if (port.Length > 0)
                    {
                        port = port + "/" + bs.SerialNumber;
                    }
                    else
                    {
                        port += bs.SerialNumber;
                    }
                }

                Trace.WriteLine("UpdateTable() " + port);

                row[1] = port;
                row[2] = bs.TypeString;

                // Range must contain '-'. Otherwise range[1] throws, and this happens outside the
                // try below.
                string[] range = bs.Range.Split(new char[] { '-' });
                row[3] = range[0];
                row[4] = range[1];
                try
                {
                    int start = Convert.ToInt32(row[3]);
                    int stop = Convert.ToInt32(row[4]);

                    // The clamp changes only the displayed stop value. For example, with maxKeypad
                    // 32, "1-100" gives 99 >= 31, so stop becomes 32. For Infomantis with byopad
                    // 0, "1-10" gives 9 >= 4, so stop becomes 5. bs.Range itself changes only when
                    // ApplyRange runs.
                    if (bs.Type != BaseStationTypes.INFOMANTISTYPE)
                    {
                        if (stop - start >= maxKeypad - 1)
                        {
                            stop = start + maxKeypad - 1;
                        }
                    }
                    else
                    {
                        //Infomantis (wireless handsets)
                        if (byopad > 0)
                        {
                            if (stop - start >= byopad - 1)
                            {
                                stop = start + byopad - 1;
                            }

                        }
                        else
                        {
                            // Consummer 5 max
                            if (stop - start >= 5 - 1)
                            {
                                stop = start + 5 - 1;
                            }
                        }
                    }
                    row[4] = stop.ToString();
                }
                catch (Exception e1)
                {
                    // If either part is not a number, the cell keeps the raw text from the split
                    // and the problem is only traced.
                    Trace.WriteLine("UpdateTable " + e1.StackTrace);
                }
                row[5] = bs;

                // FLEETWOODTYPE entries get no row. Apply builds its output only from grid rows,
                // so these entries are left out of the saved file, and grid row indices can differ
                // from list indices.
                if (bs.Type != BaseStationTypes.FLEETWOODTYPE)
                {
                    this.dataGridView1.Rows.Add(row);
                    DataGridViewRow grow = this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1];
                    grow.Tag = bs;
                    // A continuous session keeps its range frozen through every rebuild.
                    grow.ReadOnly = bs.ContinueSession;

                    Trace.WriteLine("Add Row " + this.dataGridView1.Rows.Count + "-" + grow.Tag);
                    Trace.WriteLine("Add Row " + this.dataGridView1.Rows.Count + "-" + ((BaseStationMgr.BaseStationInfo)grow.Tag).ToString());

                }
            }
        }

        private void buttonAddBase_Click(object sender, EventArgs e)
        {
            // A null result from the dialog is ignored, even after OK.
            BaseStationIPProperties psd = new BaseStationIPProperties();
            if (psd.ShowDialog() == DialogResult.OK)
            {
                BaseStationMgr.BaseStationInfo bs = psd.BaseStationInfo;
                if (bs != null)
                {
                    baseStationsList.Add(bs);
                    UpdateTable();
                }
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            Trace.WriteLine("CellContentClick:" + e.ColumnIndex + ',' + e.RowIndex);
            if (e.RowIndex < 0)
            {
                return;
            }

            // Index 5 is the Properties button column; clicks on other cells do nothing here.
            if (e.ColumnIndex == 5) //Properties
            {
                DataGridViewRow row = this.dataGridView1.Rows[e.RowIndex];

                if (row.Tag == null)
                {
                    return;
                }
                BaseStationMgr.BaseStationInfo bs = (BaseStationMgr.BaseStationInfo)row.Tag;

                // Each station type has its own properties dialog, and each dialog receives the
                // existing BaseStationInfo.
                if (bs.Type == BaseStationTypes.INFOMANTISTYPE)
                {

                    BaseStationInfoMantisProperties psd = new BaseStationInfoMantisProperties(bs, maxKeypad);
                    if (psd.ShowDialog() == DialogResult.OK)
                    {
                        // The rebuild replaces the grid rows, so row now refers to a row that is
                        // no longer shown. ThreadFrozeRow then freezes whichever rebuilt row sits
                        // at the same index, which is this entry while list order and
                        // FLEETWOODTYPE skipping stay the same.
                        UpdateTable();

                        // If it is a continuous session then the range can not be modified
                        if (bs.ContinueSession)
                        {
                            Trace.WriteLine("CellContentClick Row frozen");
                            row.ReadOnly = true;

                            Thread t = new Thread(new ParameterizedThreadStart(ThreadFrozeRow));
                            t.Start(e.RowIndex);
                        }
                    }

                }
                else if (bs.Type == BaseStationTypes.BLACKBOXTYPE)
                {

                    BaseStationBlackboxProperties psd = new BaseStationBlackboxProperties(bs);
                    if (psd.ShowDialog() == DialogResult.OK)
                    {
                        UpdateTable();
                    }

                }
                else if (bs.Type == BaseStationTypes.FLEETWOODG3TYPE)
                {

                    PelraTia.FleedWoodG3Properties psd = new PelraTia.FleedWoodG3Properties(bs);
                    if (psd.ShowDialog() == DialogResult.OK)
                    {
                        UpdateTable();
                    }
                }
                else if (bs.Type == BaseStationTypes.REPLYLEAFTYPE)
                {

                    ReplyLeafProperties psd = new ReplyLeafProperties(bs);
                    if (psd.ShowDialog() == DialogResult.OK)
                    {
                        UpdateTable();
                    }
                }
                else
                {
                    BaseStationProperties psd = new BaseStationProperties(bs);
                    if (psd.ShowDialog() == DialogResult.OK)
                    {
                        // Before the rebuild, the current cells of every row are written into
                        // their entries, so range edits in other rows survive UpdateTable. Each
                        // row's Tag is set by UpdateTable, so the cast holds.
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                        {
                            DataGridViewRow row1 = this.dataGridView1.Rows[i];
                            BaseStationMgr.BaseStationInfo bsTemp = (BaseStationMgr.BaseStationInfo)row1.Tag;
                            ApplyRange(row1, bsTemp);

                            Trace.WriteLine("bsTemp.Channel : " + bsTemp.Channel);
                        }

                        Trace.WriteLine("bs.Channel : " + bs.Channel);

                        UpdateTable();
                    }
                }

            }

        }

        private int ApplyRange(DataGridViewRow row, BaseStationMgr.BaseStationInfo bs)
        {
            // If start does not parse, both values keep their defaults and the range becomes
            // "0-100". If only stop fails, it stays at 100. A null cell converts to 0.
            int start = 0;
            int stop = 100;
            try
            {
                start = System.Convert.ToInt32(row.Cells[3].Value);
                stop = System.Convert.ToInt32(row.Cells[4].Value);
                // Reversed bounds are swapped: cells 40 and 10 store "10-40" and return 31, the
                // inclusive count.
                if (start > stop)
                {
                    int temp = start;
                    start = stop;
                    stop = temp;
                }
            }
            catch (Exception)
            {
            }


            bs.Range = start + "-" + stop;
            Trace.WriteLine("New Range " + bs.Range);

            return stop - start + 1;
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            int keypadCount = 0;
            Trace.WriteLine("buttonApply " + dataGridView1.Rows.Count);


            // One slot per grid row, so only stations that are shown get saved.
            BaseStationInfo[] res = new BaseStationInfo[dataGridView1.Rows.Count];

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataGridViewRow row = this.dataGridView1.Rows[i];

                Trace.WriteLine("Add Row " + this.dataGridView1.Rows.Count + "-" + row.Tag);

                BaseStationMgr.BaseStationInfo bs = (BaseStationMgr.BaseStationInfo)row.Tag;

                // Non-Infomantis rows add to the shared keypadCount. Infomantis rows are checked
                // only against their own per-row limit and never count toward maxKeypad.
                if (bs.Type != BaseStationTypes.INFOMANTISTYPE)
                {
                    keypadCount += ApplyRange(row, bs);

                }
                else
                {
                    //Infomantis
                    int keypads = ApplyRange(row, bs);

                    // If this check fails, the method returns partway through the loop: earlier
                    // rows already have their ranges written into their entries, and earlier
                    // Infomantis sessions have already been saved.
                    if (byopad > 0)
                    {
                        if (keypads > byopad)
                        {
                            System.Windows.Forms.MessageBox.Show(KeypadMgrRes.SecurityByopad);
                            checkError = true;
                            return;
                        }
                    }
                    else
                    {
                        if (keypads > 5)
                        {
                            System.Windows.Forms.MessageBox.Show(KeypadMgrRes.SecurityByopad);
                            checkError = true;
                            return;
                        }
                    }

                    // The session whose name matches ByopadName exactly gets this row's range. The
                    // file is saved at once, and the search stops at the first match.
                    ByopadSessions byopadSessions = ByopadSessions.LoadJson();
                    foreach (ByopadSession session in byopadSessions.Sessions)
                    {
                        if (bs.ByopadName.Equals(session.Name))
                        {
                            session.Range = bs.Range;
                            ByopadSessions.SaveJson(byopadSessions);
                            break;
                        }

                    }


                }

                Trace.WriteLine("keypadCount " + keypadCount);

                res[i] = (BaseStationInfo)bs;
            }

            Trace.WriteLine("keypadCount > maxKeypad " + keypadCount + "-" + maxKeypad);
            // For example, with maxKeypad 32, rows "1-20" and "21-40" count 20 + 20 = 40 > 32, so
            // the check fails.
            if (keypadCount > maxKeypad)
            {
                System.Windows.Forms.MessageBox.Show(KeypadMgrRes.SecurityKeypad);
                // The form stays open: DialogResult is set only once every check passes.
                checkError = true;
                return;
            }

            checkError = false;

            BaseStationMgr.DataSourceInfo data = new BaseStationMgr.DataSourceInfo();
            data.BaseStations = res;
            data.AutoConnect = Global.Config.AutoConnect;
            // The main XML and its backup are written from the same data, with AutoConnect taken
            // from the global config.
            BaseStationMgr.DataSourceInfo.SaveXml(data);
            BaseStationMgr.DataSourceInfo.SaveBackupXml(data);
            // Set here rather than on the button: Mono raises FormClosing as soon as the button
            // sets it, before this handler could set checkError.
            this.DialogResult = DialogResult.OK;
        }

        private void dataGridView1_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Trace.WriteLine("CellContentClick:" + e.ColumnIndex + ',' + e.RowIndex);
            
            // Only right-clicks in the Connection column record a row and open the Delete menu;
            // the menu is placed at the event's X and Y over the grid.
            if ((e.Button == MouseButtons.Right) && (e.ColumnIndex == 0))
            {
                this.rowToDelete = e.RowIndex;
                contextMenuForColumn1.Show(dataGridView1, new Point(e.X, e.Y));
            }
            
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Trace.WriteLine("CellValueChanged:" + e.ColumnIndex + ',' + e.RowIndex);
            if (e.RowIndex < 0)
            {
                return;
            }

            // This clamp applies maxKeypad to every row type, including Infomantis. For example,
            // with maxKeypad 32, start 1 and stop 50 give 49 >= 32, so stop becomes 32. Values
            // that are not numbers are only traced.
            if (e.ColumnIndex == 3 || e.ColumnIndex == 4)
            {
                DataGridViewRow row = this.dataGridView1.Rows[e.RowIndex];
                try
                {
                    int start = Convert.ToInt32(row.Cells[3].Value);
                    int stop = Convert.ToInt32(row.Cells[4].Value);
                    // Written back only when clamped: under Mono every write raises this event
                    // again, so an unconditional write never ends.
                    if (stop - start >= this.maxKeypad)
                    {
                        stop = start + this.maxKeypad - 1;
                        row.Cells[4].Value = stop.ToString();
                    }

                }
                catch (Exception e1)
                {
                    Trace.WriteLine("CellValueChanged:" + e1.StackTrace);
                }
            }
        }

        private void buttonAddInfoMantis_Click(object sender, System.EventArgs e)
        {
            Trace.WriteLine("buttonAddInfoMantis_Click " + baseStationsList.Count);

            // New Infomantis entries are limited to byopad handsets when byopad is positive, and
            // to 5 otherwise.
            int maxInfoMantis = 5;
            if (byopad > 0)
            {
                maxInfoMantis = byopad;
            }
            BaseStationInfoMantisProperties psd = new BaseStationInfoMantisProperties(maxInfoMantis);
            if (psd.ShowDialog() == DialogResult.OK)
            {
                BaseStationMgr.BaseStationInfo bs = psd.BaseStationInfo;
                if (bs != null)
                {
                    baseStationsList.Add(bs);
                    UpdateTable();

                    // If it is a continuous session then the range can not be modified
                    if (bs.ContinueSession)
                    {
                        Trace.WriteLine("CellContentClick Row frozen");
                        // The new entry is appended to baseStationsList and is not FLEETWOODTYPE,
                        // so after the rebuild its row is the last one in the grid.
                        DataGridViewRow row = dataGridView1.Rows[dataGridView1.RowCount - 1];
                        row.ReadOnly = true;
                    }
                }
            }
           
        }

        private void ThreadFrozeLastRow()
        {
            Trace.WriteLine("ThreadFrozeLastRow");
            // Called from a worker thread, InvokeRequired is true, so the freeze is queued on the
            // UI thread; a call on the UI thread freezes the row directly.
            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate
                {
                    DataGridViewRow rowM = dataGridView1.Rows[dataGridView1.RowCount - 1];
                    rowM.ReadOnly = true;
                    Trace.WriteLine("ThreadFrozeLastRow " + dataGridView1.RowCount + "," + rowM.ReadOnly);

                };
                this.BeginInvoke(del); // thread now marshalled for UI thread.
            }
            else
            {
                DataGridViewRow row = dataGridView1.Rows[dataGridView1.RowCount - 1];
                row.ReadOnly = true;
            }

        }

        private void ThreadFrozeRow(System.Object index)
        {
            Trace.WriteLine("ThreadFrozeRow " + index);
            // Started from CellContentClick on a new thread, so this normally takes the
            // BeginInvoke path, which applies the freeze on the UI thread after the current
            // handler returns.
            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate
                {
                    DataGridViewRow rowM = dataGridView1.Rows[(int) index];
                    rowM.ReadOnly = true;
                    Trace.WriteLine("ThreadFrozeRow " + dataGridView1.RowCount + "," + rowM.ReadOnly);

                };
                this.BeginInvoke(del); // thread now marshalled for UI thread.
            }
            else
            {
                DataGridViewRow row = dataGridView1.Rows[(int)index];
                row.ReadOnly = true;
            }

        }

        void BaseStationManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is vetoed: Mono raises this event when the Cancel button sets the
            // result, before buttonCancel_Click has cleared the flag.
            e.Cancel = checkError && this.DialogResult == DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            checkError = false;
        }

        /// <summary>
        /// The backup is restored first and then reloaded through InitData, which discards unsaved
        /// edits and autodetect results.
        /// </summary>
        private void buttonRestore_Click(object sender, EventArgs e)
        {
            DataSourceInfo.RestoreBackupXml();
            InitData();
        }

        private void buttonAddBlackBox_Click(object sender, System.EventArgs e)
        {
            // Passing null asks the dialog for a new station, whereas CellContentClick passes the
            // existing entry to be edited.
            BaseStationBlackboxProperties psd = new BaseStationBlackboxProperties(null);
            if (psd.ShowDialog() == DialogResult.OK)
            {
                BaseStationMgr.BaseStationInfo bs = psd.BaseStationInfo;
                if (bs != null)
                {
                    baseStationsList.Add(bs);
                    UpdateTable();
                }
            }

        }

    }
}

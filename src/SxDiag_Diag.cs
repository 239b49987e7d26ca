/*
 * Runs one diagnostic pass against a PLC CPU. The constructor takes connection settings from the
 * command line and INI files. The Shown handler arms a one-shot timer, whose Tick builds the
 * databases and the DCI link and calls Analyze. Analyze connects unless simulating, and Connect
 * saves the RAS blocks and configuration as files through RasFiles. AnalyzeCommon reads those
 * files back to settle the CPU type and whether configuration is present, Diagnose traces status
 * bits into failure messages, and Analyze_HF turns heavy-failure data into HTML. Flags such as
 * m_bSxBusErr and m_bPasswordErr carry results from Connect to the later steps and to the
 * failure-selection handler.
 */
using System;
using System.Collections.Generic;
using System.Text;
namespace SxDiag
{
    using System.Windows.Forms;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Globalization;

    using SxRas;
    using SxConfig;
    using SxHFF;
    using SxDCI;
    using SxAnalyzer;

    public partial class SxDiag : Form
    {
        /************************************************/

        private SMTracer m_SMTracer = null;
        /// <summary>
        /// Status words read from the RAS #20 file in Diagnose. After the trace, bits 0x04 and 0x08
        /// of word 0 decide heavy and light failure.
        /// </summary>
        private ushort[] m_SMDataArray = null;

        /// <summary>
        /// Created in timHide_Tick and loaded in Diagnose from files picked by CPU type.
        /// </summary>
        private MessageDB m_MsgDB = null;
        /// <summary>
        /// Also feeds the check-item list when a failure is selected.
        /// </summary>
        private ChkItemsDB m_ChkDB = null;
        /// <summary>
        /// Its HexNotation follows the loader display mode from the INI file.
        /// </summary>
        private ModuleDB m_ModuleDB = null;

        /* DCI settings        */
        private string m_strConnectConfig;
        /// <summary>
        /// Defaults to 492 and is overridden by [Communication] Datasize.
        /// </summary>
        private int m_iDataSize;                 // datasize
        private int m_iTimeout;                  // timeout
        /// <summary>
        /// High byte feeds the focused CPU number; see m_iCpuNoOnFocus.
        /// </summary>
        private int m_iSxAndMod;                 // Sx# and station
        private int m_iConnType;                 // network type
        /// <summary>
        /// Read as hex from [Network] Extension.
        /// </summary>
        private uint m_uiExtension = 0x0000;     // extension datasize

        /// <summary>
        /// True from the Tick until Analyze gets past the connect step. While it is true, a failed
        /// connect makes Analyze return false, and the caller then exits.
        /// </summary>
        private bool m_bInitialConnect = false;
        /// <summary>
        /// Built in timHide_Tick with the settings gathered here; Connect initializes it and
        /// connects.
        /// </summary>
        private DCI m_Dci = null;

        /// <summary>
        /// Every RAS block and configuration image passes through this as a file, which Connect
        /// writes and the analysis steps read back.
        /// </summary>
        private RasFiles m_RasFiles = null;

        /// <summary>
        /// The focused CPU number is this minus the high byte of m_iSxAndMod.
        /// </summary>
        private const int c_iCpu0SxNo = 254;
        /// <summary>
        /// With the default ID 0xfe00, this is 254 - 254 = 0.
        /// </summary>
        private int m_iCpuNoOnFocus = 0;
        /// <summary>
        /// A value of 0 marks the CPU type as not yet known. Connect and AnalyzeCommon set it from
        /// word 0 of RAS #01.
        /// </summary>
        private ModuleType m_mtCpuOnFocus;

        /// <summary>
        /// Rebuilt by each AnalyzeCommon and replaced in Diagnose by the copy each analyzer hands
        /// back. The failure-selection handler reads it to build trees.
        /// </summary>
        private ConfigUtil m_ConfigUtil = null;
        private Config m_Config = null;
        /// <summary>
        /// Set when the defined configuration could not be read, or when its file is missing or all
        /// zero.
        /// </summary>
        private bool m_bNoConfigDef = false;
        /// <summary>
        /// Set only when ReadConfigDef fails with code 1052. Nothing in this class resets it.
        /// </summary>
        private bool m_bPasswordErr = false;
        /// <summary>
        /// Set by a bus error, a failed actual-config read, or a missing or all-zero actual-config
        /// file.
        /// </summary>
        private bool m_bNoConfigActual = false;
        /// <summary>
        /// Taken from bit 0x08 of word 2 of RAS #20. When set, the actual configuration is not
        /// read.
        /// </summary>
        private bool m_bSxBusErr = false;

        private bool m_bConnectSuccess = false;
        /// <summary>
        /// True only when [MISC] Simulation is "1". In that case no connection is made, and
        /// analysis runs from the Simulate button on the existing files.
        /// </summary>
        private bool m_bSimulation = false;

        /* HD Formatting       */
        private IHFFormatter m_IHFFmt = null;
        /// <summary>
        /// One timestamp per history slot, four in all, indexed by m_iHistory. Analyze_HF compares
        /// against it to skip reformatting unchanged data.
        /// </summary>
        private DateTime[] m_dtHF;

        /* Parameters to be controlled with INI file            */
        private int m_iHistory = 0;
        /// <summary>
        /// SxDiag.ini in the executable's directory, read for the MISC section only.
        /// </summary>
        private IniFile m_iniFile = null;
        /// <summary>
        /// "081" selects ja-JP resources; any other value selects en-US.
        /// </summary>
        private string m_strCountry;
        private HFFormatterFactory.LoaderDisplayMode m_enLoaderMode =
            HFFormatterFactory.LoaderDisplayMode.Decimal;

        /// <summary>
        /// Disabled once the form is shown and enabled again when it closes.
        /// </summary>
        private ParentWin m_ParentWin;
        /// <summary>
        /// Hidden once the form is shown; its process is terminated on close.
        /// </summary>
        private ParentWin m_SplashWin;

        private const string c_strCpuDictionary = "CPU.dic";

        private const string c_strSxIniFile = "SxComm.ini";
        private const string c_strRasData = "RasData";

        /* Constants to retrieve resource strings */
        private string r_strErrNoSuchFile;
        private string r_strErrCommInit;
        private string r_strErrCommConfig;
        private string r_strErrCommFailed;
        private string r_strErrDicNoData;

        private string r_strErrRas21Inconsistency;

        private string r_strErrNotSupportedCPU;

        private string r_strTnRoot;
        private string r_strTnOptionBus;

        private string r_strStatConnDone;
        private string r_strStatAnalysisDone;

        private string r_strMsgNoFailure;
        private string r_strMsgHeavyFailure;
        private string r_strMsgLightFailure;

        /// <summary>
        /// Four localized texts. Entries 0 and 1 are alternatives chosen by CPU type in
        /// AnalyzeCommon; entries 2 and 3 pass through unchanged.
        /// </summary>
        private string[] r_strNodeTexts;

        private const int c_iModConfWords = 3;

        private const int c_iHF_SPB = 41013;
        private const int c_iHF_SPH200 = 41215;
        private const int c_iHF_Default = 41471;

        /// <summary>
        /// The start time is taken before InitializeComponent so Shown can measure how long startup
        /// took. LoadIniSettings runs after InitializeComponent because it sets the visibility of
        /// btnSimulate and lblPLoad.
        /// </summary>
        public SxDiag(string[] args)
        {
            m_dtStart = DateTime.Now;

            InitializeComponent();
            LoadIniSettings(args);
        }

        private DateTime m_dtStart;

        /// <summary>
        /// First sets hard-wired defaults. It then overrides them from one INI file: a path given
        /// on the command line, else the file named by [MISC] DefaultParamFile.
        /// </summary>
        private void LoadIniSettings(string[] args)
        {
            {
                // INI file where program and connection settings are taken
                bool bSuppressDefault = false;
                // If several arguments match, the last one wins.
                string strIniArg = null;

                // Both objects exist even with no arguments, so Shown and FormClosed can always
                // call them.
                m_ParentWin = new ParentWin();
                m_SplashWin = new ParentWin();

                foreach (string strArg in args)
                {
                    // The lower-case copy is used only for matching; the original strArg keeps the
                    // path's case.
                    string cmdLineArg = strArg.ToLower();

                    // An argument ending in ".ini" or holding a backslash is taken as an INI path
                    // and stops the default parameter file from being used.
                    if (cmdLineArg.EndsWith(".ini")
                        || cmdLineArg.IndexOf('\\') != -1)
                    {
                        // something resembling INI file name
                        bSuppressDefault = true;
                        strIniArg = strArg;

                        continue;
                    }

                    // "spid" followed by the splash process ID in hex; for example, "spid1a2c"
                    // gives 0x1A2C = 6700.
                    if (cmdLineArg.StartsWith("spid"))
                    {
                        m_SplashWin.ProcessID =
                            Int32.Parse(cmdLineArg.Substring(4),
                                System.Globalization.NumberStyles.AllowHexSpecifier);
                        m_SplashWin.GetHWndFromPID();
                        continue;
                    }

                    // check the value of the argument to determine whether it's parent window
                    // handle
                    try
                    {
                        // Any other argument is parsed as a hex window handle. A non-hex argument
                        // gives -1, and a later argument overrides an earlier one.
                        m_ParentWin.HWnd = Int32.Parse(cmdLineArg, System.Globalization.NumberStyles.AllowHexSpecifier);
                    }
                    catch
                    {
                        m_ParentWin.HWnd = -1;
                    }

                }

                // settings hard-wired
                m_strConnectConfig = "V24COM COM 1 0 38400 8 1 2";  // RS settings
                // Milliseconds; overridden by the last word of [Communication] Parameter.
                m_iTimeout = 3000;                                  // Transmission timeout      
                m_iDataSize = 492;                                  // Transmission datasize          
                m_iConnType = 0x0000007B;                           // network type           
                m_iSxAndMod = 0xfe00;                               //network and module ID  
                // CPU number on focus (default)
                m_iCpuNoOnFocus = c_iCpu0SxNo - (m_iSxAndMod >> 8);    //numerical representation of module ID
                m_uiExtension = 0x00000000;
                // "081" here leads InitStrings to the ja-JP resources unless the INI changes it.
                m_strCountry = "081";
                m_enLoaderMode = HFFormatterFactory.LoaderDisplayMode.Decimal;

                string strContents = null;
                // Both SxDiag.ini and the DefaultParamFile name are resolved against this
                // directory.
                string strExePath = Path.GetDirectoryName(Application.ExecutablePath);

                m_iniFile = new IniFile(Path.Combine(strExePath, "SxDiag.ini"));
                // If the key is absent, the designer's defaults stay: Simulate hidden and the
                // loading label shown.
                if (m_iniFile.Read("MISC", "Simulation", out strContents))
                {
                    m_bSimulation = strContents == "1";
                    btnSimulate.Visible = m_bSimulation;
                    lblPLoad.Visible = !m_bSimulation;
                }

                // default settings
                IniFile iniDefSetting = null;
                // The default parameter file is opened even when a command-line INI later replaces
                // it.
                if (m_iniFile.Read("MISC", "DefaultParamFile", out strContents))
                {
                    iniDefSetting = new IniFile(Path.Combine(strExePath, strContents));
                }

                IniFile iniSxIniFile = null;
                // Priority: a command-line INI, then the default parameter file, then the
                // hard-wired values alone.
                if (bSuppressDefault)
                {
                    // The INI path is the argument that matched, as given.
                    iniSxIniFile = new IniFile(strIniArg);
                }
                else
                {
                    if (iniDefSetting != null) iniSxIniFile = iniDefSetting;
                }

                if (iniSxIniFile != null)
                {
                    if (iniSxIniFile.Read("Communication", "Parameter", out strContents))
                    {
                        strContents = strContents.Trim();
                        // The Parameter value is space-separated, and its last word is the
                        // timeout. "V24COM COM 1 0 38400 8 1 2 3000" gives the connect string
                        // "V24COM COM 1 0 38400 8 1 2" and a timeout of 3000.
                        string[] strWords = strContents.Split(' ');
                        // A one-word value gives an empty connect string and uses that word as the
                        // timeout.
                        m_strConnectConfig = string.Join(" ", strWords, 0, strWords.Length - 1);
                        string strTimeout = strWords[strWords.Length - 1];
                        // A non-numeric timeout throws FormatException, which this method does not
                        // catch.
                        m_iTimeout = int.Parse(strTimeout);
                    }

                    if (iniSxIniFile.Read("Communication", "Datasize", out strContents))
                    {
                        m_iDataSize = int.Parse(strContents);
                    }

                    if (iniSxIniFile.Read("Network", "Kind", out strContents))
                    {
                        // Hex, so "7B" gives 123.
                        m_iConnType = int.Parse(strContents, NumberStyles.AllowHexSpecifier);
                    }

                    if (iniSxIniFile.Read("Network", "ID", out strContents))
                    {
                        // Hex. "fd00" gives 0xfd00, and the next line turns it into focused CPU
                        // 254 - 253 = 1.
                        m_iSxAndMod = int.Parse(strContents, NumberStyles.AllowHexSpecifier);
                        m_iCpuNoOnFocus = c_iCpu0SxNo - (m_iSxAndMod >> 8);
                    }

                    if (iniSxIniFile.Read("Network", "Extension", out strContents))
                    {
                        m_uiExtension = UInt32.Parse(strContents, NumberStyles.AllowHexSpecifier);
                    }

                    if (iniSxIniFile.Read("General", "Country", out strContents))
                    {
                        // Only "081" changes the locale; see InitStrings.
                        m_strCountry = strContents;
                    }

                    if (iniSxIniFile.Read("General", "DisplayType", out strContents))
                    {
                        // Any value other than "1" switches to hexadecimal; an absent key keeps
                        // decimal.
                        if (strContents != "1")
                        {
                            m_enLoaderMode = HFFormatterFactory.LoaderDisplayMode.Hexaedecimal;
                        }
                    }

                }
            }
        }

        private void SaveIniSettings()
        { }

        /// <summary>
        /// Loads all UI captions and message templates for the locale picked by m_strCountry. It
        /// must run before any r_str field is used.
        /// </summary>
        private void InitStrings()
        {
            string strLocale = (m_strCountry == "081") ? "ja-JP" : "en-US";
            ResourceManager rm = new ResourceManager("SxDiag.ResStrings", Assembly.GetExecutingAssembly());
            // The two true arguments create the set if needed and fall back to parent cultures.
            ResourceSet rs = rm.GetResourceSet(new CultureInfo(strLocale), true, true);

            this.Text = rs.GetString("CAPTION");

            lblFailure.Text = rs.GetString("LBL_FAILURE");
            lblCheckItems.Text = rs.GetString("LBL_CHKITEMS");
            lblConfigActual.Text = rs.GetString("LBL_CONFIG_ACTUAL");
            lblConfigDef.Text = rs.GetString("LBL_CONFIG_DEF");

            lblPLoad.Text = rs.GetString("LBL_PLOAD");

            dktpTree1.Text = rs.GetString("TAB_CONFIGTREE");
            // Both tree tabs carry the same caption.
            dktpTree2.Text = rs.GetString("TAB_CONFIGTREE");
            dktpHtml.Text = rs.GetString("TAB_HF");

            btnClose.Text = rs.GetString("BTN_CLOSE");

            r_strErrNoSuchFile = rs.GetString("ERR_NO_SUCH_FILE");
            r_strErrCommInit = rs.GetString("ERR_COMM_INIT");
            r_strErrCommConfig = rs.GetString("ERR_COMM_CONFIG");
            r_strErrCommFailed = rs.GetString("ERR_COMM_PLC");
            r_strErrDicNoData = rs.GetString("ERR_DIC_NO_DATA");
            r_strErrRas21Inconsistency = rs.GetString("ERR_RAS21_INCONSISTENCY");
            r_strErrNotSupportedCPU = rs.GetString("ERR_NOT_SUPPORTED_CPU");

            r_strTnRoot = rs.GetString("STR_TN_ROOT");
            r_strTnOptionBus = rs.GetString("STR_TN_OPTION_BUS");

            r_strStatConnDone = rs.GetString("STAT_CONNECT_DONE");
            r_strStatAnalysisDone = rs.GetString("STAT_ANALYSIS_DONE");

            r_strMsgNoFailure = rs.GetString("MSG_NO_FAILURE");
            r_strMsgHeavyFailure = rs.GetString("MSG_HEAVY_FAILURE");
            r_strMsgLightFailure = rs.GetString("MSG_LIGHT_FAILURE");

            r_strNodeTexts = new string[4];
            r_strNodeTexts[0] = rs.GetString("NODE_TEXT_DIRECT_PORT_NO_S");
            r_strNodeTexts[1] = rs.GetString("NODE_TEXT_DIRECT_PORT_NO_U");
            r_strNodeTexts[2] = rs.GetString("NODE_TEXT_REMOTE_PORT_NO");
            r_strNodeTexts[3] = rs.GetString("NODE_TEXT_MODULE_TYPE");
        }

        private void SxDiag_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Picks the delay before the first analysis from the startup time, hides the result area,
        /// loads strings, and switches the parent and splash windows.
        /// </summary>
        private void SxDiag_Shown(object sender, EventArgs e)
        {
            // A startup of more than 3 seconds in all waits 2 s before the first connect.
            if (DateTime.Now.Subtract(m_dtStart).TotalSeconds > 3)
            {
                // More than 3 seconds since construction gives a 2000 ms delay; otherwise the
                // delay is 50 ms.
                timHide.Interval = 2000;
            }
            else
            {
                timHide.Interval = 50;
            }
            timHide.Enabled = true;

            // Tabs stay removed until a failure is selected, and lstFailure_SelectedIndexChanged
            // adds them back.
            dktabBottom.TabPages.Clear();
            dktabBottom.Visible = false;

            // Blanks the "Not Available" labels until the selection handler decides what they say.
            lblSysDefNA.Text = lblActualNA.Text = lblConfigNA.Text = "";

            lstFailure.Focus();

            InitStrings();

            // At this point, parent is expected to be listening its child (this) forever.
            // To provide modal behavior, parent should be suspended for the execution of child.
            m_ParentWin.Disable();
            m_SplashWin.Hide();
        }

        /// <summary>
        /// Undoes the window changes made in Shown.
        /// </summary>
        private void SxDiag_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveIniSettings();
            // Releases the browser control explicitly as part of closing.
            webHFF.Dispose();

            m_ParentWin.Enable();
            m_SplashWin.TerminateProcess();
        }

        private void timHide_Tick(object sender, EventArgs e)
        {
            // Disabled first so the timer fires only once, even if the work below takes long.
            timHide.Enabled = false;

            m_RasFiles = new RasFiles(Application.ExecutablePath, m_strCountry);
            m_MsgDB = new MessageDB();
            m_ChkDB = new ChkItemsDB();
            m_ModuleDB = new ModuleDB();
            m_ModuleDB.HexNotation = (m_enLoaderMode == HFFormatterFactory.LoaderDisplayMode.Hexaedecimal);

            // Config shares the RasFiles and ModuleDB built just above.
            m_Config = new Config(m_RasFiles, m_ModuleDB);

            m_bInitialConnect = true;

            m_Dci = new DCI(m_strConnectConfig, m_iDataSize, m_iTimeout,
                m_iConnType, m_iSxAndMod, m_uiExtension);

            // Four slots for history timestamps, so m_iHistory must stay in the range 0 to 3.
            m_dtHF = new DateTime[4];
            m_iHistory = 0;

            // Type 0 means unknown, so AnalyzeCommon reads the type again from the RAS #01 file.
            m_mtCpuOnFocus = new ModuleType(0);    //valid CPU types are non zero

            // In simulation the result area is shown at once, and nothing is analyzed until
            // Simulate is clicked.
            if (m_bSimulation)
            {
                lblPLoad.Visible = false;
                dktabBottom.Visible = true;
            }
            else
            {
                // First analysis. 
                if (!Analyze(true))
                {
                    // A failed first analysis ends the program; the message boxes have already
                    // explained why.
                    Application.Exit();
                }
            }
        }

        /* Failure and Check Items */

        /* Controls              */
        private void lstFailure_Enter(object sender, EventArgs e)
        {
            // The header strip above each list takes caption colors while that list has focus; the
            // matching Leave handler restores them.
            pnlFailure.ForeColor = SystemColors.HighlightText;
            pnlFailure.BackColor = SystemColors.ActiveCaption;
        }

        private void lstFailure_Leave(object sender, EventArgs e)
        {
            pnlFailure.ForeColor = SystemColors.WindowText;
            pnlFailure.BackColor = SystemColors.Control;
        }

        private void lstCheckItems_Enter(object sender, EventArgs e)
        {
            pnlCheck.ForeColor = SystemColors.HighlightText;
            pnlCheck.BackColor = SystemColors.ActiveCaption;
        }

        private void lstCheckItems_Leave(object sender, EventArgs e)
        {
            pnlCheck.ForeColor = SystemColors.WindowText;
            pnlCheck.BackColor = SystemColors.Control;
        }

        private void dktabBottom_Enter(object sender, EventArgs e)
        {
            // Same highlighting for the tab area header.
            pnlTab.ForeColor = SystemColors.HighlightText;
            pnlTab.BackColor = SystemColors.ActiveCaption;
        }

        private void dktabBottom_Leave(object sender, EventArgs e)
        {
            pnlTab.ForeColor = SystemColors.WindowText;
            pnlTab.BackColor = SystemColors.Control;
        }

        private void dktabBottom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedTab is null while the tab control has no pages.
            if (dktabBottom.SelectedTab != null)
            {
                // Mirrors the tab caption in the header label above the tabs.
                lblTab.Text = dktabBottom.SelectedTab.Text;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Reruns analysis on the files already on disk, because Analyze skips Connect in
        /// simulation. It resets the CPU type and the config flags first; the password and
        /// bus-error flags keep their values.
        /// </summary>
        private void btnSimulate_Click(object sender, EventArgs e)
        {
            m_mtCpuOnFocus = new ModuleType(0);
            m_bNoConfigActual = m_bNoConfigDef = false;

            // Simulate. 
            if (!Analyze(true))
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Fires when Diagnose selects index 0 and on every later user selection. It rebuilds the
        /// check items and the tab pages for the chosen failure.
        /// </summary>
        private void lstFailure_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Failure list items are always FailureMessage, because Diagnose adds only that type.
            // Nothing is selected while Diagnose clears the list.
            FailureMessage fm = (FailureMessage)lstFailure.SelectedItem;
            if (fm == null)
            {
                return;
            }

            // Only the message ID chooses the check items.
            List<ChkItem> lcitems = null;

            // Refresh check items list
            lstCheckItems.DataSource = null;
            // When no items exist for this ID, the list stays empty after the reset above.
            if (m_ChkDB.GetCheckItems(fm.ID, out lcitems))
            {
                lstCheckItems.DisplayMember = "Message";
                lstCheckItems.DataSource = lcitems;
                lstCheckItems.SelectedIndex = -1;          // to avoid selecting first item at first
            }


            // Refresh tabs (dynamic)
            dktabBottom.TabPages.Clear();

            // Root and option-bus captions passed to every tree built below.
            string[] astrNodeTexts = new string[2];
            astrNodeTexts[0] = r_strTnRoot;
            astrNodeTexts[1] = r_strTnOptionBus;

            // to clear out
            lblConfigNA.Text = lblSysDefNA.Text = lblActualNA.Text = "";
            // All "Not Available" labels start hidden; only the branch that finds data missing
            // shows one.
            lblConfigNA.Visible = lblSysDefNA.Visible = lblActualNA.Visible = false;

            // Failure ID 353 gets the side-by-side defined and actual trees; every other ID gets
            // the single tree.
            if (fm.ID == 353)
            {
                // config error: show defined and actual configuration side by side
                dktabBottom.TabPages.Add(dktpHtml);
                dktabBottom.TabPages.Add(dktpTree2);

                ConfigTree ct = null;
                // Missing defined config shows the password text when ReadConfigDef failed with
                // code 1052, and the generic text otherwise.
                if (m_ConfigUtil.NoDefinedConfig)
                {
                    lblSysDefNA.Text = GetResourceString(m_bPasswordErr ? "ERR_NA_PWD" : "ERR_NA");
                    lblSysDefNA.Visible = true;
                }
                else
                {
                    // Entry 1 is the defined configuration and entry 0 the actual one, matching
                    // config files 1 and 0 read in AnalyzeCommon.
                    ct = new ConfigTree(m_ConfigUtil.ModuleInfList[1]);
                    // The selected failure index is passed along with the tree view and node
                    // texts.
                    ct.MakeTree(tvConfigDef, astrNodeTexts, lstFailure.SelectedIndex);
                }
                if (m_ConfigUtil.NoActualConfig)
                {
                    lblActualNA.Text = GetResourceString(m_bSxBusErr ? "ERR_NA_SXBE" : "ERR_NA");
                    lblActualNA.Visible = true;
                }
                else
                {
                    ct = new ConfigTree(m_ConfigUtil.ModuleInfList[0]);
                    ct.MakeTree(tvConfigActual, astrNodeTexts, lstFailure.SelectedIndex);
                }
            }
            else
            {
                // The HFF page is offered only for heavy failures; the single tree page is always
                // added.
                if (fm.HeavyFailure)
                {
                    dktabBottom.TabPages.Add(dktpHtml);
                }
                dktabBottom.TabPages.Add(dktpTree1);

                // Label text priority: a password error first, then a missing defined config with
                // a bus error, otherwise the generic text.
                if (m_ConfigUtil.NoConfigAvailable)
                {
                    lblConfigNA.Visible = true;
                    if (m_bPasswordErr)
                    {
                        lblConfigNA.Text = GetResourceString("ERR_NA_PWD");
                    }
                    else if (m_ConfigUtil.NoDefinedConfig && m_bSxBusErr)
                    {
                        lblConfigNA.Text = GetResourceString("ERR_NA_SXBE");
                    }
                    else
                    {
                        lblConfigNA.Text = GetResourceString("ERR_NA");
                    }
                }
                else
                {
                    // Refresh Config Tree #1 
                    ConfigTree ct = new ConfigTree(m_ConfigUtil.ValidModuleInfList);
                    ct.MakeTree(tvConfig, astrNodeTexts, lstFailure.SelectedIndex);
                }
            }

            lstFailure.Focus();

            // Each branch above adds at least one page, so a tab is selected here.
            lblTab.Text = dktabBottom.SelectedTab.Text;
        }

        /// <summary>
        /// Same locale rule as InitStrings, but it loads the resource set again on each call.
        /// </summary>
        private string GetResourceString(string strID)
        {
            string strLocale = (m_strCountry == "081") ? "ja-JP" : "en-US";
            ResourceManager rm = new ResourceManager("SxDiag.ResStrings", Assembly.GetExecutingAssembly());
            ResourceSet rs = rm.GetResourceSet(new CultureInfo(strLocale), true, true);

            return rs.GetString(strID);
        }

        /// <summary>
        /// Turns a "??ID,p1,p2" string into a localized message. The first word minus its first two
        /// characters names the resource, and the remaining words fill {0}, {1}, and so on.
        /// "??ERR_NO_MESSAGE_DEF,0x1A2B" yields ERR_NO_MESSAGE_DEF with {0} = "0x1A2B". Empty
        /// entries are dropped, so "??X,,a" has the single parameter "a".
        /// </summary>
        private string FormatMSG(string strMSG)
        {
            char[] delimiter = { ',' };
            string[] strWords = strMSG.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
            string strFormat = GetResourceString(strWords[0].Substring(2));
            string strMessage = null;

            if (strWords.Length > 1)
            {
                string[] strParams = new string[strWords.Length - 1];
                Array.ConstrainedCopy(strWords, 1, strParams, 0, strParams.Length);
                strMessage = String.Format(strFormat, strParams);
            }
            else
            {
                // With no parameters, the template is returned unformatted.
                strMessage = strFormat;
            }

            return strMessage;
        }

        /// <summary>
        /// Reads the RAS blocks in order (#01, #20, #2C, #2D, #21, #28) and then the defined and
        /// actual configuration. Each is saved through RasFiles, so the later steps work only from
        /// files. Any failed read or write shows a message box and returns false with the rest
        /// skipped. Configuration read errors are the exception: they write zero placeholders
        /// instead.
        /// </summary>
        private bool Connect()    //conect to the plc and read RAS#01, RAS#20, RAS#21, configuration files
        {
            m_bConnectSuccess = false;
            toolStripStatusLabel1.Text = "";

            string strMSG = null;
            int iError = 0;
            ushort[] usDataArray;

            //Initialize DCI
            if (!m_Dci.Initialize(out iError))
            {
                strMSG = String.Format(this.r_strErrCommInit, iError.ToString());
                MessageBox.Show(this, strMSG, this.Text);
                return false;
            }

            // Connect runs only when Initialize reported code 0; a true return with a nonzero code
            // goes straight to the reads.
            if (iError == 0)
            {
                //if initialize succeeded then connect to the plc
                if (!m_Dci.Connect(out iError))
                {
                    strMSG = String.Format(this.r_strErrCommConfig, iError.ToString());
                    MessageBox.Show(this, strMSG, this.Text);
                    return false;
                }
            }

            // RAS #01
            usDataArray = null;
            // Blocks #01, #20, #2C and #2D use slot 0; #21 and #28 use the history index.
            if (!m_Dci.ReadRAS(0x01, 0, out usDataArray, out iError))
            {
                strMSG = String.Format(this.r_strErrCommFailed, (iError.ToString() + "(RAS01)"));
                MessageBox.Show(this, strMSG, this.Text);
                return false;
            }
            if (!m_RasFiles.WriteRASFile(0x01, 0, usDataArray, ref strMSG))
            {
                MessageBox.Show(this, strMSG, this.Text);
                return false;
            }

            // valid medium focus 
            m_mtCpuOnFocus = new ModuleType(usDataArray[0]);     //cpu type information stored in RAS#01
            // Later DCI calls depend on the CPU type learned from RAS #01, so that block must be
            // read first.
            m_Dci.CpuType = m_mtCpuOnFocus.CPUType;              //sets cpu type to local variables

            // RAS #20
            if (!m_Dci.ReadRAS(0x20, 0, out usDataArray, out iError))
            {
                strMSG = String.Format(this.r_strErrCommFailed, (iError.ToString() + "(RAS20)"));
                MessageBox.Show(this, strMSG, this.Text);
                return false;
            }
            if (!m_RasFiles.WriteRASFile(0x20, 0, usDataArray, ref strMSG))
            {
                MessageBox.Show(this, strMSG, this.Text);
                return false;
            }

            // For example, word 2 = 0x000C gives 0x0C & 0x08 = 0x08, so a bus error is set and no
            // actual config is read below.
            m_bSxBusErr = (usDataArray[2] & 0x08) != 0;
            m_bNoConfigActual = m_bSxBusErr;

            // RAS #2C
            if (!m_Dci.ReadRAS(0x2C, 0, out usDataArray, out iError))
            {
                strMSG = String.Format(this.r_strErrCommFailed, (iError.ToString() + "(RAS2C)"));
                MessageBox.Show(this, strMSG, this.Text);
                return false;
            }

            if (!m_RasFiles.WriteRASFile(0x2C, 0, usDataArray, ref strMSG))
            {
                MessageBox.Show(this, strMSG, this.Text);
                return false;
            }

            // RAS #2D
            if (!m_Dci.ReadRAS(0x2D, 0, out usDataArray, out iError))
            {
                strMSG = String.Format(this.r_strErrCommFailed, (iError.ToString() + "(RAS2D)"));
                MessageBox.Show(this, strMSG, this.Text);
                return false;
            }

            if (!m_RasFiles.WriteRASFile(0x2D, 0, usDataArray, ref strMSG))
            {
                MessageBox.Show(this, strMSG, this.Text);
                return false;
            }            

            // RAS #21
            if (!m_Dci.ReadRAS(0x21, m_iHistory, out usDataArray, out iError))
            {
                strMSG = String.Format(this.r_strErrCommFailed, (iError.ToString() + "(RAS21)"));
                MessageBox.Show(this, strMSG, this.Text);
                return false;
            }

            if (!m_RasFiles.WriteRASFile(0x21, m_iHistory, usDataArray, ref strMSG))
            {
                MessageBox.Show(this, strMSG, this.Text);
                return false;
            }

            // RAS #28
            if (!m_Dci.ReadRAS(0x28, m_iHistory, out usDataArray, out iError))
            {
                strMSG = String.Format(this.r_strErrCommFailed, (iError.ToString() + "(RAS28)"));
                MessageBox.Show(this, strMSG, this.Text);
                return false;
            }

            if (!m_RasFiles.WriteRASFile(0x28, m_iHistory,
                                    usDataArray, ref strMSG))
            {
                MessageBox.Show(this, strMSG, this.Text);
                return false;
            }

            /***********************************************/

            ushort[] usConfDefDataArray = null;
            // On failure, 16 zero words are written instead. AnalyzeCommon treats exactly 16
            // all-zero words as "no config", so the placeholder marks the config as missing.
            if (!m_Dci.ReadConfigDef(0x0001, out usConfDefDataArray, out iError))
            {
                // Code 1052 also sets the password flag, which changes the messages shown and is
                // passed to ReadConfig below.
                if (iError == 1052)
                {
                    m_bPasswordErr = true;
                    m_bNoConfigDef = true;
                    usConfDefDataArray = new ushort[16];
                }
                else
                {
                    m_bNoConfigDef = true;
                    usConfDefDataArray = new ushort[16];
                }
            }

            if (!m_RasFiles.WriteCONFIGFile(0x0001, usConfDefDataArray, ref strMSG))
            {
                MessageBox.Show(this, strMSG, this.Text);
                return false;
            }

            // With a bus error, no actual-config file is written on this pass, and
            // m_bNoConfigActual is already true from the RAS #20 check.
            if (!m_bSxBusErr)
            {
                // Config Actual
                if (!m_Dci.ReadConfig(m_bPasswordErr, out usConfDefDataArray, out iError))
                {
                    m_bNoConfigActual = true;
                    usConfDefDataArray = new ushort[16];
                }

                if (!m_RasFiles.WriteCONFIGFile(0x0000, usConfDefDataArray, ref strMSG))
                {
                    MessageBox.Show(this, strMSG, this.Text);
                    return false;
                }
            }

            // Reached only when every block was read and saved.
            toolStripStatusLabel1.Text = this.r_strStatConnDone;

            return true;
        }

        /* Analisis over Ras Data (dynamic analisys and/or whole */
        private bool Analyze(bool bRedraw)
        {
            // Only live mode reaches the device; simulation goes straight to the file-based steps.
            if (!m_bSimulation)
            {
                // Connect to the CPU
                m_RasFiles.RestoreRasDataDir();
                m_bConnectSuccess = Connect();

                // After the first pass, a failed connect does not stop analysis, which continues
                // on whatever files exist.
                if (!m_bConnectSuccess
                    && m_bInitialConnect)
                {
                    return false;
                }

                lblPLoad.Visible = false;
                dktabBottom.Visible = true;
            }

            // From here on, connect failures no longer end analysis.
            m_bInitialConnect = false;
            // Must run before Diagnose, which relies on the CPU type, ConfigUtil and formatter set
            // up there.
            if (!AnalyzeCommon())
            {
                return false;
            }

            bool bHeavyFailure = false;

            if (!Diagnose(ref bHeavyFailure))
            {
                return false;
            }

            // bHeavyFailure comes back true from status bit 0x04 or from any listed message marked
            // heavy.
            if (bHeavyFailure)
            {
                if (!Analyze_HF(bRedraw))
                {
                    return true;    // HFF formatting error does not stop analysis. 
                }
            }

            return true;
        }

        /// <summary>
        /// Reads the saved files to fix the CPU type and config availability. It then builds
        /// ConfigUtil, sets the static node texts, and loads the heavy-failure formatter's database
        /// and style.
        /// </summary>
        private bool AnalyzeCommon()
        {
            toolStripStatusLabel1.Text = "";
            // The file-missing template; the calls below pass it on for use in their own messages.
            string strWarn = this.r_strErrNoSuchFile;
            string strMSG = null;
            string[] strParams = null;
            ushort[] usWholeData = null, usConfData = null;

            //valid medium focus 
            if (m_RasFiles.ReadRASFile(0x01, 0, out usWholeData, ref strWarn))
            {
                // If RAS #01 cannot be read, the previous CPU type stays.
                m_mtCpuOnFocus = new ModuleType(usWholeData[0]);    //cpu type information stored in RAS#01
            }

            // checks configuration 
            m_RasFiles.ReadCONFIGFile(0, out usConfData, ref strMSG);
            // A missing actual-config file counts as no config.
            if (usConfData == null)
            {
                m_bNoConfigActual = true;
            }
            else
            {
                // Exactly 16 words that are all zero, the placeholder Connect writes, count as no
                // config; one nonzero word clears the flag. Any other length leaves the flag as it
                // was.
                if (usConfData.Length == 16)
                {
                    m_bNoConfigActual = true;

                    for (int i = 0; i < usConfData.Length; i++)
                    {
                        if (usConfData[i] != 0)
                        {
                            m_bNoConfigActual = false;
                            break;
                        }
                    }
                }
            }

            // The same test for the defined config, file 1.
            m_RasFiles.ReadCONFIGFile(1, out usConfData, ref strMSG);
            if (usConfData == null)
            {
                m_bNoConfigDef = true;
            }
            else
            {
                if (usConfData.Length == 16)
                {
                    m_bNoConfigDef = true;

                    for (int i = 0; i < usConfData.Length; i++)
                    {
                        if (usConfData[i] != 0)
                        {
                            m_bNoConfigDef = false;
                            break;
                        }
                    }
                }
            }

            //indirection to connectionconfiguration object
            m_ConfigUtil = new ConfigUtil(m_Config, m_iCpuNoOnFocus, m_mtCpuOnFocus,
                m_bNoConfigDef, m_bNoConfigActual);

            // On failure, CPU type 0 ends the analysis. Otherwise up to two warnings are shown,
            // and "??"-prefixed ones are localized through FormatMSG.
            if (!m_ConfigUtil.Initialize(strWarn, out strParams))
            {
                if (m_ConfigUtil.CpuModuleType.Value == 0)
                {
                    //previous indirection didn't load RAS#01. no investigation to this CPU is possible.

                    MessageBox.Show(this, this.r_strErrNotSupportedCPU, this.Text);
                    return false;
                }
                else if (strParams[0] != null)
                {
                    strMSG = strParams[0].StartsWith("??") ? FormatMSG(strParams[0]) : strParams[0];
                    MessageBox.Show(this, strMSG, this.Text);
                }
                if (strParams[1] != null)
                {
                    strMSG = strParams[1].StartsWith("??") ? FormatMSG(strParams[1]) : strParams[1];
                    MessageBox.Show(this, strMSG, this.Text);
                }
            }

            // If RAS #01 gave no known type, the type ConfigUtil derived is used. If that is also
            // unknown, the CPU is reported as unsupported.
            if (m_mtCpuOnFocus.CPUType == ModuleType.CpuType.SX_UNKNOWN)
            {
                m_mtCpuOnFocus = m_ConfigUtil.CpuModuleType;

                //checks for CPU after CI
                if (m_mtCpuOnFocus.CPUType == ModuleType.CpuType.SX_UNKNOWN)
                {
                    MessageBox.Show(this, this.r_strErrNotSupportedCPU, this.Text);
                    return false;
                }
            }

            // Entry 0 is a standard numeric format string: "X2" for two-digit hex, "D" for
            // decimal, following the loader display mode.
            string[] astrNodeTexts = new string[4];
            if (m_enLoaderMode == HFFormatterFactory.LoaderDisplayMode.Hexaedecimal)
            {
                astrNodeTexts[0] = "X2";
            }
            else
            {
                astrNodeTexts[0] = "D";
            }

            // SPH200 and SPU200 use the second port-number text; all other CPU types use the
            // first.
            if ((m_mtCpuOnFocus.CPUType == ModuleType.CpuType.SX_SPH200)
             || (m_mtCpuOnFocus.CPUType == ModuleType.CpuType.SX_SPU200))
            {
                astrNodeTexts[1] = this.r_strNodeTexts[1];
            }
            else
            {
                astrNodeTexts[1] = this.r_strNodeTexts[0];
            }

            astrNodeTexts[2] = this.r_strNodeTexts[2];
            astrNodeTexts[3] = this.r_strNodeTexts[3];

            // Static, so it applies to every ConfigUtil, including the ones analyzers hand back.
            ConfigUtil.SetStaticText(astrNodeTexts);

            /* HD Format */
            strWarn = this.r_strErrNoSuchFile;
            // One formatter per CPU type. Its database and the shared style must load, or analysis
            // stops.
            m_IHFFmt = HFFormatterFactory.CreateFormatter(m_mtCpuOnFocus.CPUType);
            if (!m_IHFFmt.LoadDB(m_RasFiles.GetHFFDBPath(m_mtCpuOnFocus.CPUType), ref strWarn))
            {
                MessageBox.Show(this, strWarn, this.Text);
                return false;
            }

            if (!HFFormatterFactory.LoadStyle(m_RasFiles.GetHffStylePath(), ref strWarn))
            {
                MessageBox.Show(this, strWarn, this.Text);
                return false;
            }

            // Static text given to the formatter factory for use in its output.
            string[] strHFParams = { GetResourceString("MSG_COULDNOT_DETERMINE") };

            HFFormatterFactory.SetStaticText(strHFParams);

            return true;
        }

        /// <summary>
        /// Loads the message and check-item databases for the CPU type. It then walks the RAS #20
        /// status bits with SMTracer, runs an analyzer for each hit, and fills lstFailure. Finally
        /// it selects the first entry so the details panes populate.
        /// </summary>
        private bool Diagnose(ref bool bHeavyFailure)
        {
            string strWarn = this.r_strErrNoSuchFile;

            // Both Diagnose and the final bit tests read this status data.
            if (!m_RasFiles.ReadRASFile(0x20, m_iHistory,
                out m_SMDataArray, ref strWarn))
            {
                MessageBox.Show(this, strWarn, this.Text);
                return false;
            }

            strWarn = null;
            if (!m_MsgDB.LoadMessageDB(m_RasFiles.GetMDBPath(m_mtCpuOnFocus.CPUType), ref strWarn))
            {
                MessageBox.Show(this, strWarn, this.Text);
                return false;
            }

            strWarn = null;
            if (!m_ChkDB.LoadChkItemsDB(m_RasFiles.GetCDBIPath(m_mtCpuOnFocus.CPUType), ref strWarn))
            {
                MessageBox.Show(this, strWarn, this.Text);
                return false;
            }

            strWarn = null;
            if (!m_ChkDB.LoadItemsDefsDB(m_RasFiles.GetCDBDPath(m_mtCpuOnFocus.CPUType), ref strWarn))
            {
                MessageBox.Show(this, strWarn, this.Text);
                return false;
            }

            // Heavy and light failure pointers sit at word 0, bits 2 and 3 of the status data, the
            // same bits tested as 0x04 and 0x08 after the trace.
            RasAddr hptr = new RasAddr(0, 2);
            RasAddr lptr = new RasAddr(0, 3);
            // The tracer walks the status words starting from the heavy and light failure bit
            // positions.
            m_SMTracer = new SMTracer(m_SMDataArray, hptr, lptr);

            strWarn = null;
            if (!m_SMTracer.LoadDictionary(m_RasFiles.GetDictionaryPath(m_mtCpuOnFocus.CPUType),
                                            ref strWarn))
            {
                MessageBox.Show(this, strWarn, this.Text);
                return false;
            }
            // The tracer uses the same history slot as the files read here.
            m_SMTracer.History = m_iHistory;

            // Cleared before tracing, so only this pass's results are listed.
            lstFailure.Items.Clear();
            lstFailure.DisplayMember = "Message";

            bool bDiscovered = false;
            int iResult = 0;

            // Trace returns a negative encoded address when a set bit has no dictionary entry, 0
            // when done, and a positive value for a hit to analyze. bDiscovered turns true after
            // the first result and is passed back on each call.
            while (true)
            {
                iResult = m_SMTracer.Trace(bDiscovered);
                if (iResult < 0)
                {
                    RasAddr rasaddr = new RasAddr(-iResult);
                    // For example, word offset 3 and bit 5 give "3-05".
                    strWarn = rasaddr.WordOffset.ToString() + "-" + rasaddr.Bit.ToString("00");
                    strWarn = String.Format(r_strErrDicNoData, strWarn);
                    MessageBox.Show(this, strWarn, this.Text);
                    bDiscovered = true;
                }
                else if (iResult == 0)
                {
                    break;
                }
                else
                {
                    // A new analyzer per hit, created from the tracer's current state.
                    IRasAnalyzer ra = RasAnalyzerFactory.CreateAnalyzer(m_SMTracer, m_RasFiles, m_MsgDB);
                    ra.CFU = m_ConfigUtil;
                    List<FailureMessage> lfmsg = null;
                    strWarn = this.r_strErrNoSuchFile;
                    if (ra.Analyze(out lfmsg, ref strWarn))
                    {
                        foreach (FailureMessage fmsg in lfmsg)
                        {
                            lstFailure.Items.Add(fmsg);
                        }
                    }
                    else
                    {
                        if (strWarn != null)
                        {
                            strWarn = strWarn.StartsWith("??") ? FormatMSG(strWarn) : strWarn;

                            MessageBox.Show(this, strWarn, this.Text);
                        }
                    }

                    // reflect the change made in analyzer to ConfigUtil in charge
                    m_ConfigUtil = ra.CFU;
                    // Keeps any changes the analyzer made, such as marks, for later hits and the
                    // trees.
                    bDiscovered = true;
                }
            }

            // Clears check items from any previous run before the new selection fills them.
            lstCheckItems.DataSource = null;
            bHeavyFailure = false;

            // For example, word 0 = 0x000C sets both the heavy mark (0x04) and the light mark
            // (0x08) on the CPU.
            if ((m_SMDataArray[0] & 0x04) != 0)
            {
                m_ConfigUtil.SetHFMarkOnCPU();
                bHeavyFailure = true;
            }

            bool bLightFailure = false;

            if ((m_SMDataArray[0] & 0x08) != 0)
            {
                m_ConfigUtil.SetLFMarkOnCPU();
                bLightFailure = true;
            }

            // With no traced messages, one placeholder with ID 0 states the overall result, with
            // heavy taking priority over light.
            if (lstFailure.Items.Count == 0)
            {
                // to be displayed at least when nothing is found. 
                if (bHeavyFailure)
                {
                    FailureMessage fm = new FailureMessage(r_strMsgHeavyFailure, 0, true);
                    lstFailure.Items.Add(fm);
                }
                else if (bLightFailure)
                {
                    FailureMessage fm = new FailureMessage(r_strMsgLightFailure, 0, false);
                    lstFailure.Items.Add(fm);
                }
                else
                {
                    FailureMessage fm = new FailureMessage(r_strMsgNoFailure, 0, false);
                    lstFailure.Items.Add(fm);
                }
            }
            else
            {
                // With traced messages, heavy is also set if any message is heavy, even when bit
                // 0x04 is clear.
                foreach (FailureMessage fmsg in lstFailure.Items)
                {
                    bHeavyFailure |= fmsg.HeavyFailure;
                }
            }
            // CheckItems will show up on event of FAILURE list box selection automatically

            lstFailure.SelectedIndex = 0;    // to trigger event to make cfg. tree show things up 

            // Set after SelectedIndex = 0 has run the selection handler, so the trees and check
            // items are already built.
            toolStripStatusLabel1.Text = this.r_strStatAnalysisDone;
            return true;
        }

        /// <summary>
        /// Formats the heavy-failure data from RAS #21, stamped with the time held in RAS #28, into
        /// HTML for the browser. It returns false on a read error or a missing message definition.
        /// </summary>
        private bool Analyze_HF(bool bRedraw)
        {
            string strWarn = r_strErrNoSuchFile;
            ushort[] hfusarr = null;
            ushort[] hfconf = null;
            bool bRtn = true;
            HFFormatterFactory.FormatError ret = HFFormatterFactory.FormatError.Success;
            DateTime dtNew;

            if (!m_RasFiles.ReadRASFile(0x21, m_iHistory,
                    out hfusarr, ref strWarn))
            {
                MessageBox.Show(this, strWarn, this.Text);
                return false;
            }

            // RAS #28
            if (!m_RasFiles.ReadRASFile(0x28, 
                m_iHistory, out hfconf, ref strWarn))
            {
                MessageBox.Show(this, strWarn, this.Text);
                return false;
            }

            // This timestamp is both the cache key and the time passed to the formatter.
            dtNew = HFFormatterFactory.GetDateTime(hfconf);

            string strHFMSG = null;

            // Reformats when the slot's stored time differs or a redraw is requested. Analyze
            // always passes true.
            if (m_dtHF[m_iHistory] != dtNew || bRedraw)
            {
                m_dtHF[m_iHistory] = dtNew;
                ret = m_IHFFmt.Format(hfusarr, dtNew, out strHFMSG,
                    m_enLoaderMode);
                // The missing definition is reported with the first data word in hex, for example
                // 0x1A2B. The browser is still updated below with whatever text came back.
                if (ret == HFFormatterFactory.FormatError.NoMessageDefinition)
                {
                    // This uses the "??ID,param" form, formatted through FormatMSG.
                    strWarn = "??ERR_NO_MESSAGE_DEF,0x" + hfusarr[0].ToString("X4");
                    MessageBox.Show(this, FormatMSG(strWarn), this.Text);
                    bRtn = false;
                }

                webHFF.DocumentText = strHFMSG;
            }


            // Only NoMessageDefinition makes this false; other FormatError results still return
            // true.
            return bRtn;
        }


    }
}

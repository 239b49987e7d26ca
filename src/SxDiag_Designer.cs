/*
 * Builds the layout of the diagnostic window. A top pane holds the failure list and the Close and
 * Simulate buttons. A middle pane holds the check-item list. A bottom tab control holds an HTML
 * view and two configuration-tree pages: one single tree, and one pair of defined and actual
 * trees. Dispose releases the components container, which owns the image list and the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using SxRas;
using SxConfig;
using SxDCI;
using SxHFF;
using SxAnalyzer;

namespace SxDiag
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class SxDiag : System.Windows.Forms.Form
	{
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Shared by all three tree views. Keys pair each module kind with variants suffixed _HF,
		/// _LF, _LHF and _NI.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.Label lblFailure;
		private System.Windows.Forms.ListBox lstFailure;
		private System.Windows.Forms.Button btnSimulate;
		private System.Windows.Forms.SplitContainer splitContainerBase;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label lblCheckItems;
		private System.Windows.Forms.ListBox lstCheckItems;
		private System.Windows.Forms.Panel pnlFailure;
		private System.Windows.Forms.Panel pnlCheck;
        /// <summary>
        /// Fires once to start the first analysis; Shown sets its interval.
        /// </summary>
        private System.Windows.Forms.Timer timHide;
        private System.Windows.Forms.Label lblPLoad;
        private System.Windows.Forms.Panel pnlTab;
        private System.Windows.Forms.Label lblTab;
        /// <summary>
        /// Pages are removed and added again each time a failure is selected.
        /// </summary>
        private TabControl dktabBottom;
        private TabPage dktpHtml;
        private TabPage dktpTree1;
        private WebBrowser webHFF;
        private TreeView tvConfig;
        private TabPage dktpTree2;
        private Label lblConfigNA;
        private SplitContainer splitContainer2;
        private TreeView tvConfigDef;
        private Label lblConfigDef;
        private TreeView tvConfigActual;
        private Label lblConfigActual;
        private Label lblSysDefNA;
        private Label lblActualNA;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SxDiag));
            this.btnClose = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblFailure = new System.Windows.Forms.Label();
            this.lstFailure = new System.Windows.Forms.ListBox();
            this.btnSimulate = new System.Windows.Forms.Button();
            this.splitContainerBase = new System.Windows.Forms.SplitContainer();
            this.pnlFailure = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlCheck = new System.Windows.Forms.Panel();
            this.lblCheckItems = new System.Windows.Forms.Label();
            this.lstCheckItems = new System.Windows.Forms.ListBox();
            this.dktabBottom = new System.Windows.Forms.TabControl();
            this.dktpHtml = new System.Windows.Forms.TabPage();
            this.webHFF = new System.Windows.Forms.WebBrowser();
            this.dktpTree1 = new System.Windows.Forms.TabPage();
            this.lblConfigNA = new System.Windows.Forms.Label();
            this.tvConfig = new System.Windows.Forms.TreeView();
            this.dktpTree2 = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lblSysDefNA = new System.Windows.Forms.Label();
            this.tvConfigDef = new System.Windows.Forms.TreeView();
            this.lblConfigDef = new System.Windows.Forms.Label();
            this.lblActualNA = new System.Windows.Forms.Label();
            this.tvConfigActual = new System.Windows.Forms.TreeView();
            this.lblConfigActual = new System.Windows.Forms.Label();
            this.pnlTab = new System.Windows.Forms.Panel();
            this.lblTab = new System.Windows.Forms.Label();
            this.lblPLoad = new System.Windows.Forms.Label();
            this.timHide = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1.SuspendLayout();
            this.splitContainerBase.Panel1.SuspendLayout();
            this.splitContainerBase.Panel2.SuspendLayout();
            this.splitContainerBase.SuspendLayout();
            this.pnlFailure.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlCheck.SuspendLayout();
            this.dktabBottom.SuspendLayout();
            this.dktpHtml.SuspendLayout();
            this.dktpTree1.SuspendLayout();
            this.dktpTree2.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.pnlTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(505, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(112, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 601);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(632, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Teal;
            this.imageList1.Images.SetKeyName(0, "ROOT.bmp");
            this.imageList1.Images.SetKeyName(1, "COM.bmp");
            this.imageList1.Images.SetKeyName(2, "COM_HF.bmp");
            this.imageList1.Images.SetKeyName(3, "COM_LF.bmp");
            this.imageList1.Images.SetKeyName(4, "COM_LHF.bmp");
            this.imageList1.Images.SetKeyName(5, "COM_NI.bmp");
            this.imageList1.Images.SetKeyName(6, "CPU.bmp");
            this.imageList1.Images.SetKeyName(7, "CPU_HF.bmp");
            this.imageList1.Images.SetKeyName(8, "CPU_LF.bmp");
            this.imageList1.Images.SetKeyName(9, "CPU_LHF.bmp");
            this.imageList1.Images.SetKeyName(10, "CPU_NI.bmp");
            this.imageList1.Images.SetKeyName(11, "FUNC.bmp");
            this.imageList1.Images.SetKeyName(12, "FUNC_HF.bmp");
            this.imageList1.Images.SetKeyName(13, "FUNC_LF.bmp");
            this.imageList1.Images.SetKeyName(14, "FUNC_LHF.bmp");
            this.imageList1.Images.SetKeyName(15, "FUNC_NI.bmp");
            this.imageList1.Images.SetKeyName(16, "HIKARI.bmp");
            this.imageList1.Images.SetKeyName(17, "HIKARI_HF.bmp");
            this.imageList1.Images.SetKeyName(18, "HIKARI_LF.bmp");
            this.imageList1.Images.SetKeyName(19, "HIKARI_LHF.bmp");
            this.imageList1.Images.SetKeyName(20, "HIKARI_NI.bmp");
            this.imageList1.Images.SetKeyName(21, "IOTRM.bmp");
            this.imageList1.Images.SetKeyName(22, "IOTRM_HF.bmp");
            this.imageList1.Images.SetKeyName(23, "IOTRM_LF.bmp");
            this.imageList1.Images.SetKeyName(24, "IOTRM_LHF.bmp");
            this.imageList1.Images.SetKeyName(25, "IOTRM_NI.bmp");
            this.imageList1.Images.SetKeyName(26, "PIO.bmp");
            this.imageList1.Images.SetKeyName(27, "PIO_HF.bmp");
            this.imageList1.Images.SetKeyName(28, "PIO_LF.bmp");
            this.imageList1.Images.SetKeyName(29, "PIO_LHF.bmp");
            this.imageList1.Images.SetKeyName(30, "PIO_NI.bmp");
            this.imageList1.Images.SetKeyName(31, "POS.bmp");
            this.imageList1.Images.SetKeyName(32, "POS_HF.bmp");
            this.imageList1.Images.SetKeyName(33, "POS_LF.bmp");
            this.imageList1.Images.SetKeyName(34, "POS_LHF.bmp");
            this.imageList1.Images.SetKeyName(35, "POS_NI.bmp");
            this.imageList1.Images.SetKeyName(36, "RMMST.bmp");
            this.imageList1.Images.SetKeyName(37, "RMMST_HF.bmp");
            this.imageList1.Images.SetKeyName(38, "RMMST_LF.bmp");
            this.imageList1.Images.SetKeyName(39, "RMMST_LHF.bmp");
            this.imageList1.Images.SetKeyName(40, "RMMST_NI.bmp");
            this.imageList1.Images.SetKeyName(41, "RMSLV.bmp");
            this.imageList1.Images.SetKeyName(42, "RMSLV_HF.bmp");
            this.imageList1.Images.SetKeyName(43, "RMSLV_LF.bmp");
            this.imageList1.Images.SetKeyName(44, "RMSLV_LHF.bmp");
            this.imageList1.Images.SetKeyName(45, "RMSLV_NI.bmp");
            this.imageList1.Images.SetKeyName(46, "SXUNIT.bmp");
            this.imageList1.Images.SetKeyName(47, "SXUNIT_HF.bmp");
            this.imageList1.Images.SetKeyName(48, "SXUNIT_LF.bmp");
            this.imageList1.Images.SetKeyName(49, "SXUNIT_LHF.bmp");
            this.imageList1.Images.SetKeyName(50, "SXUNIT_NI.bmp");
            this.imageList1.Images.SetKeyName(51, "BOARD_CPU.bmp");
            this.imageList1.Images.SetKeyName(52, "BOARD_CPU_HF.bmp");
            this.imageList1.Images.SetKeyName(53, "BOARD_CPU_LF.bmp");
            this.imageList1.Images.SetKeyName(54, "BOARD_CPU_LHF.bmp");
            this.imageList1.Images.SetKeyName(55, "BOARD_CPU_NI.bmp");
            this.imageList1.Images.SetKeyName(56, "BOARD_EX.bmp");
            this.imageList1.Images.SetKeyName(57, "BOARD_EX_HF.bmp");
            this.imageList1.Images.SetKeyName(58, "BOARD_EX_LF.bmp");
            this.imageList1.Images.SetKeyName(59, "BOARD_EX_LHF.bmp");
            this.imageList1.Images.SetKeyName(60, "BOARD_EX_NI.bmp");
            this.imageList1.Images.SetKeyName(61, "BOARD_OP.bmp");
            this.imageList1.Images.SetKeyName(62, "BOARD_OP_HF.bmp");
            this.imageList1.Images.SetKeyName(63, "BOARD_OP_LF.bmp");
            this.imageList1.Images.SetKeyName(64, "BOARD_OP_LHF.bmp");
            this.imageList1.Images.SetKeyName(65, "BOARD_OP_NI.bmp");
            this.imageList1.Images.SetKeyName(66, "BOARD_OPBUS.bmp");
            // 
            // lblFailure
            // 
            this.lblFailure.AutoSize = true;
            this.lblFailure.Location = new System.Drawing.Point(5, 2);
            this.lblFailure.Name = "lblFailure";
            this.lblFailure.Size = new System.Drawing.Size(40, 12);
            this.lblFailure.TabIndex = 1;
            this.lblFailure.Text = "Failure";
            this.lblFailure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstFailure
            // 
            this.lstFailure.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFailure.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstFailure.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lstFailure.FormattingEnabled = true;
            this.lstFailure.HorizontalScrollbar = true;
            this.lstFailure.ItemHeight = 15;
            this.lstFailure.Location = new System.Drawing.Point(11, 63);
            this.lstFailure.Name = "lstFailure";
            this.lstFailure.Size = new System.Drawing.Size(606, 124);
            this.lstFailure.TabIndex = 0;
            this.lstFailure.Leave += new System.EventHandler(this.lstFailure_Leave);
            this.lstFailure.Enter += new System.EventHandler(this.lstFailure_Enter);
            this.lstFailure.SelectedIndexChanged += new System.EventHandler(this.lstFailure_SelectedIndexChanged);
            // 
            // btnSimulate
            // 
            this.btnSimulate.Location = new System.Drawing.Point(13, 12);
            this.btnSimulate.Name = "btnSimulate";
            this.btnSimulate.Size = new System.Drawing.Size(75, 23);
            this.btnSimulate.TabIndex = 0;
            this.btnSimulate.Text = "Simulate";
            this.btnSimulate.UseVisualStyleBackColor = true;
            this.btnSimulate.Visible = false;
            this.btnSimulate.Click += new System.EventHandler(this.btnSimulate_Click);
            // 
            // splitContainerBase
            // 
            this.splitContainerBase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainerBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerBase.Location = new System.Drawing.Point(0, 0);
            this.splitContainerBase.Name = "splitContainerBase";
            this.splitContainerBase.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerBase.Panel1
            // 
            this.splitContainerBase.Panel1.Controls.Add(this.pnlFailure);
            this.splitContainerBase.Panel1.Controls.Add(this.btnSimulate);
            this.splitContainerBase.Panel1.Controls.Add(this.btnClose);
            this.splitContainerBase.Panel1.Controls.Add(this.lstFailure);
            this.splitContainerBase.Panel1MinSize = 60;
            // 
            // splitContainerBase.Panel2
            // 
            this.splitContainerBase.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainerBase.Size = new System.Drawing.Size(632, 601);
            this.splitContainerBase.SplitterDistance = 201;
            this.splitContainerBase.TabIndex = 0;
            // 
            // pnlFailure
            // 
            this.pnlFailure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFailure.Controls.Add(this.lblFailure);
            this.pnlFailure.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlFailure.Location = new System.Drawing.Point(3, 43);
            this.pnlFailure.Name = "pnlFailure";
            this.pnlFailure.Size = new System.Drawing.Size(624, 16);
            this.pnlFailure.TabIndex = 8;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnlCheck);
            this.splitContainer1.Panel1.Controls.Add(this.lstCheckItems);
            this.splitContainer1.Panel1MinSize = 32;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.dktabBottom);
            this.splitContainer1.Panel2.Controls.Add(this.pnlTab);
            this.splitContainer1.Panel2.Controls.Add(this.lblPLoad);
            this.splitContainer1.Panel2MinSize = 150;
            this.splitContainer1.Size = new System.Drawing.Size(632, 396);
            this.splitContainer1.SplitterDistance = 133;
            this.splitContainer1.TabIndex = 2;
            // 
            // pnlCheck
            // 
            this.pnlCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCheck.Controls.Add(this.lblCheckItems);
            this.pnlCheck.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlCheck.Location = new System.Drawing.Point(3, 6);
            this.pnlCheck.Name = "pnlCheck";
            this.pnlCheck.Size = new System.Drawing.Size(624, 16);
            this.pnlCheck.TabIndex = 9;
            // 
            // lblCheckItems
            // 
            this.lblCheckItems.AutoSize = true;
            this.lblCheckItems.Location = new System.Drawing.Point(7, 2);
            this.lblCheckItems.Name = "lblCheckItems";
            this.lblCheckItems.Size = new System.Drawing.Size(37, 12);
            this.lblCheckItems.TabIndex = 1;
            this.lblCheckItems.Text = "Check";
            this.lblCheckItems.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstCheckItems
            // 
            this.lstCheckItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstCheckItems.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstCheckItems.FormattingEnabled = true;
            this.lstCheckItems.HorizontalScrollbar = true;
            this.lstCheckItems.ItemHeight = 15;
            this.lstCheckItems.Location = new System.Drawing.Point(12, 25);
            this.lstCheckItems.Name = "lstCheckItems";
            this.lstCheckItems.Size = new System.Drawing.Size(605, 94);
            this.lstCheckItems.TabIndex = 0;
            this.lstCheckItems.Leave += new System.EventHandler(this.lstCheckItems_Leave);
            this.lstCheckItems.Enter += new System.EventHandler(this.lstCheckItems_Enter);
            // 
            // dktabBottom
            // 
            this.dktabBottom.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.dktabBottom.Controls.Add(this.dktpHtml);
            this.dktabBottom.Controls.Add(this.dktpTree1);
            this.dktabBottom.Controls.Add(this.dktpTree2);
            this.dktabBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dktabBottom.Location = new System.Drawing.Point(0, 16);
            this.dktabBottom.Name = "dktabBottom";
            this.dktabBottom.SelectedIndex = 0;
            this.dktabBottom.Size = new System.Drawing.Size(630, 241);
            this.dktabBottom.TabIndex = 5;
            this.dktabBottom.Enter += new System.EventHandler(this.dktabBottom_Enter);
            this.dktabBottom.Leave += new System.EventHandler(this.dktabBottom_Leave);
            this.dktabBottom.SelectedIndexChanged += new System.EventHandler(this.dktabBottom_SelectedIndexChanged);
            // 
            // dktpHtml
            // 
            this.dktpHtml.BackColor = System.Drawing.SystemColors.Control;
            this.dktpHtml.Controls.Add(this.webHFF);
            this.dktpHtml.Location = new System.Drawing.Point(4, 4);
            this.dktpHtml.Margin = new System.Windows.Forms.Padding(0);
            this.dktpHtml.Name = "dktpHtml";
            this.dktpHtml.Size = new System.Drawing.Size(622, 216);
            this.dktpHtml.TabIndex = 0;
            this.dktpHtml.Text = "HFF";
            // 
            // webHFF
            // 
            this.webHFF.AllowWebBrowserDrop = false;
            this.webHFF.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webHFF.IsWebBrowserContextMenuEnabled = false;
            this.webHFF.Location = new System.Drawing.Point(-1, -2);
            this.webHFF.MinimumSize = new System.Drawing.Size(605, 64);
            this.webHFF.Name = "webHFF";
            this.webHFF.Size = new System.Drawing.Size(623, 206);
            this.webHFF.TabIndex = 0;
            this.webHFF.WebBrowserShortcutsEnabled = false;
            // 
            // dktpTree1
            // 
            this.dktpTree1.BackColor = System.Drawing.SystemColors.Control;
            this.dktpTree1.Controls.Add(this.lblConfigNA);
            this.dktpTree1.Controls.Add(this.tvConfig);
            this.dktpTree1.Location = new System.Drawing.Point(4, 4);
            this.dktpTree1.Margin = new System.Windows.Forms.Padding(0);
            this.dktpTree1.Name = "dktpTree1";
            this.dktpTree1.Size = new System.Drawing.Size(622, 216);
            this.dktpTree1.TabIndex = 1;
            this.dktpTree1.Text = "Tree1";
            // 
            // lblConfigNA
            // 
            this.lblConfigNA.AutoSize = true;
            this.lblConfigNA.BackColor = System.Drawing.SystemColors.Window;
            this.lblConfigNA.Location = new System.Drawing.Point(19, 27);
            this.lblConfigNA.Name = "lblConfigNA";
            this.lblConfigNA.Size = new System.Drawing.Size(74, 12);
            this.lblConfigNA.TabIndex = 1;
            this.lblConfigNA.Text = "Not Available";
            // 
            // tvConfig
            // 
            this.tvConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvConfig.ImageIndex = 0;
            this.tvConfig.ImageList = this.imageList1;
            this.tvConfig.Location = new System.Drawing.Point(6, 12);
            this.tvConfig.MinimumSize = new System.Drawing.Size(300, 72);
            this.tvConfig.Name = "tvConfig";
            this.tvConfig.SelectedImageIndex = 0;
            this.tvConfig.ShowNodeToolTips = true;
            this.tvConfig.Size = new System.Drawing.Size(610, 185);
            this.tvConfig.TabIndex = 0;
            // 
            // dktpTree2
            // 
            this.dktpTree2.Controls.Add(this.splitContainer2);
            this.dktpTree2.Location = new System.Drawing.Point(4, 4);
            this.dktpTree2.Margin = new System.Windows.Forms.Padding(0);
            this.dktpTree2.Name = "dktpTree2";
            this.dktpTree2.Size = new System.Drawing.Size(622, 216);
            this.dktpTree2.TabIndex = 2;
            this.dktpTree2.Text = "Tree2";
            this.dktpTree2.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Panel1.Controls.Add(this.lblSysDefNA);
            this.splitContainer2.Panel1.Controls.Add(this.tvConfigDef);
            this.splitContainer2.Panel1.Controls.Add(this.lblConfigDef);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Panel2.Controls.Add(this.lblActualNA);
            this.splitContainer2.Panel2.Controls.Add(this.tvConfigActual);
            this.splitContainer2.Panel2.Controls.Add(this.lblConfigActual);
            this.splitContainer2.Size = new System.Drawing.Size(622, 216);
            this.splitContainer2.SplitterDistance = 301;
            this.splitContainer2.TabIndex = 0;
            // 
            // lblSysDefNA
            // 
            this.lblSysDefNA.AutoSize = true;
            this.lblSysDefNA.BackColor = System.Drawing.SystemColors.Window;
            this.lblSysDefNA.Location = new System.Drawing.Point(22, 39);
            this.lblSysDefNA.Name = "lblSysDefNA";
            this.lblSysDefNA.Size = new System.Drawing.Size(78, 12);
            this.lblSysDefNA.TabIndex = 2;
            this.lblSysDefNA.Text = " Not Available";
            // 
            // tvConfigDef
            // 
            this.tvConfigDef.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvConfigDef.ImageIndex = 0;
            this.tvConfigDef.ImageList = this.imageList1;
            this.tvConfigDef.Location = new System.Drawing.Point(7, 24);
            this.tvConfigDef.MinimumSize = new System.Drawing.Size(140, 64);
            this.tvConfigDef.Name = "tvConfigDef";
            this.tvConfigDef.SelectedImageIndex = 0;
            this.tvConfigDef.ShowNodeToolTips = true;
            this.tvConfigDef.Size = new System.Drawing.Size(281, 177);
            this.tvConfigDef.TabIndex = 1;
            // 
            // lblConfigDef
            // 
            this.lblConfigDef.AutoSize = true;
            this.lblConfigDef.Location = new System.Drawing.Point(5, 9);
            this.lblConfigDef.Name = "lblConfigDef";
            this.lblConfigDef.Size = new System.Drawing.Size(42, 12);
            this.lblConfigDef.TabIndex = 0;
            this.lblConfigDef.Text = "SysDef";
            // 
            // lblActualNA
            // 
            this.lblActualNA.AutoSize = true;
            this.lblActualNA.BackColor = System.Drawing.SystemColors.Window;
            this.lblActualNA.Location = new System.Drawing.Point(34, 39);
            this.lblActualNA.Name = "lblActualNA";
            this.lblActualNA.Size = new System.Drawing.Size(74, 12);
            this.lblActualNA.TabIndex = 2;
            this.lblActualNA.Text = "Not Available";
            // 
            // tvConfigActual
            // 
            this.tvConfigActual.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvConfigActual.ImageIndex = 0;
            this.tvConfigActual.ImageList = this.imageList1;
            this.tvConfigActual.Location = new System.Drawing.Point(15, 24);
            this.tvConfigActual.MinimumSize = new System.Drawing.Size(140, 64);
            this.tvConfigActual.Name = "tvConfigActual";
            this.tvConfigActual.SelectedImageIndex = 0;
            this.tvConfigActual.ShowNodeToolTips = true;
            this.tvConfigActual.Size = new System.Drawing.Size(295, 177);
            this.tvConfigActual.TabIndex = 1;
            // 
            // lblConfigActual
            // 
            this.lblConfigActual.AutoSize = true;
            this.lblConfigActual.Location = new System.Drawing.Point(13, 9);
            this.lblConfigActual.Name = "lblConfigActual";
            this.lblConfigActual.Size = new System.Drawing.Size(38, 12);
            this.lblConfigActual.TabIndex = 0;
            this.lblConfigActual.Text = "Actual";
            // 
            // pnlTab
            // 
            this.pnlTab.Controls.Add(this.lblTab);
            this.pnlTab.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTab.Location = new System.Drawing.Point(0, 0);
            this.pnlTab.Name = "pnlTab";
            this.pnlTab.Size = new System.Drawing.Size(630, 16);
            this.pnlTab.TabIndex = 4;
            // 
            // lblTab
            // 
            this.lblTab.AutoSize = true;
            this.lblTab.Location = new System.Drawing.Point(7, 3);
            this.lblTab.Name = "lblTab";
            this.lblTab.Size = new System.Drawing.Size(0, 12);
            this.lblTab.TabIndex = 0;
            // 
            // lblPLoad
            // 
            this.lblPLoad.AutoSize = true;
            this.lblPLoad.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPLoad.Location = new System.Drawing.Point(191, 90);
            this.lblPLoad.Name = "lblPLoad";
            this.lblPLoad.Size = new System.Drawing.Size(217, 16);
            this.lblPLoad.TabIndex = 3;
            this.lblPLoad.Text = "Program loading in progress . . .";
            this.lblPLoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timHide
            // 
            this.timHide.Interval = 5000;
            this.timHide.Tick += new System.EventHandler(this.timHide_Tick);
            // 
            // SxDiag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(632, 623);
            this.Controls.Add(this.splitContainerBase);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(640, 657);
            this.Name = "SxDiag";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MainForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SxDiag_FormClosed);
            this.Shown += new System.EventHandler(this.SxDiag_Shown);
            this.Load += new System.EventHandler(this.SxDiag_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainerBase.Panel1.ResumeLayout(false);
            this.splitContainerBase.Panel2.ResumeLayout(false);
            this.splitContainerBase.ResumeLayout(false);
            this.pnlFailure.ResumeLayout(false);
            this.pnlFailure.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.pnlCheck.ResumeLayout(false);
            this.pnlCheck.PerformLayout();
            this.dktabBottom.ResumeLayout(false);
            this.dktpHtml.ResumeLayout(false);
            this.dktpTree1.ResumeLayout(false);
            this.dktpTree1.PerformLayout();
            this.dktpTree2.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.pnlTab.ResumeLayout(false);
            this.pnlTab.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}

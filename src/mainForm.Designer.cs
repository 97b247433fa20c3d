using System;
using System.Net.Sockets;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Resources;
using System.Collections.Generic;
using Ionic.Zip;
using System.Threading;
using NAudio.Wave;

namespace cyteVik
{
	public partial class  mainForm : System.Windows.Forms.Form
	{
		
        /// <summary>
        /// Builds every control with layout suspended until the end; decimal {1,0,0,131072} is 0.01
        /// and {5,0,0,65536} is 0.5.
        /// </summary>
        private void InitializeComponent()
        {
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
			this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
			this.mp3VolumeSlider = new NAudio.Gui.VolumeSlider();
			this.topsPanel = new System.Windows.Forms.Panel();
			this.ligneContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addBombToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addDelayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.couperTirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copierTirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.collerTirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.supprimerTirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.centerIciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fondTimeLinePanel = new System.Windows.Forms.Panel();
			this.visuStopLabel = new System.Windows.Forms.Label();
			this.startLabel = new System.Windows.Forms.Label();
			this.stopLabel = new System.Windows.Forms.Label();
			this.visuStartLabel = new System.Windows.Forms.Label();
			this.AudioLabel = new System.Windows.Forms.Label();
			this.audioPictureBox = new System.Windows.Forms.PictureBox();
			this.audioToolStrip = new System.Windows.Forms.ToolStrip();
			this.zoomAllToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.zoomInToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.zoomOutToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.shiftLeftToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.shiftRightToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.restartDisplayedToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.rewindDisplayedToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.pauseDisplayedToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.playDisplayedToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.stopDisplayedToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.fastForwardDisplayedToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.endDisplayedToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.helperPictureBox = new System.Windows.Forms.PictureBox();
			this.rightVisuLabel = new System.Windows.Forms.Label();
			this.leftVisuLabel = new System.Windows.Forms.Label();
			this.leftAudioLabel = new System.Windows.Forms.Label();
			this.helperTopPictureBox = new System.Windows.Forms.PictureBox();
			this.timeLinePictureBox = new System.Windows.Forms.PictureBox();
			this.ligneToolStrip = new System.Windows.Forms.ToolStrip();
			this.monoStereoToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.dataBaseToolStrip = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.addBombToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.addDelayToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.addUserToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.reorganisationToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.mainToolStrip = new System.Windows.Forms.ToolStrip();
			this.newProjectToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.loadProjectToolStripButton = new System.Windows.Forms.ToolStripSplitButton();
			this.saveProjectToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
			this.saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveProjectAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.reportToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.exportTirToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.couperToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.copierToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.collerToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.ouvrirMP3ToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.restartToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.rewindToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.pauseToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.playToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.stopToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.fastForwardToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.endToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.directTimeLabel = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolsSplitContainer = new System.Windows.Forms.SplitContainer();
			this.mainTabControl = new System.Windows.Forms.TabControl();
			this.runnerTabPage = new System.Windows.Forms.TabPage();
			this.runnerFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.nowGroupBox = new System.Windows.Forms.GroupBox();
			this.directTimeBigLabel = new System.Windows.Forms.Label();
			this.controlGroupBox = new System.Windows.Forms.GroupBox();
			this.feuxStartButton = new System.Windows.Forms.Button();
			this.feuxSimulStartButton = new System.Windows.Forms.Button();
			this.cancelFireworksButton = new System.Windows.Forms.Button();
			this.previousEventGroupBox = new System.Windows.Forms.GroupBox();
			this.previousEventLabel = new System.Windows.Forms.Label();
			this.nextEventGroupBox = new System.Windows.Forms.GroupBox();
			this.nextEventLabel = new System.Windows.Forms.Label();
			this.countDownLabel = new System.Windows.Forms.Label();
			this.tortefenTabPage = new System.Windows.Forms.TabPage();
			this.progStartButton = new System.Windows.Forms.Button();
			this.infoEEPROMButton = new System.Windows.Forms.Button();
			this.finConnexionButton = new System.Windows.Forms.Button();
			this.demandeConnexionButton = new System.Windows.Forms.Button();
			this.verifConnectButton = new System.Windows.Forms.Button();
			this.voieNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.cmdTirPcButton = new System.Windows.Forms.Button();
			this.modeTirPcButton = new System.Windows.Forms.Button();
			this.label13 = new System.Windows.Forms.Label();
			this.readEEPROMButton = new System.Windows.Forms.Button();
			this.eepromNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.getInfoTortefenButton = new System.Windows.Forms.Button();
			this.logTextBox = new System.Windows.Forms.TextBox();
			this.tabPageWarnings = new System.Windows.Forms.TabPage();
			this.warningTextBox = new System.Windows.Forms.TextBox();
			this.tabPageErrors = new System.Windows.Forms.TabPage();
			this.errorTextBox = new System.Windows.Forms.TextBox();
			this.configurationTabPage = new System.Windows.Forms.TabPage();
			this.configurationFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.languageGroupBox = new System.Windows.Forms.GroupBox();
			this.cultureComboBox = new System.Windows.Forms.ComboBox();
			this.settingsGroupBox = new System.Windows.Forms.GroupBox();
			this.usePreTimeCheckBox = new System.Windows.Forms.CheckBox();
			this.tortefenGroupBox = new System.Windows.Forms.GroupBox();
			this.checkButton = new System.Windows.Forms.Button();
			this.portLabel = new System.Windows.Forms.Label();
			this.portComboBox = new System.Windows.Forms.ComboBox();
			this.autoSaveGroupBox = new System.Windows.Forms.GroupBox();
			this.autoSaveComboBox = new System.Windows.Forms.ComboBox();
			this.audioGroupBox = new System.Windows.Forms.GroupBox();
			this.audioStartTextBox = new System.Windows.Forms.TextBox();
			this.mainImageList = new System.Windows.Forms.ImageList(this.components);
			this.toolsPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.mp3OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.runnerTimer = new System.Windows.Forms.Timer(this.components);
			this.mainToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.oxySerialPort = new System.IO.Ports.SerialPort(this.components);
			this.projectSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.projectOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.timerBackup = new System.Windows.Forms.Timer(this.components);
			this.reportSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.tirSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.positionTimer = new System.Windows.Forms.Timer(this.components);
			this.numericUpDownTortefen = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownInterBomb = new System.Windows.Forms.NumericUpDown();
			this.labelOxy = new System.Windows.Forms.Label();
			this.labelInterBomb = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
			this.mainSplitContainer.Panel1.SuspendLayout();
			this.mainSplitContainer.Panel2.SuspendLayout();
			this.mainSplitContainer.SuspendLayout();
			this.ligneContextMenuStrip.SuspendLayout();
			this.fondTimeLinePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.audioPictureBox)).BeginInit();
			this.audioToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.helperPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.helperTopPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timeLinePictureBox)).BeginInit();
			this.ligneToolStrip.SuspendLayout();
			this.mainToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolsSplitContainer)).BeginInit();
			this.toolsSplitContainer.Panel1.SuspendLayout();
			this.toolsSplitContainer.Panel2.SuspendLayout();
			this.toolsSplitContainer.SuspendLayout();
			this.mainTabControl.SuspendLayout();
			this.runnerTabPage.SuspendLayout();
			this.runnerFlowLayoutPanel.SuspendLayout();
			this.nowGroupBox.SuspendLayout();
			this.controlGroupBox.SuspendLayout();
			this.previousEventGroupBox.SuspendLayout();
			this.nextEventGroupBox.SuspendLayout();
			this.tortefenTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.voieNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eepromNumericUpDown)).BeginInit();
			this.tabPageWarnings.SuspendLayout();
			this.tabPageErrors.SuspendLayout();
			this.configurationTabPage.SuspendLayout();
			this.configurationFlowLayoutPanel.SuspendLayout();
			this.languageGroupBox.SuspendLayout();
			this.settingsGroupBox.SuspendLayout();
			this.tortefenGroupBox.SuspendLayout();
			this.autoSaveGroupBox.SuspendLayout();
			this.audioGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTortefen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterBomb)).BeginInit();
			this.SuspendLayout();
			// 
			// mainSplitContainer
			// 
			this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.mainSplitContainer.Name = "mainSplitContainer";
			// 
			// mainSplitContainer.Panel1
			// 
			this.mainSplitContainer.Panel1.Controls.Add(this.mp3VolumeSlider);
			this.mainSplitContainer.Panel1.Controls.Add(this.topsPanel);
			this.mainSplitContainer.Panel1.Controls.Add(this.fondTimeLinePanel);
			this.mainSplitContainer.Panel1.Controls.Add(this.ligneToolStrip);
			this.mainSplitContainer.Panel1.Controls.Add(this.mainToolStrip);
			// 
			// mainSplitContainer.Panel2
			// 
			this.mainSplitContainer.Panel2.Controls.Add(this.toolsSplitContainer);
			this.mainSplitContainer.Size = new System.Drawing.Size(1186, 553);
			this.mainSplitContainer.SplitterDistance = 783;
			this.mainSplitContainer.TabIndex = 0;
			this.mainSplitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.mainSplitContainer_SplitterMoved);
			// 
			// mp3VolumeSlider
			// 
			this.mp3VolumeSlider.Location = new System.Drawing.Point(554, 4);
			this.mp3VolumeSlider.Name = "mp3VolumeSlider";
			this.mp3VolumeSlider.Size = new System.Drawing.Size(96, 16);
			this.mp3VolumeSlider.TabIndex = 11;
			this.mainToolTip.SetToolTip(this.mp3VolumeSlider, "_volume_");
			this.mp3VolumeSlider.VolumeChanged += new System.EventHandler(this.mp3VolumeSlider_VolumeChanged);
			// 
			// topsPanel
			// 
			this.topsPanel.AutoScroll = true;
			this.topsPanel.AutoSize = true;
			this.topsPanel.BackColor = System.Drawing.Color.Black;
			this.topsPanel.BackgroundImage = global::cyteVik.Properties.Resources.LANTEDORneon;
			this.topsPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.topsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.topsPanel.ContextMenuStrip = this.ligneContextMenuStrip;
			this.topsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topsPanel.Location = new System.Drawing.Point(24, 206);
			this.topsPanel.Name = "topsPanel";
			this.topsPanel.Size = new System.Drawing.Size(759, 347);
			this.topsPanel.TabIndex = 40;
			this.topsPanel.MouseEnter += new System.EventHandler(this.topsPanel_MouseEnter);
			this.topsPanel.MouseLeave += new System.EventHandler(this.topsPanel_MouseLeave);
			this.topsPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.topsPanel_MouseMove);
			this.topsPanel.Resize += new System.EventHandler(this.topsPanel_Resize);
			// 
			// ligneContextMenuStrip
			// 
			this.ligneContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addBombToolStripMenuItem,
            this.addDelayToolStripMenuItem,
            this.addUserToolStripMenuItem,
            this.toolStripSeparator4,
            this.couperTirToolStripMenuItem,
            this.copierTirToolStripMenuItem,
            this.collerTirToolStripMenuItem,
            this.toolStripSeparator3,
            this.supprimerTirToolStripMenuItem,
            this.toolStripSeparator12,
            this.centerIciToolStripMenuItem});
			this.ligneContextMenuStrip.Name = "ligneContextMenuStrip";
			this.ligneContextMenuStrip.Size = new System.Drawing.Size(280, 198);
			this.ligneContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ligneContextMenuStrip_Opening);
			// 
			// addBombToolStripMenuItem
			// 
			this.addBombToolStripMenuItem.Image = global::cyteVik.Properties.Resources.wand;
			this.addBombToolStripMenuItem.Name = "addBombToolStripMenuItem";
			this.addBombToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
			this.addBombToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
			this.addBombToolStripMenuItem.Text = "_Ajouter un déclenchement_";
			this.addBombToolStripMenuItem.Click += new System.EventHandler(this.addBombToolStripMenuItem_Click);
			// 
			// addDelayToolStripMenuItem
			// 
			this.addDelayToolStripMenuItem.Image = global::cyteVik.Properties.Resources.clock;
			this.addDelayToolStripMenuItem.Name = "addDelayToolStripMenuItem";
			this.addDelayToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
			this.addDelayToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
			this.addDelayToolStripMenuItem.Text = "_Ajouter une temporisation_";
			this.addDelayToolStripMenuItem.Click += new System.EventHandler(this.addDelayToolStripMenuItem_Click);
			// 
			// addUserToolStripMenuItem
			// 
			this.addUserToolStripMenuItem.Image = global::cyteVik.Properties.Resources.user;
			this.addUserToolStripMenuItem.Name = "addUserToolStripMenuItem";
			this.addUserToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
			this.addUserToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
			this.addUserToolStripMenuItem.Text = "_Ajouter une action utilisateur_";
			this.addUserToolStripMenuItem.Click += new System.EventHandler(this.addUserToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(276, 6);
			// 
			// couperTirToolStripMenuItem
			// 
			this.couperTirToolStripMenuItem.Image = global::cyteVik.Properties.Resources.cut;
			this.couperTirToolStripMenuItem.Name = "couperTirToolStripMenuItem";
			this.couperTirToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.couperTirToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
			this.couperTirToolStripMenuItem.Text = "_couper_";
			this.couperTirToolStripMenuItem.Click += new System.EventHandler(this.couperTirToolStripMenuItem_Click);
			// 
			// copierTirToolStripMenuItem
			// 
			this.copierTirToolStripMenuItem.Image = global::cyteVik.Properties.Resources.page_copy;
			this.copierTirToolStripMenuItem.Name = "copierTirToolStripMenuItem";
			this.copierTirToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.copierTirToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
			this.copierTirToolStripMenuItem.Text = "_Copier tir_";
			this.copierTirToolStripMenuItem.Click += new System.EventHandler(this.copierTirToolStripMenuItem_Click);
			// 
			// collerTirToolStripMenuItem
			// 
			this.collerTirToolStripMenuItem.Image = global::cyteVik.Properties.Resources.page_paste;
			this.collerTirToolStripMenuItem.Name = "collerTirToolStripMenuItem";
			this.collerTirToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.collerTirToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
			this.collerTirToolStripMenuItem.Text = "_Coller tir_";
			this.collerTirToolStripMenuItem.Click += new System.EventHandler(this.collerTirToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(276, 6);
			// 
			// supprimerTirToolStripMenuItem
			// 
			this.supprimerTirToolStripMenuItem.Name = "supprimerTirToolStripMenuItem";
			this.supprimerTirToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.supprimerTirToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
			this.supprimerTirToolStripMenuItem.Text = "_supprimer_";
			this.supprimerTirToolStripMenuItem.Click += new System.EventHandler(this.supprimerTirToolStripMenuItem_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(276, 6);
			// 
			// centerIciToolStripMenuItem
			// 
			this.centerIciToolStripMenuItem.Image = global::cyteVik.Properties.Resources.arrow_out;
			this.centerIciToolStripMenuItem.Name = "centerIciToolStripMenuItem";
			this.centerIciToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
			this.centerIciToolStripMenuItem.Text = "_Centrer ici_";
			this.centerIciToolStripMenuItem.Click += new System.EventHandler(this.centerIciToolStripMenuItem_Click);
			// 
			// fondTimeLinePanel
			// 
			this.fondTimeLinePanel.Controls.Add(this.visuStopLabel);
			this.fondTimeLinePanel.Controls.Add(this.startLabel);
			this.fondTimeLinePanel.Controls.Add(this.stopLabel);
			this.fondTimeLinePanel.Controls.Add(this.visuStartLabel);
			this.fondTimeLinePanel.Controls.Add(this.AudioLabel);
			this.fondTimeLinePanel.Controls.Add(this.audioPictureBox);
			this.fondTimeLinePanel.Controls.Add(this.audioToolStrip);
			this.fondTimeLinePanel.Controls.Add(this.helperPictureBox);
			this.fondTimeLinePanel.Controls.Add(this.rightVisuLabel);
			this.fondTimeLinePanel.Controls.Add(this.leftVisuLabel);
			this.fondTimeLinePanel.Controls.Add(this.leftAudioLabel);
			this.fondTimeLinePanel.Controls.Add(this.helperTopPictureBox);
			this.fondTimeLinePanel.Controls.Add(this.timeLinePictureBox);
			this.fondTimeLinePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.fondTimeLinePanel.Location = new System.Drawing.Point(24, 25);
			this.fondTimeLinePanel.Name = "fondTimeLinePanel";
			this.fondTimeLinePanel.Size = new System.Drawing.Size(759, 181);
			this.fondTimeLinePanel.TabIndex = 39;
			// 
			// visuStopLabel
			// 
			this.visuStopLabel.AutoSize = true;
			this.visuStopLabel.BackColor = System.Drawing.Color.Black;
			this.visuStopLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.visuStopLabel.ForeColor = System.Drawing.Color.Coral;
			this.visuStopLabel.Location = new System.Drawing.Point(169, 0);
			this.visuStopLabel.Name = "visuStopLabel";
			this.visuStopLabel.Size = new System.Drawing.Size(29, 12);
			this.visuStopLabel.TabIndex = 41;
			this.visuStopLabel.Text = "label5";
			this.visuStopLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// startLabel
			// 
			this.startLabel.AutoSize = true;
			this.startLabel.BackColor = System.Drawing.Color.Black;
			this.startLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.startLabel.ForeColor = System.Drawing.Color.Lime;
			this.startLabel.Location = new System.Drawing.Point(0, 0);
			this.startLabel.Name = "startLabel";
			this.startLabel.Size = new System.Drawing.Size(29, 12);
			this.startLabel.TabIndex = 20;
			this.startLabel.Text = "label4";
			this.startLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.startLabel.Visible = false;
			// 
			// stopLabel
			// 
			this.stopLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.stopLabel.AutoSize = true;
			this.stopLabel.BackColor = System.Drawing.Color.Black;
			this.stopLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.stopLabel.ForeColor = System.Drawing.Color.Lime;
			this.stopLabel.Location = new System.Drawing.Point(722, 0);
			this.stopLabel.Name = "stopLabel";
			this.stopLabel.Size = new System.Drawing.Size(29, 12);
			this.stopLabel.TabIndex = 21;
			this.stopLabel.Text = "label5";
			this.stopLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// visuStartLabel
			// 
			this.visuStartLabel.AutoSize = true;
			this.visuStartLabel.BackColor = System.Drawing.Color.Black;
			this.visuStartLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.visuStartLabel.ForeColor = System.Drawing.Color.Coral;
			this.visuStartLabel.Location = new System.Drawing.Point(23, 0);
			this.visuStartLabel.Name = "visuStartLabel";
			this.visuStartLabel.Size = new System.Drawing.Size(29, 12);
			this.visuStartLabel.TabIndex = 40;
			this.visuStartLabel.Text = "label4";
			this.visuStartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// AudioLabel
			// 
			this.AudioLabel.AutoSize = true;
			this.AudioLabel.BackColor = System.Drawing.Color.Black;
			this.AudioLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AudioLabel.ForeColor = System.Drawing.Color.LightSeaGreen;
			this.AudioLabel.Location = new System.Drawing.Point(83, 0);
			this.AudioLabel.Name = "AudioLabel";
			this.AudioLabel.Size = new System.Drawing.Size(29, 12);
			this.AudioLabel.TabIndex = 44;
			this.AudioLabel.Text = "label4";
			this.AudioLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// audioPictureBox
			// 
			this.audioPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.audioPictureBox.Location = new System.Drawing.Point(0, 62);
			this.audioPictureBox.Name = "audioPictureBox";
			this.audioPictureBox.Size = new System.Drawing.Size(759, 109);
			this.audioPictureBox.TabIndex = 46;
			this.audioPictureBox.TabStop = false;
			this.audioPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.audioPictureBox_Paint);
			this.audioPictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.audioPictureBox_MouseClick);
			this.audioPictureBox.MouseEnter += new System.EventHandler(this.audioPictureBox_MouseEnter);
			this.audioPictureBox.MouseLeave += new System.EventHandler(this.audioPictureBox_MouseLeave);
			this.audioPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.audioPictureBox_MouseMove);
			// 
			// audioToolStrip
			// 
			this.audioToolStrip.AutoSize = false;
			this.audioToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
			this.audioToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.audioToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomAllToolStripButton,
            this.zoomInToolStripButton,
            this.zoomOutToolStripButton,
            this.shiftLeftToolStripButton,
            this.shiftRightToolStripButton,
            this.toolStripSeparator8,
            this.restartDisplayedToolStripButton,
            this.rewindDisplayedToolStripButton,
            this.pauseDisplayedToolStripButton,
            this.playDisplayedToolStripButton,
            this.stopDisplayedToolStripButton,
            this.fastForwardDisplayedToolStripButton,
            this.endDisplayedToolStripButton});
			this.audioToolStrip.Location = new System.Drawing.Point(0, 40);
			this.audioToolStrip.Name = "audioToolStrip";
			this.audioToolStrip.Padding = new System.Windows.Forms.Padding(0);
			this.audioToolStrip.Size = new System.Drawing.Size(759, 22);
			this.audioToolStrip.TabIndex = 47;
			// 
			// zoomAllToolStripButton
			// 
			this.zoomAllToolStripButton.AutoSize = false;
			this.zoomAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.zoomAllToolStripButton.Image = global::cyteVik.Properties.Resources.zoom;
			this.zoomAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.zoomAllToolStripButton.Name = "zoomAllToolStripButton";
			this.zoomAllToolStripButton.Size = new System.Drawing.Size(18, 18);
			this.zoomAllToolStripButton.ToolTipText = "_Zoom All_";
			this.zoomAllToolStripButton.Click += new System.EventHandler(this.zoomAllToolStripButton_Click);
			// 
			// zoomInToolStripButton
			// 
			this.zoomInToolStripButton.AutoSize = false;
			this.zoomInToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.zoomInToolStripButton.Image = global::cyteVik.Properties.Resources.zoom_in;
			this.zoomInToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.zoomInToolStripButton.Name = "zoomInToolStripButton";
			this.zoomInToolStripButton.Size = new System.Drawing.Size(18, 18);
			this.zoomInToolStripButton.ToolTipText = "_Zoom In_";
			this.zoomInToolStripButton.Click += new System.EventHandler(this.zoomInToolStripButton_Click);
			// 
			// zoomOutToolStripButton
			// 
			this.zoomOutToolStripButton.AutoSize = false;
			this.zoomOutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.zoomOutToolStripButton.Image = global::cyteVik.Properties.Resources.zoom_out;
			this.zoomOutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.zoomOutToolStripButton.Name = "zoomOutToolStripButton";
			this.zoomOutToolStripButton.Size = new System.Drawing.Size(18, 18);
			this.zoomOutToolStripButton.Text = "toolStripButton12";
			this.zoomOutToolStripButton.ToolTipText = "_Zoom Out_";
			this.zoomOutToolStripButton.Click += new System.EventHandler(this.zoomOutToolStripButton_Click);
			// 
			// shiftLeftToolStripButton
			// 
			this.shiftLeftToolStripButton.AutoSize = false;
			this.shiftLeftToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.shiftLeftToolStripButton.Image = global::cyteVik.Properties.Resources.arrow_left;
			this.shiftLeftToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.shiftLeftToolStripButton.Name = "shiftLeftToolStripButton";
			this.shiftLeftToolStripButton.Size = new System.Drawing.Size(18, 18);
			this.shiftLeftToolStripButton.Text = "toolStripButton13";
			this.shiftLeftToolStripButton.ToolTipText = "_Shift left_";
			this.shiftLeftToolStripButton.Click += new System.EventHandler(this.shiftLeftToolStripButton_Click);
			this.shiftLeftToolStripButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.shiftLeftToolStripButton_MouseDown);
			this.shiftLeftToolStripButton.MouseEnter += new System.EventHandler(this.shiftLeftToolStripButton_MouseEnter);
			this.shiftLeftToolStripButton.MouseLeave += new System.EventHandler(this.shiftLeftToolStripButton_MouseLeave);
			this.shiftLeftToolStripButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.shiftLeftToolStripButton_MouseUp);
			// 
			// shiftRightToolStripButton
			// 
			this.shiftRightToolStripButton.AutoSize = false;
			this.shiftRightToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.shiftRightToolStripButton.Image = global::cyteVik.Properties.Resources.arrow_right;
			this.shiftRightToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.shiftRightToolStripButton.Name = "shiftRightToolStripButton";
			this.shiftRightToolStripButton.Size = new System.Drawing.Size(18, 18);
			this.shiftRightToolStripButton.Text = "toolStripButton14";
			this.shiftRightToolStripButton.ToolTipText = "_Shift right_";
			this.shiftRightToolStripButton.Click += new System.EventHandler(this.shiftRightToolStripButton_Click);
			this.shiftRightToolStripButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.shiftRightToolStripButton_MouseDown);
			this.shiftRightToolStripButton.MouseEnter += new System.EventHandler(this.shiftRightToolStripButton_MouseEnter);
			this.shiftRightToolStripButton.MouseLeave += new System.EventHandler(this.shiftRightToolStripButton_MouseLeave);
			this.shiftRightToolStripButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.shiftRightToolStripButton_MouseUp);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(6, 22);
			// 
			// restartDisplayedToolStripButton
			// 
			this.restartDisplayedToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.restartDisplayedToolStripButton.Image = global::cyteVik.Properties.Resources.control_start;
			this.restartDisplayedToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.restartDisplayedToolStripButton.Name = "restartDisplayedToolStripButton";
			this.restartDisplayedToolStripButton.Size = new System.Drawing.Size(23, 19);
			this.restartDisplayedToolStripButton.Text = "toolStripButton12";
			this.restartDisplayedToolStripButton.ToolTipText = "_Restart_";
			this.restartDisplayedToolStripButton.Click += new System.EventHandler(this.restartDisplayedToolStripButton_Click);
			// 
			// rewindDisplayedToolStripButton
			// 
			this.rewindDisplayedToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.rewindDisplayedToolStripButton.Image = global::cyteVik.Properties.Resources.control_rewind;
			this.rewindDisplayedToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.rewindDisplayedToolStripButton.Name = "rewindDisplayedToolStripButton";
			this.rewindDisplayedToolStripButton.Size = new System.Drawing.Size(23, 19);
			this.rewindDisplayedToolStripButton.Text = "toolStripButton13";
			this.rewindDisplayedToolStripButton.ToolTipText = "_Rewind_";
			this.rewindDisplayedToolStripButton.Click += new System.EventHandler(this.rewindDisplayedToolStripButton_Click);
			// 
			// pauseDisplayedToolStripButton
			// 
			this.pauseDisplayedToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.pauseDisplayedToolStripButton.Image = global::cyteVik.Properties.Resources.control_pause;
			this.pauseDisplayedToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.pauseDisplayedToolStripButton.Name = "pauseDisplayedToolStripButton";
			this.pauseDisplayedToolStripButton.Size = new System.Drawing.Size(23, 19);
			this.pauseDisplayedToolStripButton.Text = "toolStripButton14";
			this.pauseDisplayedToolStripButton.ToolTipText = "_Pause_";
			this.pauseDisplayedToolStripButton.Click += new System.EventHandler(this.pauseDisplayedToolStripButton_Click);
			// 
			// playDisplayedToolStripButton
			// 
			this.playDisplayedToolStripButton.BackColor = System.Drawing.SystemColors.Control;
			this.playDisplayedToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.playDisplayedToolStripButton.Image = global::cyteVik.Properties.Resources.control_play;
			this.playDisplayedToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.playDisplayedToolStripButton.Name = "playDisplayedToolStripButton";
			this.playDisplayedToolStripButton.Size = new System.Drawing.Size(23, 19);
			this.playDisplayedToolStripButton.Text = "toolStripButton15";
			this.playDisplayedToolStripButton.ToolTipText = "_Play_";
			this.playDisplayedToolStripButton.Click += new System.EventHandler(this.playDisplayedToolStripButton_Click);
			// 
			// stopDisplayedToolStripButton
			// 
			this.stopDisplayedToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.stopDisplayedToolStripButton.Image = global::cyteVik.Properties.Resources.control_stop;
			this.stopDisplayedToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.stopDisplayedToolStripButton.Name = "stopDisplayedToolStripButton";
			this.stopDisplayedToolStripButton.Size = new System.Drawing.Size(23, 19);
			this.stopDisplayedToolStripButton.Text = "toolStripButton16";
			this.stopDisplayedToolStripButton.ToolTipText = "_Stop_";
			this.stopDisplayedToolStripButton.Click += new System.EventHandler(this.stopDisplayedToolStripButton_Click);
			// 
			// fastForwardDisplayedToolStripButton
			// 
			this.fastForwardDisplayedToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.fastForwardDisplayedToolStripButton.Image = global::cyteVik.Properties.Resources.control_fastforward;
			this.fastForwardDisplayedToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.fastForwardDisplayedToolStripButton.Name = "fastForwardDisplayedToolStripButton";
			this.fastForwardDisplayedToolStripButton.Size = new System.Drawing.Size(23, 19);
			this.fastForwardDisplayedToolStripButton.Text = "toolStripButton17";
			this.fastForwardDisplayedToolStripButton.ToolTipText = "_Fast forward_";
			this.fastForwardDisplayedToolStripButton.Click += new System.EventHandler(this.fastForwardDisplayedToolStripButton_Click);
			// 
			// endDisplayedToolStripButton
			// 
			this.endDisplayedToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.endDisplayedToolStripButton.Image = global::cyteVik.Properties.Resources.control_end;
			this.endDisplayedToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.endDisplayedToolStripButton.Name = "endDisplayedToolStripButton";
			this.endDisplayedToolStripButton.Size = new System.Drawing.Size(23, 19);
			this.endDisplayedToolStripButton.Text = "toolStripButton18";
			this.endDisplayedToolStripButton.ToolTipText = "_End_";
			this.endDisplayedToolStripButton.Click += new System.EventHandler(this.endDisplayedToolStripButton_Click);
			// 
			// helperPictureBox
			// 
			this.helperPictureBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.helperPictureBox.Location = new System.Drawing.Point(0, 171);
			this.helperPictureBox.Name = "helperPictureBox";
			this.helperPictureBox.Size = new System.Drawing.Size(759, 10);
			this.helperPictureBox.TabIndex = 48;
			this.helperPictureBox.TabStop = false;
			this.helperPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.helperPictureBox_Paint);
			this.helperPictureBox.DoubleClick += new System.EventHandler(this.helperPictureBox_DoubleClick);
			this.helperPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.helperPictureBox_MouseMove);
			this.helperPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.helperPictureBox_MouseUp);
			// 
			// rightVisuLabel
			// 
			this.rightVisuLabel.AutoSize = true;
			this.rightVisuLabel.BackColor = System.Drawing.Color.Black;
			this.rightVisuLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rightVisuLabel.ForeColor = System.Drawing.Color.DarkOrange;
			this.rightVisuLabel.Location = new System.Drawing.Point(133, 10);
			this.rightVisuLabel.Name = "rightVisuLabel";
			this.rightVisuLabel.Size = new System.Drawing.Size(11, 13);
			this.rightVisuLabel.TabIndex = 39;
			this.rightVisuLabel.Text = "]";
			this.mainToolTip.SetToolTip(this.rightVisuLabel, "_Zoom end (Click to move)_");
			// 
			// leftVisuLabel
			// 
			this.leftVisuLabel.AutoSize = true;
			this.leftVisuLabel.BackColor = System.Drawing.Color.Black;
			this.leftVisuLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.leftVisuLabel.ForeColor = System.Drawing.Color.DarkOrange;
			this.leftVisuLabel.Location = new System.Drawing.Point(102, 10);
			this.leftVisuLabel.Name = "leftVisuLabel";
			this.leftVisuLabel.Size = new System.Drawing.Size(11, 13);
			this.leftVisuLabel.TabIndex = 38;
			this.leftVisuLabel.Text = "[";
			this.mainToolTip.SetToolTip(this.leftVisuLabel, "_Zoom start (Click to move, Alt to pan)_");
			// 
			// leftAudioLabel
			// 
			this.leftAudioLabel.AutoSize = true;
			this.leftAudioLabel.BackColor = System.Drawing.Color.Black;
			this.leftAudioLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.leftAudioLabel.ForeColor = System.Drawing.Color.LightSeaGreen;
			this.leftAudioLabel.Location = new System.Drawing.Point(116, 10);
			this.leftAudioLabel.Name = "leftAudioLabel";
			this.leftAudioLabel.Size = new System.Drawing.Size(10, 13);
			this.leftAudioLabel.TabIndex = 43;
			this.leftAudioLabel.Text = "(";
			this.mainToolTip.SetToolTip(this.leftAudioLabel, "_Audio start (Ctrl+Shift+Click to move)_");
			// 
			// helperTopPictureBox
			// 
			this.helperTopPictureBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.helperTopPictureBox.Location = new System.Drawing.Point(0, 30);
			this.helperTopPictureBox.Name = "helperTopPictureBox";
			this.helperTopPictureBox.Size = new System.Drawing.Size(759, 10);
			this.helperTopPictureBox.TabIndex = 49;
			this.helperTopPictureBox.TabStop = false;
			this.helperTopPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.helperTopPictureBox_Paint);
			this.helperTopPictureBox.DoubleClick += new System.EventHandler(this.helperTopPictureBox_DoubleClick);
			this.helperTopPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.helperTopPictureBox_MouseMove);
			this.helperTopPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.helperTopPictureBox_MouseUp);
			// 
			// timeLinePictureBox
			// 
			this.timeLinePictureBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.timeLinePictureBox.Location = new System.Drawing.Point(0, 0);
			this.timeLinePictureBox.Name = "timeLinePictureBox";
			this.timeLinePictureBox.Size = new System.Drawing.Size(759, 30);
			this.timeLinePictureBox.TabIndex = 42;
			this.timeLinePictureBox.TabStop = false;
			this.timeLinePictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.timeLinePictureBox_Paint);
			this.timeLinePictureBox.DoubleClick += new System.EventHandler(this.timeLinePictureBox_DoubleClick);
			this.timeLinePictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.timeLinePictureBox_MouseClick);
			this.timeLinePictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.timeLinePictureBox_MouseMove);
			this.timeLinePictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.timeLinePictureBox_MouseUp);
			// 
			// ligneToolStrip
			// 
			this.ligneToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
			this.ligneToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.monoStereoToolStripButton,
            this.toolStripSeparator5,
            this.dataBaseToolStrip,
            this.toolStripSeparator9,
            this.addBombToolStripButton,
            this.addDelayToolStripButton,
            this.addUserToolStripButton,
            this.toolStripSeparator10,
            this.reorganisationToolStripButton});
			this.ligneToolStrip.Location = new System.Drawing.Point(0, 25);
			this.ligneToolStrip.Name = "ligneToolStrip";
			this.ligneToolStrip.Size = new System.Drawing.Size(24, 528);
			this.ligneToolStrip.TabIndex = 9;
			this.ligneToolStrip.Text = "toolStrip1";
			this.ligneToolStrip.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
			// 
			// monoStereoToolStripButton
			// 
			this.monoStereoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.monoStereoToolStripButton.Image = global::cyteVik.Properties.Resources.chart_line;
			this.monoStereoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.monoStereoToolStripButton.Name = "monoStereoToolStripButton";
			this.monoStereoToolStripButton.Size = new System.Drawing.Size(21, 20);
			this.monoStereoToolStripButton.ToolTipText = "_Mono/Stereo display_";
			this.monoStereoToolStripButton.Click += new System.EventHandler(this.monoStereoToolStripButton_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(21, 6);
			this.toolStripSeparator5.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
			// 
			// dataBaseToolStrip
			// 
			this.dataBaseToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.dataBaseToolStrip.Image = global::cyteVik.Properties.Resources.database_edit;
			this.dataBaseToolStrip.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.dataBaseToolStrip.Name = "dataBaseToolStrip";
			this.dataBaseToolStrip.Size = new System.Drawing.Size(21, 20);
			this.dataBaseToolStrip.Click += new System.EventHandler(this.dataBaseToolStrip_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(21, 6);
			this.toolStripSeparator9.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
			// 
			// addBombToolStripButton
			// 
			this.addBombToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.addBombToolStripButton.Image = global::cyteVik.Properties.Resources.wand;
			this.addBombToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addBombToolStripButton.Name = "addBombToolStripButton";
			this.addBombToolStripButton.Size = new System.Drawing.Size(21, 20);
			this.addBombToolStripButton.Text = "toolStripButton8";
			this.addBombToolStripButton.ToolTipText = "_toolStripButton8_";
			this.addBombToolStripButton.Click += new System.EventHandler(this.addBombToolStripButton_Click);
			// 
			// addDelayToolStripButton
			// 
			this.addDelayToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.addDelayToolStripButton.Image = global::cyteVik.Properties.Resources.clock;
			this.addDelayToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addDelayToolStripButton.Name = "addDelayToolStripButton";
			this.addDelayToolStripButton.Size = new System.Drawing.Size(21, 20);
			this.addDelayToolStripButton.Text = "toolStripButton9";
			this.addDelayToolStripButton.ToolTipText = "_toolStripButton9_";
			this.addDelayToolStripButton.Click += new System.EventHandler(this.addDelayToolStripButton_Click);
			// 
			// addUserToolStripButton
			// 
			this.addUserToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.addUserToolStripButton.Image = global::cyteVik.Properties.Resources.user;
			this.addUserToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addUserToolStripButton.Name = "addUserToolStripButton";
			this.addUserToolStripButton.Size = new System.Drawing.Size(21, 20);
			this.addUserToolStripButton.Text = "toolStripButton10";
			this.addUserToolStripButton.ToolTipText = "_toolStripButton10_";
			this.addUserToolStripButton.Click += new System.EventHandler(this.addUserToolStripButton_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(21, 6);
			this.toolStripSeparator10.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
			// 
			// reorganisationToolStripButton
			// 
			this.reorganisationToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.reorganisationToolStripButton.Image = global::cyteVik.Properties.Resources.table_refresh;
			this.reorganisationToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.reorganisationToolStripButton.Name = "reorganisationToolStripButton";
			this.reorganisationToolStripButton.Size = new System.Drawing.Size(21, 20);
			this.reorganisationToolStripButton.Text = "Réorganisation";
			this.reorganisationToolStripButton.ToolTipText = "_Réorganisation_";
			this.reorganisationToolStripButton.Click += new System.EventHandler(this.reorganisationToolStripButton_Click);
			// 
			// mainToolStrip
			// 
			this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProjectToolStripButton,
            this.loadProjectToolStripButton,
            this.saveProjectToolStripSplitButton,
            this.toolStripSeparator11,
            this.reportToolStripButton,
            this.exportTirToolStripButton,
            this.toolStripSeparator6,
            this.couperToolStripButton,
            this.copierToolStripButton,
            this.collerToolStripButton,
            this.toolStripSeparator7,
            this.aboutToolStripButton,
            this.helpToolStripButton,
            this.toolStripSeparator1,
            this.ouvrirMP3ToolStripButton,
            this.restartToolStripButton,
            this.rewindToolStripButton,
            this.pauseToolStripButton,
            this.playToolStripButton,
            this.stopToolStripButton,
            this.fastForwardToolStripButton,
            this.endToolStripButton,
            this.directTimeLabel,
            this.toolStripSeparator2});
			this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
			this.mainToolStrip.Name = "mainToolStrip";
			this.mainToolStrip.Size = new System.Drawing.Size(783, 25);
			this.mainToolStrip.TabIndex = 0;
			this.mainToolStrip.Text = "toolStrip1";
			// 
			// newProjectToolStripButton
			// 
			this.newProjectToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.newProjectToolStripButton.Image = global::cyteVik.Properties.Resources.database;
			this.newProjectToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.newProjectToolStripButton.Name = "newProjectToolStripButton";
			this.newProjectToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.newProjectToolStripButton.ToolTipText = "_New project_";
			this.newProjectToolStripButton.Click += new System.EventHandler(this.newProjectToolStripButton_Click);
			// 
			// loadProjectToolStripButton
			// 
			this.loadProjectToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.loadProjectToolStripButton.Image = global::cyteVik.Properties.Resources.database_go;
			this.loadProjectToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.loadProjectToolStripButton.Name = "loadProjectToolStripButton";
			this.loadProjectToolStripButton.Size = new System.Drawing.Size(32, 22);
			this.loadProjectToolStripButton.ToolTipText = "_Open existing project_";
			this.loadProjectToolStripButton.ButtonClick += new System.EventHandler(this.loadProjectToolStripButton_ButtonClick);
			// 
			// saveProjectToolStripSplitButton
			// 
			this.saveProjectToolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveProjectToolStripSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveProjectToolStripMenuItem,
            this.saveProjectAsToolStripMenuItem});
			this.saveProjectToolStripSplitButton.Image = global::cyteVik.Properties.Resources.database_save;
			this.saveProjectToolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.saveProjectToolStripSplitButton.Name = "saveProjectToolStripSplitButton";
			this.saveProjectToolStripSplitButton.Size = new System.Drawing.Size(32, 22);
			this.saveProjectToolStripSplitButton.ToolTipText = "_Save project_";
			this.saveProjectToolStripSplitButton.ButtonClick += new System.EventHandler(this.saveProjectToolStripSplitButton_ButtonClick);
			// 
			// saveProjectToolStripMenuItem
			// 
			this.saveProjectToolStripMenuItem.Image = global::cyteVik.Properties.Resources.database_save;
			this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
			this.saveProjectToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.saveProjectToolStripMenuItem.Text = "Save project";
			this.saveProjectToolStripMenuItem.ToolTipText = "_Save current project_";
			this.saveProjectToolStripMenuItem.Click += new System.EventHandler(this.saveProjectToolStripMenuItem_Click);
			// 
			// saveProjectAsToolStripMenuItem
			// 
			this.saveProjectAsToolStripMenuItem.Name = "saveProjectAsToolStripMenuItem";
			this.saveProjectAsToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.saveProjectAsToolStripMenuItem.Text = "Save project as ...";
			this.saveProjectAsToolStripMenuItem.ToolTipText = "_Save current project with a new name_";
			this.saveProjectAsToolStripMenuItem.Click += new System.EventHandler(this.saveProjectAsToolStripMenuItem_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
			// 
			// reportToolStripButton
			// 
			this.reportToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.reportToolStripButton.Image = global::cyteVik.Properties.Resources.report;
			this.reportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.reportToolStripButton.Name = "reportToolStripButton";
			this.reportToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.reportToolStripButton.ToolTipText = "_Report_";
			this.reportToolStripButton.Click += new System.EventHandler(this.reportToolStripButton_Click);
			// 
			// exportTirToolStripButton
			// 
			this.exportTirToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.exportTirToolStripButton.Image = global::cyteVik.Properties.Resources.report_disk;
			this.exportTirToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.exportTirToolStripButton.Name = "exportTirToolStripButton";
			this.exportTirToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.exportTirToolStripButton.Text = "toolStripButton11";
			this.exportTirToolStripButton.Click += new System.EventHandler(this.exportTirToolStripButton_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
			// 
			// couperToolStripButton
			// 
			this.couperToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.couperToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("couperToolStripButton.Image")));
			this.couperToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.couperToolStripButton.Name = "couperToolStripButton";
			this.couperToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.couperToolStripButton.Text = "C&ouper";
			this.couperToolStripButton.ToolTipText = "_Couper_";
			this.couperToolStripButton.Click += new System.EventHandler(this.couperToolStripButton_Click);
			// 
			// copierToolStripButton
			// 
			this.copierToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.copierToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("copierToolStripButton.Image")));
			this.copierToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.copierToolStripButton.Name = "copierToolStripButton";
			this.copierToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.copierToolStripButton.Text = "Co&pier";
			this.copierToolStripButton.ToolTipText = "_Copier_";
			this.copierToolStripButton.Click += new System.EventHandler(this.copierToolStripButton_Click);
			// 
			// collerToolStripButton
			// 
			this.collerToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.collerToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("collerToolStripButton.Image")));
			this.collerToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.collerToolStripButton.Name = "collerToolStripButton";
			this.collerToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.collerToolStripButton.Text = "Co&ller";
			this.collerToolStripButton.ToolTipText = "_Coller_";
			this.collerToolStripButton.Click += new System.EventHandler(this.collerToolStripButton_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
			// 
			// aboutToolStripButton
			// 
			this.aboutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.aboutToolStripButton.Image = global::cyteVik.Properties.Resources.information;
			this.aboutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.aboutToolStripButton.Name = "aboutToolStripButton";
			this.aboutToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.aboutToolStripButton.Text = "toolStripButton11";
			this.aboutToolStripButton.ToolTipText = "_toolStripButton11_";
			this.aboutToolStripButton.Click += new System.EventHandler(this.aboutToolStripButton_Click);
			// 
			// helpToolStripButton
			// 
			this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.helpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripButton.Image")));
			this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.helpToolStripButton.Name = "helpToolStripButton";
			this.helpToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.helpToolStripButton.Text = "&?";
			this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// ouvrirMP3ToolStripButton
			// 
			this.ouvrirMP3ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ouvrirMP3ToolStripButton.Image = global::cyteVik.Properties.Resources.folder_bell;
			this.ouvrirMP3ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ouvrirMP3ToolStripButton.Name = "ouvrirMP3ToolStripButton";
			this.ouvrirMP3ToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.ouvrirMP3ToolStripButton.Text = "&Ouvrir";
			this.ouvrirMP3ToolStripButton.ToolTipText = "_Ouvrir_";
			this.ouvrirMP3ToolStripButton.Click += new System.EventHandler(this.ouvrirToolStripButton_Click);
			// 
			// restartToolStripButton
			// 
			this.restartToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.restartToolStripButton.Image = global::cyteVik.Properties.Resources.control_start_blue;
			this.restartToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.restartToolStripButton.Name = "restartToolStripButton";
			this.restartToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.restartToolStripButton.Text = "toolStripButton1";
			this.restartToolStripButton.ToolTipText = "_Restart_";
			this.restartToolStripButton.Click += new System.EventHandler(this.restartToolStripButton_Click);
			// 
			// rewindToolStripButton
			// 
			this.rewindToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.rewindToolStripButton.Image = global::cyteVik.Properties.Resources.control_rewind_blue;
			this.rewindToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.rewindToolStripButton.Name = "rewindToolStripButton";
			this.rewindToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.rewindToolStripButton.Text = "toolStripButton2";
			this.rewindToolStripButton.ToolTipText = "_Rewind_";
			this.rewindToolStripButton.Click += new System.EventHandler(this.rewindToolStripButton_Click);
			// 
			// pauseToolStripButton
			// 
			this.pauseToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.pauseToolStripButton.Image = global::cyteVik.Properties.Resources.control_pause_blue;
			this.pauseToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.pauseToolStripButton.Name = "pauseToolStripButton";
			this.pauseToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.pauseToolStripButton.Text = "toolStripButton3";
			this.pauseToolStripButton.ToolTipText = "_Pause_";
			this.pauseToolStripButton.Click += new System.EventHandler(this.pauseToolStripButton_Click);
			// 
			// playToolStripButton
			// 
			this.playToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.playToolStripButton.Image = global::cyteVik.Properties.Resources.control_play_blue;
			this.playToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.playToolStripButton.Name = "playToolStripButton";
			this.playToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.playToolStripButton.Text = "toolStripButton4";
			this.playToolStripButton.ToolTipText = "_Play_";
			this.playToolStripButton.Click += new System.EventHandler(this.playToolStripButton_Click);
			// 
			// stopToolStripButton
			// 
			this.stopToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.stopToolStripButton.Image = global::cyteVik.Properties.Resources.control_stop_blue;
			this.stopToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.stopToolStripButton.Name = "stopToolStripButton";
			this.stopToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.stopToolStripButton.Text = "toolStripButton5";
			this.stopToolStripButton.ToolTipText = "_Stop_";
			this.stopToolStripButton.Click += new System.EventHandler(this.stopToolStripButton_Click);
			// 
			// fastForwardToolStripButton
			// 
			this.fastForwardToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.fastForwardToolStripButton.Image = global::cyteVik.Properties.Resources.control_fastforward_blue;
			this.fastForwardToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.fastForwardToolStripButton.Name = "fastForwardToolStripButton";
			this.fastForwardToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.fastForwardToolStripButton.Text = "toolStripButton6";
			this.fastForwardToolStripButton.ToolTipText = "_Fast forward_";
			this.fastForwardToolStripButton.Click += new System.EventHandler(this.fastForwardToolStripButton_Click);
			// 
			// endToolStripButton
			// 
			this.endToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.endToolStripButton.Image = global::cyteVik.Properties.Resources.control_end_blue;
			this.endToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.endToolStripButton.Name = "endToolStripButton";
			this.endToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.endToolStripButton.Text = "toolStripButton7";
			this.endToolStripButton.ToolTipText = "_End_";
			this.endToolStripButton.Click += new System.EventHandler(this.endToolStripButton_Click);
			// 
			// directTimeLabel
			// 
			this.directTimeLabel.Name = "directTimeLabel";
			this.directTimeLabel.Size = new System.Drawing.Size(58, 22);
			this.directTimeLabel.Text = "00:00:00.0";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolsSplitContainer
			// 
			this.toolsSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolsSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.toolsSplitContainer.Name = "toolsSplitContainer";
			this.toolsSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// toolsSplitContainer.Panel1
			// 
			this.toolsSplitContainer.Panel1.Controls.Add(this.mainTabControl);
			// 
			// toolsSplitContainer.Panel2
			// 
			this.toolsSplitContainer.Panel2.Controls.Add(this.toolsPropertyGrid);
			this.toolsSplitContainer.Size = new System.Drawing.Size(399, 553);
			this.toolsSplitContainer.SplitterDistance = 287;
			this.toolsSplitContainer.TabIndex = 0;
			// 
			// mainTabControl
			// 
			this.mainTabControl.Controls.Add(this.runnerTabPage);
			this.mainTabControl.Controls.Add(this.tortefenTabPage);
			this.mainTabControl.Controls.Add(this.tabPageWarnings);
			this.mainTabControl.Controls.Add(this.tabPageErrors);
			this.mainTabControl.Controls.Add(this.configurationTabPage);
			this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainTabControl.ImageList = this.mainImageList;
			this.mainTabControl.Location = new System.Drawing.Point(0, 0);
			this.mainTabControl.Name = "mainTabControl";
			this.mainTabControl.SelectedIndex = 0;
			this.mainTabControl.Size = new System.Drawing.Size(399, 287);
			this.mainTabControl.TabIndex = YSeparation;
			this.mainTabControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mainTabControl_MouseDoubleClick);
			// 
			// runnerTabPage
			// 
			this.runnerTabPage.Controls.Add(this.runnerFlowLayoutPanel);
			this.runnerTabPage.Location = new System.Drawing.Point(4, 23);
			this.runnerTabPage.Name = "runnerTabPage";
			this.runnerTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.runnerTabPage.Size = new System.Drawing.Size(391, 260);
			this.runnerTabPage.TabIndex = 0;
			this.runnerTabPage.Text = "Runner";
			this.runnerTabPage.UseVisualStyleBackColor = true;
			// 
			// runnerFlowLayoutPanel
			// 
			this.runnerFlowLayoutPanel.Controls.Add(this.nowGroupBox);
			this.runnerFlowLayoutPanel.Controls.Add(this.controlGroupBox);
			this.runnerFlowLayoutPanel.Controls.Add(this.previousEventGroupBox);
			this.runnerFlowLayoutPanel.Controls.Add(this.nextEventGroupBox);
			this.runnerFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.runnerFlowLayoutPanel.Location = new System.Drawing.Point(3, 3);
			this.runnerFlowLayoutPanel.Name = "runnerFlowLayoutPanel";
			this.runnerFlowLayoutPanel.Size = new System.Drawing.Size(385, 254);
			this.runnerFlowLayoutPanel.TabIndex = 33;
			// 
			// nowGroupBox
			// 
			this.nowGroupBox.Controls.Add(this.directTimeBigLabel);
			this.nowGroupBox.Location = new System.Drawing.Point(3, 3);
			this.nowGroupBox.Name = "nowGroupBox";
			this.nowGroupBox.Size = new System.Drawing.Size(167, 103);
			this.nowGroupBox.TabIndex = 32;
			this.nowGroupBox.TabStop = false;
			this.nowGroupBox.Text = "Maintenant";
			// 
			// directTimeBigLabel
			// 
			this.directTimeBigLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.directTimeBigLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.directTimeBigLabel.Location = new System.Drawing.Point(3, 16);
			this.directTimeBigLabel.Name = "directTimeBigLabel";
			this.directTimeBigLabel.Size = new System.Drawing.Size(161, 84);
			this.directTimeBigLabel.TabIndex = 0;
			this.directTimeBigLabel.Text = "00:00:00.0";
			this.directTimeBigLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// controlGroupBox
			// 
			this.controlGroupBox.Controls.Add(this.feuxStartButton);
			this.controlGroupBox.Controls.Add(this.feuxSimulStartButton);
			this.controlGroupBox.Controls.Add(this.cancelFireworksButton);
			this.controlGroupBox.Enabled = false;
			this.controlGroupBox.Location = new System.Drawing.Point(176, 3);
			this.controlGroupBox.Name = "controlGroupBox";
			this.controlGroupBox.Size = new System.Drawing.Size(158, 103);
			this.controlGroupBox.TabIndex = 33;
			this.controlGroupBox.TabStop = false;
			this.controlGroupBox.Text = "groupBox1";
			// 
			// feuxStartButton
			// 
			this.feuxStartButton.Image = global::cyteVik.Properties.Resources.wand;
			this.feuxStartButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.feuxStartButton.Location = new System.Drawing.Point(6, 58);
			this.feuxStartButton.Name = "feuxStartButton";
			this.feuxStartButton.Size = new System.Drawing.Size(146, 39);
			this.feuxStartButton.TabIndex = 1;
			this.feuxStartButton.Text = "feux";
			this.feuxStartButton.UseVisualStyleBackColor = true;
			this.feuxStartButton.Click += new System.EventHandler(this.feuxStartButton_Click);
			// 
			// feuxSimulStartButton
			// 
			this.feuxSimulStartButton.Location = new System.Drawing.Point(6, 18);
			this.feuxSimulStartButton.Name = "feuxSimulStartButton";
			this.feuxSimulStartButton.Size = new System.Drawing.Size(146, 30);
			this.feuxSimulStartButton.TabIndex = 0;
			this.feuxSimulStartButton.Text = "simulation";
			this.feuxSimulStartButton.UseVisualStyleBackColor = true;
			this.feuxSimulStartButton.Click += new System.EventHandler(this.feuxSimulStartButton_Click);
			// 
			// cancelFireworksButton
			// 
			this.cancelFireworksButton.Location = new System.Drawing.Point(6, 16);
			this.cancelFireworksButton.Name = "cancelFireworksButton";
			this.cancelFireworksButton.Size = new System.Drawing.Size(146, 81);
			this.cancelFireworksButton.TabIndex = 2;
			this.cancelFireworksButton.Text = "cancel";
			this.cancelFireworksButton.UseVisualStyleBackColor = true;
			this.cancelFireworksButton.Visible = false;
			this.cancelFireworksButton.Click += new System.EventHandler(this.cancelFireworksButton_Click);
			// 
			// previousEventGroupBox
			// 
			this.previousEventGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.previousEventGroupBox.Controls.Add(this.previousEventLabel);
			this.previousEventGroupBox.Location = new System.Drawing.Point(3, 112);
			this.previousEventGroupBox.Name = "previousEventGroupBox";
			this.previousEventGroupBox.Size = new System.Drawing.Size(331, 58);
			this.previousEventGroupBox.TabIndex = 30;
			this.previousEventGroupBox.TabStop = false;
			this.previousEventGroupBox.Text = "Evènement précédent";
			// 
			// previousEventLabel
			// 
			this.previousEventLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previousEventLabel.Location = new System.Drawing.Point(3, 16);
			this.previousEventLabel.Name = "previousEventLabel";
			this.previousEventLabel.Size = new System.Drawing.Size(325, 39);
			this.previousEventLabel.TabIndex = 27;
			this.previousEventLabel.Text = "current Event";
			// 
			// nextEventGroupBox
			// 
			this.nextEventGroupBox.Controls.Add(this.nextEventLabel);
			this.nextEventGroupBox.Controls.Add(this.countDownLabel);
			this.nextEventGroupBox.Location = new System.Drawing.Point(3, 176);
			this.nextEventGroupBox.Name = "nextEventGroupBox";
			this.nextEventGroupBox.Size = new System.Drawing.Size(331, 59);
			this.nextEventGroupBox.TabIndex = 31;
			this.nextEventGroupBox.TabStop = false;
			this.nextEventGroupBox.Text = "Prochain évènement";
			// 
			// nextEventLabel
			// 
			this.nextEventLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nextEventLabel.Location = new System.Drawing.Point(3, 16);
			this.nextEventLabel.Name = "nextEventLabel";
			this.nextEventLabel.Size = new System.Drawing.Size(213, 40);
			this.nextEventLabel.TabIndex = 29;
			this.nextEventLabel.Text = "next event";
			// 
			// countDownLabel
			// 
			this.countDownLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.countDownLabel.Dock = System.Windows.Forms.DockStyle.Right;
			this.countDownLabel.Location = new System.Drawing.Point(216, 16);
			this.countDownLabel.Name = "countDownLabel";
			this.countDownLabel.Size = new System.Drawing.Size(112, 40);
			this.countDownLabel.TabIndex = 30;
			this.countDownLabel.Text = "00:00:00.0";
			this.countDownLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tortefenTabPage
			// 
			this.tortefenTabPage.Controls.Add(this.progStartButton);
			this.tortefenTabPage.Controls.Add(this.infoEEPROMButton);
			this.tortefenTabPage.Controls.Add(this.finConnexionButton);
			this.tortefenTabPage.Controls.Add(this.demandeConnexionButton);
			this.tortefenTabPage.Controls.Add(this.verifConnectButton);
			this.tortefenTabPage.Controls.Add(this.voieNumericUpDown);
			this.tortefenTabPage.Controls.Add(this.cmdTirPcButton);
			this.tortefenTabPage.Controls.Add(this.modeTirPcButton);
			this.tortefenTabPage.Controls.Add(this.label13);
			this.tortefenTabPage.Controls.Add(this.readEEPROMButton);
			this.tortefenTabPage.Controls.Add(this.eepromNumericUpDown);
			this.tortefenTabPage.Controls.Add(this.getInfoTortefenButton);
			this.tortefenTabPage.Controls.Add(this.logTextBox);
			this.tortefenTabPage.Font = new System.Drawing.Font("Courier New", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tortefenTabPage.Location = new System.Drawing.Point(4, 23);
			this.tortefenTabPage.Name = "tortefenTabPage";
			this.tortefenTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.tortefenTabPage.Size = new System.Drawing.Size(391, 260);
			this.tortefenTabPage.TabIndex = 1;
			this.tortefenTabPage.Text = "Tortefen";
			this.tortefenTabPage.UseVisualStyleBackColor = true;
			// 
			// progStartButton
			// 
			this.progStartButton.Location = new System.Drawing.Point(272, 64);
			this.progStartButton.Name = "progStartButton";
			this.progStartButton.Size = new System.Drawing.Size(111, 78);
			this.progStartButton.TabIndex = 3;
			this.progStartButton.Text = "_programmation tortefen_";
			this.progStartButton.UseVisualStyleBackColor = true;
			this.progStartButton.Click += new System.EventHandler(this.progStartButton_Click);
			// 
			// infoEEPROMButton
			// 
			this.infoEEPROMButton.Location = new System.Drawing.Point(194, 219);
			this.infoEEPROMButton.Name = "infoEEPROMButton";
			this.infoEEPROMButton.Size = new System.Drawing.Size(74, 23);
			this.infoEEPROMButton.TabIndex = YEvents;
			this.infoEEPROMButton.Text = "Info EEPROM";
			this.infoEEPROMButton.UseVisualStyleBackColor = true;
			this.infoEEPROMButton.Click += new System.EventHandler(this.infoEEPROMButton_Click);
			// 
			// finConnexionButton
			// 
			this.finConnexionButton.Location = new System.Drawing.Point(221, 3);
			this.finConnexionButton.Name = "finConnexionButton";
			this.finConnexionButton.Size = new System.Drawing.Size(45, 23);
			this.finConnexionButton.TabIndex = 13;
			this.finConnexionButton.Text = "FinCon";
			this.finConnexionButton.UseVisualStyleBackColor = true;
			this.finConnexionButton.Click += new System.EventHandler(this.finConnexionButton_Click);
			// 
			// demandeConnexionButton
			// 
			this.demandeConnexionButton.Location = new System.Drawing.Point(169, 3);
			this.demandeConnexionButton.Name = "demandeConnexionButton";
			this.demandeConnexionButton.Size = new System.Drawing.Size(46, 23);
			this.demandeConnexionButton.TabIndex = 12;
			this.demandeConnexionButton.Text = "ConApp";
			this.demandeConnexionButton.UseVisualStyleBackColor = true;
			this.demandeConnexionButton.Click += new System.EventHandler(this.demandeConnexionButton_Click);
			// 
			// verifConnectButton
			// 
			this.verifConnectButton.Location = new System.Drawing.Point(239, 195);
			this.verifConnectButton.Name = "verifConnectButton";
			this.verifConnectButton.Size = new System.Drawing.Size(31, 23);
			this.verifConnectButton.TabIndex = 11;
			this.verifConnectButton.Text = "?";
			this.verifConnectButton.UseVisualStyleBackColor = true;
			this.verifConnectButton.Click += new System.EventHandler(this.verifConnectButton_Click);
			// 
			// voieNumericUpDown
			// 
			this.voieNumericUpDown.Location = new System.Drawing.Point(90, 195);
			this.voieNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.voieNumericUpDown.Name = "voieNumericUpDown";
			this.voieNumericUpDown.Size = new System.Drawing.Size(54, 18);
			this.voieNumericUpDown.TabIndex = 10;
			// 
			// cmdTirPcButton
			// 
			this.cmdTirPcButton.Location = new System.Drawing.Point(150, 195);
			this.cmdTirPcButton.Name = "cmdTirPcButton";
			this.cmdTirPcButton.Size = new System.Drawing.Size(75, 23);
			this.cmdTirPcButton.TabIndex = 9;
			this.cmdTirPcButton.Text = "CmdTirPc";
			this.cmdTirPcButton.UseVisualStyleBackColor = true;
			this.cmdTirPcButton.Click += new System.EventHandler(this.cmdTirPcButton_Click);
			// 
			// modeTirPcButton
			// 
			this.modeTirPcButton.Location = new System.Drawing.Point(9, 195);
			this.modeTirPcButton.Name = "modeTirPcButton";
			this.modeTirPcButton.Size = new System.Drawing.Size(75, 23);
			this.modeTirPcButton.TabIndex = 7;
			this.modeTirPcButton.Text = "ModeTirPc";
			this.modeTirPcButton.UseVisualStyleBackColor = true;
			this.modeTirPcButton.Click += new System.EventHandler(this.modeTirPcButton_Click);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(12, 228);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(15, 12);
			this.label13.TabIndex = 6;
			this.label13.Text = "0x";
			// 
			// readEEPROMButton
			// 
			this.readEEPROMButton.Location = new System.Drawing.Point(90, 219);
			this.readEEPROMButton.Name = "readEEPROMButton";
			this.readEEPROMButton.Size = new System.Drawing.Size(75, 23);
			this.readEEPROMButton.TabIndex = 5;
			this.readEEPROMButton.Text = "Read eeprom";
			this.readEEPROMButton.UseVisualStyleBackColor = true;
			this.readEEPROMButton.Click += new System.EventHandler(this.readEEPROMButton_Click);
			// 
			// eepromNumericUpDown
			// 
			this.eepromNumericUpDown.Hexadecimal = true;
			this.eepromNumericUpDown.Location = new System.Drawing.Point(30, 224);
			this.eepromNumericUpDown.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
			this.eepromNumericUpDown.Name = "eepromNumericUpDown";
			this.eepromNumericUpDown.Size = new System.Drawing.Size(54, 18);
			this.eepromNumericUpDown.TabIndex = 4;
			this.eepromNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// getInfoTortefenButton
			// 
			this.getInfoTortefenButton.Location = new System.Drawing.Point(9, 3);
			this.getInfoTortefenButton.Name = "getInfoTortefenButton";
			this.getInfoTortefenButton.Size = new System.Drawing.Size(97, 23);
			this.getInfoTortefenButton.TabIndex = 2;
			this.getInfoTortefenButton.Text = "Info tortefen ?";
			this.getInfoTortefenButton.UseVisualStyleBackColor = true;
			this.getInfoTortefenButton.Click += new System.EventHandler(this.getInfoTortefenButton_Click);
			// 
			// logTextBox
			// 
			this.logTextBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.logTextBox.Location = new System.Drawing.Point(5, 29);
			this.logTextBox.Multiline = true;
			this.logTextBox.Name = "logTextBox";
			this.logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.logTextBox.Size = new System.Drawing.Size(261, 160);
			this.logTextBox.TabIndex = 1;
			// 
			// tabPageWarnings
			// 
			this.tabPageWarnings.Controls.Add(this.warningTextBox);
			this.tabPageWarnings.ImageIndex = 6;
			this.tabPageWarnings.Location = new System.Drawing.Point(4, 23);
			this.tabPageWarnings.Name = "tabPageWarnings";
			this.tabPageWarnings.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageWarnings.Size = new System.Drawing.Size(391, 260);
			this.tabPageWarnings.TabIndex = 2;
			this.tabPageWarnings.Text = "Warnings";
			this.tabPageWarnings.UseVisualStyleBackColor = true;
			// 
			// warningTextBox
			// 
			this.warningTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.warningTextBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.warningTextBox.Location = new System.Drawing.Point(3, 3);
			this.warningTextBox.Multiline = true;
			this.warningTextBox.Name = "warningTextBox";
			this.warningTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.warningTextBox.Size = new System.Drawing.Size(385, 254);
			this.warningTextBox.TabIndex = 0;
			// 
			// tabPageErrors
			// 
			this.tabPageErrors.Controls.Add(this.errorTextBox);
			this.tabPageErrors.ImageIndex = 7;
			this.tabPageErrors.Location = new System.Drawing.Point(4, 23);
			this.tabPageErrors.Name = "tabPageErrors";
			this.tabPageErrors.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageErrors.Size = new System.Drawing.Size(391, 260);
			this.tabPageErrors.TabIndex = 3;
			this.tabPageErrors.Text = "Errors";
			this.tabPageErrors.UseVisualStyleBackColor = true;
			// 
			// errorTextBox
			// 
			this.errorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.errorTextBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.errorTextBox.Location = new System.Drawing.Point(3, 3);
			this.errorTextBox.Multiline = true;
			this.errorTextBox.Name = "errorTextBox";
			this.errorTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.errorTextBox.Size = new System.Drawing.Size(385, 254);
			this.errorTextBox.TabIndex = 1;
			// 
			// configurationTabPage
			// 
			this.configurationTabPage.Controls.Add(this.configurationFlowLayoutPanel);
			this.configurationTabPage.ImageIndex = 8;
			this.configurationTabPage.Location = new System.Drawing.Point(4, 23);
			this.configurationTabPage.Name = "configurationTabPage";
			this.configurationTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.configurationTabPage.Size = new System.Drawing.Size(391, 260);
			this.configurationTabPage.TabIndex = 4;
			this.configurationTabPage.Text = "Configuration";
			this.configurationTabPage.UseVisualStyleBackColor = true;
			// 
			// configurationFlowLayoutPanel
			// 
			this.configurationFlowLayoutPanel.Controls.Add(this.languageGroupBox);
			this.configurationFlowLayoutPanel.Controls.Add(this.tortefenGroupBox);
			this.configurationFlowLayoutPanel.Controls.Add(this.autoSaveGroupBox);
			this.configurationFlowLayoutPanel.Controls.Add(this.audioGroupBox);
			this.configurationFlowLayoutPanel.Controls.Add(this.settingsGroupBox);
			this.configurationFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.configurationFlowLayoutPanel.Location = new System.Drawing.Point(3, 3);
			this.configurationFlowLayoutPanel.Name = "configurationFlowLayoutPanel";
			this.configurationFlowLayoutPanel.Size = new System.Drawing.Size(385, 254);
			this.configurationFlowLayoutPanel.TabIndex = 3;
			// 
			// languageGroupBox
			// 
			this.languageGroupBox.Controls.Add(this.cultureComboBox);
			this.languageGroupBox.Location = new System.Drawing.Point(3, 3);
			this.languageGroupBox.Name = "languageGroupBox";
			this.languageGroupBox.Size = new System.Drawing.Size(230, 58);
			this.languageGroupBox.TabIndex = 2;
			this.languageGroupBox.TabStop = false;
			this.languageGroupBox.Text = "Culture";
			// 
			// cultureComboBox
			// 
			this.cultureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cultureComboBox.FormattingEnabled = true;
			this.cultureComboBox.Location = new System.Drawing.Point(15, 19);
			this.cultureComboBox.Name = "cultureComboBox";
			this.cultureComboBox.Size = new System.Drawing.Size(202, 21);
			this.cultureComboBox.TabIndex = 1;
			this.cultureComboBox.SelectedIndexChanged += new System.EventHandler(this.cultureComboBox_SelectedIndexChanged);
			// 
			// settingsGroupBox
			// 
			this.settingsGroupBox.Controls.Add(this.labelInterBomb);
			this.settingsGroupBox.Controls.Add(this.labelOxy);
			this.settingsGroupBox.Controls.Add(this.numericUpDownInterBomb);
			this.settingsGroupBox.Controls.Add(this.numericUpDownTortefen);
			this.settingsGroupBox.Controls.Add(this.usePreTimeCheckBox);
			this.settingsGroupBox.Location = new System.Drawing.Point(159, 148);
			this.settingsGroupBox.Name = "settingsGroupBox";
			this.settingsGroupBox.Size = new System.Drawing.Size(168, 93);
			this.settingsGroupBox.TabIndex = 5;
			this.settingsGroupBox.TabStop = false;
			this.settingsGroupBox.Text = "groupBox1";
			// 
			// usePreTimeCheckBox
			// 
			this.usePreTimeCheckBox.AutoSize = true;
			this.usePreTimeCheckBox.Location = new System.Drawing.Point(10, 19);
			this.usePreTimeCheckBox.Name = "usePreTimeCheckBox";
			this.usePreTimeCheckBox.Size = new System.Drawing.Size(95, 17);
			this.usePreTimeCheckBox.TabIndex = 0;
			this.usePreTimeCheckBox.Text = "_use pre time_";
			this.usePreTimeCheckBox.UseVisualStyleBackColor = true;
			this.usePreTimeCheckBox.CheckedChanged += new System.EventHandler(this.usePreTimeCheckBox_CheckedChanged);
			// 
			// tortefenGroupBox
			// 
			this.tortefenGroupBox.Controls.Add(this.checkButton);
			this.tortefenGroupBox.Controls.Add(this.portLabel);
			this.tortefenGroupBox.Controls.Add(this.portComboBox);
			this.tortefenGroupBox.Location = new System.Drawing.Point(3, 67);
			this.tortefenGroupBox.Name = "tortefenGroupBox";
			this.tortefenGroupBox.Size = new System.Drawing.Size(230, 75);
			this.tortefenGroupBox.TabIndex = 3;
			this.tortefenGroupBox.TabStop = false;
			this.tortefenGroupBox.Text = "groupBox1";
			// 
			// checkButton
			// 
			this.checkButton.Location = new System.Drawing.Point(15, 46);
			this.checkButton.Name = "checkButton";
			this.checkButton.Size = new System.Drawing.Size(202, 23);
			this.checkButton.TabIndex = 4;
			this.checkButton.Text = "button1";
			this.checkButton.UseVisualStyleBackColor = true;
			this.checkButton.Click += new System.EventHandler(this.checkButton_Click);
			// 
			// portLabel
			// 
			this.portLabel.Location = new System.Drawing.Point(12, 22);
			this.portLabel.Name = "portLabel";
			this.portLabel.Size = new System.Drawing.Size(112, 18);
			this.portLabel.TabIndex = 3;
			this.portLabel.Text = "Port";
			this.portLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// portComboBox
			// 
			this.portComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.portComboBox.FormattingEnabled = true;
			this.portComboBox.Location = new System.Drawing.Point(130, 19);
			this.portComboBox.Name = "portComboBox";
			this.portComboBox.Size = new System.Drawing.Size(87, 21);
			this.portComboBox.TabIndex = 0;
			this.portComboBox.SelectedIndexChanged += new System.EventHandler(this.portComboBox_SelectedIndexChanged);
			// 
			// autoSaveGroupBox
			// 
			this.autoSaveGroupBox.Controls.Add(this.autoSaveComboBox);
			this.autoSaveGroupBox.Location = new System.Drawing.Point(239, 67);
			this.autoSaveGroupBox.Name = "autoSaveGroupBox";
			this.autoSaveGroupBox.Size = new System.Drawing.Size(88, 67);
			this.autoSaveGroupBox.TabIndex = 4;
			this.autoSaveGroupBox.TabStop = false;
			this.autoSaveGroupBox.Text = "groupBox1";
			// 
			// autoSaveComboBox
			// 
			this.autoSaveComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.autoSaveComboBox.FormattingEnabled = true;
			this.autoSaveComboBox.Items.AddRange(new object[] {
            "Never",
            "5",
            "10",
            "30"});
			this.autoSaveComboBox.Location = new System.Drawing.Point(10, 22);
			this.autoSaveComboBox.Name = "autoSaveComboBox";
			this.autoSaveComboBox.Size = new System.Drawing.Size(63, 21);
			this.autoSaveComboBox.TabIndex = 0;
			this.autoSaveComboBox.SelectedIndexChanged += new System.EventHandler(this.autoSaveComboBox_SelectedIndexChanged);
			// 
			// audioGroupBox
			// 
			this.audioGroupBox.Controls.Add(this.audioStartTextBox);
			this.audioGroupBox.Location = new System.Drawing.Point(3, 148);
			this.audioGroupBox.Name = "audioGroupBox";
			this.audioGroupBox.Size = new System.Drawing.Size(150, 53);
			this.audioGroupBox.TabIndex = 6;
			this.audioGroupBox.TabStop = false;
			this.audioGroupBox.Text = "audioGroupBox";
			// 
			// audioStartTextBox
			// 
			this.audioStartTextBox.Location = new System.Drawing.Point(15, 19);
			this.audioStartTextBox.Name = "audioStartTextBox";
			this.audioStartTextBox.Size = new System.Drawing.Size(121, 20);
			this.audioStartTextBox.TabIndex = 0;
			this.audioStartTextBox.Enter += new System.EventHandler(this.audioStartTextBox_Enter);
			this.audioStartTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.audioStartTextBox_KeyUp);
			this.audioStartTextBox.Leave += new System.EventHandler(this.audioStartTextBox_Leave);
			// 
			// mainImageList
			// 
			this.mainImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mainImageList.ImageStream")));
			this.mainImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.mainImageList.Images.SetKeyName(0, "clock.png");
			this.mainImageList.Images.SetKeyName(1, "clock_go.png");
			this.mainImageList.Images.SetKeyName(2, "user.png");
			this.mainImageList.Images.SetKeyName(3, "user_go.png");
			this.mainImageList.Images.SetKeyName(4, "wand.png");
			this.mainImageList.Images.SetKeyName(5, "bullet_star.png");
			this.mainImageList.Images.SetKeyName(6, "error.png");
			this.mainImageList.Images.SetKeyName(7, "exclamation.png");
			this.mainImageList.Images.SetKeyName(8, "wrench.png");
			// 
			// toolsPropertyGrid
			// 
			this.toolsPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolsPropertyGrid.Location = new System.Drawing.Point(0, 0);
			this.toolsPropertyGrid.Name = "toolsPropertyGrid";
			this.toolsPropertyGrid.Size = new System.Drawing.Size(399, 262);
			this.toolsPropertyGrid.TabIndex = 0;
			this.toolsPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.toolsPropertyGrid_PropertyValueChanged);
			this.toolsPropertyGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.toolsPropertyGrid_MouseClick);
			this.toolsPropertyGrid.Validated += new System.EventHandler(this.toolsPropertyGrid_Validated);
			// 
			// mp3OpenFileDialog
			// 
			this.mp3OpenFileDialog.Filter = "All supported audio files (*.mp3;*.wav)|*.mp3;*.wav|mp3 file (*.mp3)|*.mp3|wav f" +
    "iles (*.wav)|*.wav";
			this.mp3OpenFileDialog.Title = "Select an mp3 file";
			// 
			// runnerTimer
			// 
			this.runnerTimer.Interval = 20;
			this.runnerTimer.Tick += new System.EventHandler(this.runnerTimer_Tick);
			// 
			// oxySerialPort
			// 
			this.oxySerialPort.Parity = System.IO.Ports.Parity.Even;
			this.oxySerialPort.ReadTimeout = 2000;
			this.oxySerialPort.WriteTimeout = 2000;
			// 
			// projectSaveFileDialog
			// 
			this.projectSaveFileDialog.DefaultExt = "zip_opc";
			this.projectSaveFileDialog.Filter = "Tortefen project file (*.zip_opc)|*.zip_opc";
			this.projectSaveFileDialog.Title = "Save project as ...";
			// 
			// projectOpenFileDialog
			// 
			this.projectOpenFileDialog.DefaultExt = "zip_opc";
			this.projectOpenFileDialog.Filter = "Tortefen project file (*.zip_opc)|*.zip_opc";
			this.projectOpenFileDialog.Title = "Open file";
			// 
			// timerBackup
			// 
			this.timerBackup.Enabled = true;
			this.timerBackup.Interval = 300000;
			this.timerBackup.Tick += new System.EventHandler(this.timerBackup_Tick);
			// 
			// reportSaveFileDialog
			// 
			this.reportSaveFileDialog.DefaultExt = "html";
			this.reportSaveFileDialog.Filter = "Report file (*.html)|*.html";
			// 
			// tirSaveFileDialog
			// 
			this.tirSaveFileDialog.DefaultExt = "tir";
			// 
			// positionTimer
			// 
			this.positionTimer.Interval = 1000;
			this.positionTimer.Tick += new System.EventHandler(this.positionTimer_Tick);
			// 
			// numericUpDownTortefen
			// 
			this.numericUpDownTortefen.DecimalPlaces = 2;
			this.numericUpDownTortefen.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numericUpDownTortefen.Location = new System.Drawing.Point(99, 42);
			this.numericUpDownTortefen.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.numericUpDownTortefen.Name = "numericUpDownTortefen";
			this.numericUpDownTortefen.Size = new System.Drawing.Size(63, 20);
			this.numericUpDownTortefen.TabIndex = 1;
			this.numericUpDownTortefen.ValueChanged += new System.EventHandler(this.numericUpDownTortefen_ValueChanged);
			// 
			// numericUpDownInterBomb
			// 
			this.numericUpDownInterBomb.DecimalPlaces = 2;
			this.numericUpDownInterBomb.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numericUpDownInterBomb.Location = new System.Drawing.Point(99, 68);
			this.numericUpDownInterBomb.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.numericUpDownInterBomb.Name = "numericUpDownInterBomb";
			this.numericUpDownInterBomb.Size = new System.Drawing.Size(63, 20);
			this.numericUpDownInterBomb.TabIndex = 2;
			this.numericUpDownInterBomb.ValueChanged += new System.EventHandler(this.numericUpDownInterBomb_ValueChanged);
			// 
			// labelOxy
			// 
			this.labelOxy.AutoSize = true;
			this.labelOxy.Location = new System.Drawing.Point(11, 44);
			this.labelOxy.Name = "labelOxy";
			this.labelOxy.Size = new System.Drawing.Size(35, 13);
			this.labelOxy.TabIndex = 3;
			this.labelOxy.Text = "label1";
			// 
			// labelInterBomb
			// 
			this.labelInterBomb.AutoSize = true;
			this.labelInterBomb.Location = new System.Drawing.Point(11, 70);
			this.labelInterBomb.Name = "labelInterBomb";
			this.labelInterBomb.Size = new System.Drawing.Size(67, 13);
			this.labelInterBomb.TabIndex = 4;
			this.labelInterBomb.Text = "Delay min (s)";
			// 
			// mainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1186, 553);
			this.Controls.Add(this.mainSplitContainer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "mainForm";
			this.Text = "Tortefen Pyromusical Creator";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
			this.Shown += new System.EventHandler(this.mainForm_Shown);
			this.SizeChanged += new System.EventHandler(this.mainForm_SizeChanged);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mainForm_KeyDown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mainForm_KeyUp);
			this.mainSplitContainer.Panel1.ResumeLayout(false);
			this.mainSplitContainer.Panel1.PerformLayout();
			this.mainSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
			this.mainSplitContainer.ResumeLayout(false);
			this.ligneContextMenuStrip.ResumeLayout(false);
			this.fondTimeLinePanel.ResumeLayout(false);
			this.fondTimeLinePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.audioPictureBox)).EndInit();
			this.audioToolStrip.ResumeLayout(false);
			this.audioToolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.helperPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helperTopPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeLinePictureBox)).EndInit();
			this.ligneToolStrip.ResumeLayout(false);
			this.ligneToolStrip.PerformLayout();
			this.mainToolStrip.ResumeLayout(false);
			this.mainToolStrip.PerformLayout();
			this.toolsSplitContainer.Panel1.ResumeLayout(false);
			this.toolsSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolsSplitContainer)).EndInit();
			this.toolsSplitContainer.ResumeLayout(false);
			this.mainTabControl.ResumeLayout(false);
			this.runnerTabPage.ResumeLayout(false);
			this.runnerFlowLayoutPanel.ResumeLayout(false);
			this.nowGroupBox.ResumeLayout(false);
			this.controlGroupBox.ResumeLayout(false);
			this.previousEventGroupBox.ResumeLayout(false);
			this.nextEventGroupBox.ResumeLayout(false);
			this.tortefenTabPage.ResumeLayout(false);
			this.tortefenTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.voieNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eepromNumericUpDown)).EndInit();
			this.tabPageWarnings.ResumeLayout(false);
			this.tabPageWarnings.PerformLayout();
			this.tabPageErrors.ResumeLayout(false);
			this.tabPageErrors.PerformLayout();
			this.configurationTabPage.ResumeLayout(false);
			this.configurationFlowLayoutPanel.ResumeLayout(false);
			this.languageGroupBox.ResumeLayout(false);
			this.settingsGroupBox.ResumeLayout(false);
			this.settingsGroupBox.PerformLayout();
			this.tortefenGroupBox.ResumeLayout(false);
			this.autoSaveGroupBox.ResumeLayout(false);
			this.audioGroupBox.ResumeLayout(false);
			this.audioGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTortefen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterBomb)).EndInit();
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.SplitContainer mainSplitContainer;
		private NAudio.Gui.VolumeSlider mp3VolumeSlider;
		private System.Windows.Forms.Panel topsPanel;
		private System.Windows.Forms.ContextMenuStrip ligneContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem addBombToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addDelayToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addUserToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem couperTirToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copierTirToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem collerTirToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem supprimerTirToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripMenuItem centerIciToolStripMenuItem;
		private System.Windows.Forms.Panel fondTimeLinePanel;
		private System.Windows.Forms.Label visuStopLabel;
		private System.Windows.Forms.Label startLabel;
		private System.Windows.Forms.Label stopLabel;
		private System.Windows.Forms.Label visuStartLabel;
		private System.Windows.Forms.Label AudioLabel;
		private System.Windows.Forms.PictureBox audioPictureBox;
		private System.Windows.Forms.ToolStrip audioToolStrip;
		private System.Windows.Forms.ToolStripButton zoomAllToolStripButton;
		private System.Windows.Forms.ToolStripButton zoomInToolStripButton;
		private System.Windows.Forms.ToolStripButton zoomOutToolStripButton;
		private System.Windows.Forms.ToolStripButton shiftLeftToolStripButton;
		private System.Windows.Forms.ToolStripButton shiftRightToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripButton restartDisplayedToolStripButton;
		private System.Windows.Forms.ToolStripButton rewindDisplayedToolStripButton;
		private System.Windows.Forms.ToolStripButton pauseDisplayedToolStripButton;
		private System.Windows.Forms.ToolStripButton playDisplayedToolStripButton;
		private System.Windows.Forms.ToolStripButton stopDisplayedToolStripButton;
		private System.Windows.Forms.ToolStripButton fastForwardDisplayedToolStripButton;
		private System.Windows.Forms.ToolStripButton endDisplayedToolStripButton;
		private System.Windows.Forms.PictureBox helperPictureBox;
		private System.Windows.Forms.Label rightVisuLabel;
		private System.Windows.Forms.Label leftVisuLabel;
		private System.Windows.Forms.Label leftAudioLabel;
		private System.Windows.Forms.PictureBox helperTopPictureBox;
		private System.Windows.Forms.PictureBox timeLinePictureBox;
		private System.Windows.Forms.ToolStrip ligneToolStrip;
		private System.Windows.Forms.ToolStripButton monoStereoToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton dataBaseToolStrip;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripButton addBombToolStripButton;
		private System.Windows.Forms.ToolStripButton addDelayToolStripButton;
		private System.Windows.Forms.ToolStripButton addUserToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripButton reorganisationToolStripButton;
		private System.Windows.Forms.ToolStrip mainToolStrip;
		private System.Windows.Forms.ToolStripButton newProjectToolStripButton;
		private System.Windows.Forms.ToolStripSplitButton loadProjectToolStripButton;
		private System.Windows.Forms.ToolStripSplitButton saveProjectToolStripSplitButton;
		private System.Windows.Forms.ToolStripMenuItem saveProjectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveProjectAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripButton reportToolStripButton;
		private System.Windows.Forms.ToolStripButton exportTirToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripButton couperToolStripButton;
		private System.Windows.Forms.ToolStripButton copierToolStripButton;
		private System.Windows.Forms.ToolStripButton collerToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton aboutToolStripButton;
		private System.Windows.Forms.ToolStripButton helpToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton ouvrirMP3ToolStripButton;
		private System.Windows.Forms.ToolStripButton restartToolStripButton;
		private System.Windows.Forms.ToolStripButton rewindToolStripButton;
		private System.Windows.Forms.ToolStripButton pauseToolStripButton;
		private System.Windows.Forms.ToolStripButton playToolStripButton;
		private System.Windows.Forms.ToolStripButton stopToolStripButton;
		private System.Windows.Forms.ToolStripButton fastForwardToolStripButton;
		private System.Windows.Forms.ToolStripButton endToolStripButton;
		private System.Windows.Forms.ToolStripLabel directTimeLabel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.SplitContainer toolsSplitContainer;
		private System.Windows.Forms.TabControl mainTabControl;
		private System.Windows.Forms.TabPage runnerTabPage;
		private System.Windows.Forms.FlowLayoutPanel runnerFlowLayoutPanel;
		private System.Windows.Forms.GroupBox nowGroupBox;
		private System.Windows.Forms.Label directTimeBigLabel;
		private System.Windows.Forms.GroupBox controlGroupBox;
		private System.Windows.Forms.Button feuxStartButton;
		private System.Windows.Forms.Button feuxSimulStartButton;
		private System.Windows.Forms.Button cancelFireworksButton;
		private System.Windows.Forms.GroupBox previousEventGroupBox;
		private System.Windows.Forms.Label previousEventLabel;
		private System.Windows.Forms.GroupBox nextEventGroupBox;
		private System.Windows.Forms.Label nextEventLabel;
		private System.Windows.Forms.Label countDownLabel;
		private System.Windows.Forms.TabPage tortefenTabPage;
		private System.Windows.Forms.Button progStartButton;
		private System.Windows.Forms.Button infoEEPROMButton;
		private System.Windows.Forms.Button finConnexionButton;
		private System.Windows.Forms.Button demandeConnexionButton;
		private System.Windows.Forms.Button verifConnectButton;
		private System.Windows.Forms.NumericUpDown voieNumericUpDown;
		private System.Windows.Forms.Button cmdTirPcButton;
		private System.Windows.Forms.Button modeTirPcButton;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button readEEPROMButton;
		private System.Windows.Forms.NumericUpDown eepromNumericUpDown;
		private System.Windows.Forms.Button getInfoTortefenButton;
		private System.Windows.Forms.TextBox logTextBox;
		private System.Windows.Forms.TabPage tabPageWarnings;
		private System.Windows.Forms.TextBox warningTextBox;
		private System.Windows.Forms.TabPage tabPageErrors;
		private System.Windows.Forms.TextBox errorTextBox;
		private System.Windows.Forms.TabPage configurationTabPage;
		private System.Windows.Forms.FlowLayoutPanel configurationFlowLayoutPanel;
		private System.Windows.Forms.GroupBox languageGroupBox;
		private System.Windows.Forms.ComboBox cultureComboBox;
		private System.Windows.Forms.GroupBox settingsGroupBox;
		private System.Windows.Forms.CheckBox usePreTimeCheckBox;
		private System.Windows.Forms.GroupBox tortefenGroupBox;
		private System.Windows.Forms.Button checkButton;
		private System.Windows.Forms.Label portLabel;
		private System.Windows.Forms.ComboBox portComboBox;
		private System.Windows.Forms.GroupBox autoSaveGroupBox;
		private System.Windows.Forms.ComboBox autoSaveComboBox;
		private System.Windows.Forms.GroupBox audioGroupBox;
		private System.Windows.Forms.TextBox audioStartTextBox;
		private System.Windows.Forms.ImageList mainImageList;
		private System.Windows.Forms.PropertyGrid toolsPropertyGrid;
		private System.Windows.Forms.OpenFileDialog mp3OpenFileDialog;
		private System.Windows.Forms.Timer runnerTimer;
		private System.Windows.Forms.ToolTip mainToolTip;
		private System.IO.Ports.SerialPort oxySerialPort;
		private System.Windows.Forms.SaveFileDialog projectSaveFileDialog;
		private System.Windows.Forms.OpenFileDialog projectOpenFileDialog;
		private System.Windows.Forms.Timer timerBackup;
		private System.Windows.Forms.SaveFileDialog reportSaveFileDialog;
		private System.Windows.Forms.SaveFileDialog tirSaveFileDialog;
		private System.Windows.Forms.Timer positionTimer;
		private System.Windows.Forms.NumericUpDown numericUpDownTortefen;
		private System.Windows.Forms.NumericUpDown numericUpDownInterBomb;
		private System.Windows.Forms.Label labelOxy;
		private System.Windows.Forms.Label labelInterBomb;
	}
}

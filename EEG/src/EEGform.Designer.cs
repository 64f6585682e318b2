using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
 
using XMLconfigLib;
using MindWaveIF;

using EEGlibrary; 

namespace EEG {
   public partial class EEGform: Form {
      // winform classes
      Button connectButton;
      StatusStrip statusStrip1;
      ToolStripStatusLabel statusLabel;
      Label label1;
      ProgressBar signalStrength;
      Label connectStatusLabel;
      OpenFileDialog openFileDialog1;
      PictureBox connectPictureBox;
      ErrorProvider errorProvider;
      Label elapsedTimeLabel;
      Button pauseButton;
      Label currentDeviceLabel;
      Label currentClassLabel;
      Label label7;
      TabControl mainTabControl;
      TabPage parmPage;
      GroupBox minutesGroup;
      Label label23;
      public NumericUpDown sessionLengthBox;
      Label label18;
      Label label24;
      Label label19;
      public NumericUpDown baselineLengthBox;
      GroupBox performanceBox;
      GroupBox perfTestBox;
      Label label8;
      public TextBox intMinTextBox;
      public CheckBox perfDefaultBox;
      Label label6;
      public TextBox highTextBox;
      Label label5;
      public TextBox minTextBox;
      GroupBox audioBox;
      public RadioButton audioPink;
      public Label audioFileLabel;
      Button pickAudioFileButton;
      public RadioButton audioFile;
      public CheckBox reverseVolCheckBox;
      public RadioButton audioOff;
      public RadioButton audioTone;
      public ListBox selectPerfBox;
      GroupBox formulaGroup;
      Label label21;
      Label label17;
      Button deleteFormulaButton;
      ListBox useFormulaBox;
      public TextBox formulaBox;
      GroupBox logGroupBox;
      public CheckBox csvLog;
      Label label20;
      TextBox classBox;
      public CheckBox ARFFlog;
      Label label3;
      TextBox logTitleBox;
      public CheckBox Rlog;
      Button logFileButton;
      public Label logFileLabel;
      GroupBox emulationGroup;
      public RadioButton pipeOn;
      public NumericUpDown replaySpeed;
      Label label4;
      public RadioButton replayLogOn;
      public RadioButton headsetOn;
      public RadioButton emulationOn;
      TabPage graphPage;
      Panel graphPanel;
      Label perfScoreLabel;
      Label baseScoreLabel;
      RichTextBox baseScoreBox;
      RichTextBox perfScoreBox;
      Label sampleLabel; 
      RichTextBox sampleStatusBox;
      Label graphTitleLabel;
      ListBox selectGraphBox;
      GroupBox graphBox;
      public RadioButton diffAvg;
      public RadioButton ratioAvg;
      public RadioButton perfAvg;
      public NumericUpDown secsCntr;
      public RadioButton performanceButton;
      Label label22;
      public RadioButton baselineAvg;
      public RadioButton lastSampleButton;
      public RadioButton historyButton;
      System.Windows.Forms.DataVisualization.Charting.Chart mainChart;
      TabPage gamesPage;
      TabControl gameTabControl;
      TabPage picturePage;
      Panel gamePanel;
      Label formulaLabel;
      Label gameCaptionLabel;
      ProgressBar imgProgressBar;
      PictureBox gamePictureBox;
      Label targetImgLabel;
      Button pickImgFileButton;
      TabPage musicPage;
      TabPage reptPage;
      Label label2;
      TextBox reptTitleBox;
      Label reptDateTime;
      Button copyButton;
      ListView reptView;
      TabPage testHeadsetPage;
      Button clipboardButton;
      Button startTestButton;
      TextBox testLinesBox;
      TextBox testHdrBox;
      TabPage helpPage;
      Panel panel13;
      public GroupBox aboutGroup;
      public RadioButton videoButton;
      public RadioButton latestVersionButton;
      public RadioButton usersGuideButton;
      public RichTextBox versionBox;
      Panel chorusPanel;
      ChorusCntl.ChorusCntl chorusCntl;
      System.ComponentModel.BackgroundWorker backgroundWorker1; 
      Label label9;
 
      #region Windows Form Designer generated code

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing ) {
          if ( disposing && ( components != null ) ) {
              components.Dispose();
          }
          base.Dispose( disposing );
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            this.connectButton = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.elapsedTimeLabel = new System.Windows.Forms.Label();
            this.connectStatusLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.signalStrength = new System.Windows.Forms.ProgressBar();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.pauseButton = new System.Windows.Forms.Button();
            this.currentDeviceLabel = new System.Windows.Forms.Label();
            this.currentClassLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.connectPictureBox = new System.Windows.Forms.PictureBox();
            this.gamesPage = new System.Windows.Forms.TabPage();
            this.gameTabControl = new System.Windows.Forms.TabControl();
            this.musicPage = new System.Windows.Forms.TabPage();
            this.chorusPanel = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.chorusCntl = new ChorusCntl.ChorusCntl();
            this.picturePage = new System.Windows.Forms.TabPage();
            this.gamePanel = new System.Windows.Forms.Panel();
            this.formulaLabel = new System.Windows.Forms.Label();
            this.gameCaptionLabel = new System.Windows.Forms.Label();
            this.imgProgressBar = new System.Windows.Forms.ProgressBar();
            this.gamePictureBox = new System.Windows.Forms.PictureBox();
            this.targetImgLabel = new System.Windows.Forms.Label();
            this.pickImgFileButton = new System.Windows.Forms.Button();
            this.helpPage = new System.Windows.Forms.TabPage();
            this.panel13 = new System.Windows.Forms.Panel();
            this.aboutGroup = new System.Windows.Forms.GroupBox();
            this.videoButton = new System.Windows.Forms.RadioButton();
            this.latestVersionButton = new System.Windows.Forms.RadioButton();
            this.usersGuideButton = new System.Windows.Forms.RadioButton();
            this.versionBox = new System.Windows.Forms.RichTextBox();
            this.testHeadsetPage = new System.Windows.Forms.TabPage();
            this.clipboardButton = new System.Windows.Forms.Button();
            this.startTestButton = new System.Windows.Forms.Button();
            this.testLinesBox = new System.Windows.Forms.TextBox();
            this.testHdrBox = new System.Windows.Forms.TextBox();
            this.reptPage = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.reptTitleBox = new System.Windows.Forms.TextBox();
            this.reptDateTime = new System.Windows.Forms.Label();
            this.copyButton = new System.Windows.Forms.Button();
            this.reptView = new System.Windows.Forms.ListView();
            this.graphPage = new System.Windows.Forms.TabPage();
            this.graphPanel = new System.Windows.Forms.Panel();
            this.perfScoreLabel = new System.Windows.Forms.Label();
            this.baseScoreLabel = new System.Windows.Forms.Label();
            this.baseScoreBox = new System.Windows.Forms.RichTextBox();
            this.perfScoreBox = new System.Windows.Forms.RichTextBox();
            this.sampleLabel = new System.Windows.Forms.Label();
            this.sampleStatusBox = new System.Windows.Forms.RichTextBox();
            this.graphTitleLabel = new System.Windows.Forms.Label();
            this.selectGraphBox = new System.Windows.Forms.ListBox();
            this.graphBox = new System.Windows.Forms.GroupBox();
            this.diffAvg = new System.Windows.Forms.RadioButton();
            this.ratioAvg = new System.Windows.Forms.RadioButton();
            this.perfAvg = new System.Windows.Forms.RadioButton();
            this.secsCntr = new System.Windows.Forms.NumericUpDown();
            this.performanceButton = new System.Windows.Forms.RadioButton();
            this.label22 = new System.Windows.Forms.Label();
            this.baselineAvg = new System.Windows.Forms.RadioButton();
            this.lastSampleButton = new System.Windows.Forms.RadioButton();
            this.historyButton = new System.Windows.Forms.RadioButton();
            this.mainChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.parmPage = new System.Windows.Forms.TabPage();
            this.minutesGroup = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.sessionLengthBox = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.baselineLengthBox = new System.Windows.Forms.NumericUpDown();
            this.performanceBox = new System.Windows.Forms.GroupBox();
            this.perfTestBox = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.intMinTextBox = new System.Windows.Forms.TextBox();
            this.perfDefaultBox = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.highTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.minTextBox = new System.Windows.Forms.TextBox();
            this.audioBox = new System.Windows.Forms.GroupBox();
            this.audioPink = new System.Windows.Forms.RadioButton();
            this.audioFileLabel = new System.Windows.Forms.Label();
            this.pickAudioFileButton = new System.Windows.Forms.Button();
            this.audioFile = new System.Windows.Forms.RadioButton();
            this.reverseVolCheckBox = new System.Windows.Forms.CheckBox();
            this.audioOff = new System.Windows.Forms.RadioButton();
            this.audioTone = new System.Windows.Forms.RadioButton();
            this.selectPerfBox = new System.Windows.Forms.ListBox();
            this.formulaGroup = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.deleteFormulaButton = new System.Windows.Forms.Button();
            this.useFormulaBox = new System.Windows.Forms.ListBox();
            this.formulaBox = new System.Windows.Forms.TextBox();
            this.logGroupBox = new System.Windows.Forms.GroupBox();
            this.csvLog = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.classBox = new System.Windows.Forms.TextBox();
            this.ARFFlog = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.logTitleBox = new System.Windows.Forms.TextBox();
            this.Rlog = new System.Windows.Forms.CheckBox();
            this.logFileButton = new System.Windows.Forms.Button();
            this.logFileLabel = new System.Windows.Forms.Label();
            this.emulationGroup = new System.Windows.Forms.GroupBox();
            this.pipeOn = new System.Windows.Forms.RadioButton();
            this.replaySpeed = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.replayLogOn = new System.Windows.Forms.RadioButton();
            this.headsetOn = new System.Windows.Forms.RadioButton();
            this.emulationOn = new System.Windows.Forms.RadioButton();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPictureBox)).BeginInit();
            this.gamesPage.SuspendLayout();
            this.gameTabControl.SuspendLayout();
            this.musicPage.SuspendLayout();
            this.chorusPanel.SuspendLayout();
            this.picturePage.SuspendLayout();
            this.gamePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gamePictureBox)).BeginInit();
            this.helpPage.SuspendLayout();
            this.panel13.SuspendLayout();
            this.aboutGroup.SuspendLayout();
            this.testHeadsetPage.SuspendLayout();
            this.reptPage.SuspendLayout();
            this.graphPage.SuspendLayout();
            this.graphPanel.SuspendLayout();
            this.graphBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secsCntr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainChart)).BeginInit();
            this.parmPage.SuspendLayout();
            this.minutesGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sessionLengthBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baselineLengthBox)).BeginInit();
            this.performanceBox.SuspendLayout();
            this.perfTestBox.SuspendLayout();
            this.audioBox.SuspendLayout();
            this.formulaGroup.SuspendLayout();
            this.logGroupBox.SuspendLayout();
            this.emulationGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.replaySpeed)).BeginInit();
            this.mainTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // connectButton
            // 
            this.connectButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.connectButton.Location = new System.Drawing.Point(1062, 701);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(75, 23);
            this.connectButton.TabIndex = 0;
            this.connectButton.Text = "connect";
            this.connectButton.UseVisualStyleBackColor = true;
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.statusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 727);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1141, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(36, 17);
            this.statusLabel.Text = "ready";
            // 
            // elapsedTimeLabel
            // 
            this.elapsedTimeLabel.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.elapsedTimeLabel.AutoSize = true;
            this.elapsedTimeLabel.Location = new System.Drawing.Point(927, 706);
            this.elapsedTimeLabel.Name = "elapsedTimeLabel";
            this.elapsedTimeLabel.Size = new System.Drawing.Size(108, 13);
            this.elapsedTimeLabel.TabIndex = 35;
            this.elapsedTimeLabel.Text = "secs. elapsed: xxxxxx";
            // 
            // connectStatusLabel
            // 
            this.connectStatusLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.connectStatusLabel.AutoSize = true;
            this.connectStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.connectStatusLabel.Location = new System.Drawing.Point(450, 9);
            this.connectStatusLabel.Name = "connectStatusLabel";
            this.connectStatusLabel.Size = new System.Drawing.Size(131, 24);
            this.connectStatusLabel.TabIndex = 1;
            this.connectStatusLabel.Text = "not connected";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "signal strength";
            // 
            // signalStrength
            // 
            this.signalStrength.BackColor = System.Drawing.Color.Gainsboro;
            this.signalStrength.Location = new System.Drawing.Point(107, 9);
            this.signalStrength.Maximum = 200;
            this.signalStrength.Name = "signalStrength";
            this.signalStrength.Size = new System.Drawing.Size(180, 23);
            this.signalStrength.Style = ProgressBarStyle.Continuous;
            this.signalStrength.TabIndex = 1;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.CheckFileExists = false;
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // pauseButton
            // 
            this.pauseButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.pauseButton.Enabled = false;
            this.pauseButton.Location = new System.Drawing.Point(4, 701);
            this.pauseButton.Name = "pauseButton";
            this.pauseButton.Size = new System.Drawing.Size(75, 23);
            this.pauseButton.TabIndex = 36;
            this.pauseButton.Text = "pause";
            this.pauseButton.UseVisualStyleBackColor = true;
            this.pauseButton.Click += new System.EventHandler(this.pauseButton_Click);
            // 
            // currentDeviceLabel
            // 
            this.currentDeviceLabel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.currentDeviceLabel.AutoSize = true;
            this.currentDeviceLabel.Location = new System.Drawing.Point(242, 706);
            this.currentDeviceLabel.Name = "currentDeviceLabel";
            this.currentDeviceLabel.Size = new System.Drawing.Size(62, 13);
            this.currentDeviceLabel.TabIndex = 37;
            this.currentDeviceLabel.Text = "device type";
            // 
            // currentClassLabel
            // 
            this.currentClassLabel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.currentClassLabel.AutoSize = true;
            this.currentClassLabel.Location = new System.Drawing.Point(427, 706);
            this.currentClassLabel.Name = "currentClassLabel";
            this.currentClassLabel.Size = new System.Drawing.Size(34, 13);
            this.currentClassLabel.TabIndex = 38;
            this.currentClassLabel.Text = "class:";
            // 
            // label7
            // 
            this.label7.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(393, 706);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 13);
            this.label7.TabIndex = 39;
            this.label7.Text = "class:";
            // 
            // connectPictureBox
            // 
            this.connectPictureBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.connectPictureBox.BackColor = System.Drawing.Color.LightGray;
            this.connectPictureBox.Location = new System.Drawing.Point(1080, 9);
            this.connectPictureBox.Name = "connectPictureBox";
            this.connectPictureBox.Size = new System.Drawing.Size(50, 50);
            this.connectPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.connectPictureBox.TabIndex = 3;
            this.connectPictureBox.TabStop = false;
            // 
            // gamesPage
            // 
            this.gamesPage.Controls.Add(this.gameTabControl);
            this.gamesPage.Location = new System.Drawing.Point(4, 22);
            this.gamesPage.Name = "gamesPage";
            this.gamesPage.Size = new System.Drawing.Size(1133, 611);
            this.gamesPage.TabIndex = 7;
            this.gamesPage.Text = "games";
            this.gamesPage.UseVisualStyleBackColor = true;
            // 
            // gameTabControl
            // 
            this.gameTabControl.Controls.Add(this.musicPage);
            this.gameTabControl.Controls.Add(this.picturePage);
            this.gameTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gameTabControl.Location = new System.Drawing.Point(0, 0);
            this.gameTabControl.Name = "gameTabControl";
            this.gameTabControl.SelectedIndex = 0;
            this.gameTabControl.Size = new System.Drawing.Size(1133, 611);
            this.gameTabControl.TabIndex = 0;
            // 
            // musicPage
            // 
            this.musicPage.Controls.Add(this.chorusPanel);
            this.musicPage.Location = new System.Drawing.Point(4, 22);
            this.musicPage.Name = "musicPage";
            this.musicPage.Padding = new System.Windows.Forms.Padding(3);
            this.musicPage.Size = new System.Drawing.Size(1125, 585);
            this.musicPage.TabIndex = 1;
            this.musicPage.Text = "mind music";
            this.musicPage.UseVisualStyleBackColor = true;
            // 
            // chorusPanel
            // 
            this.chorusPanel.BackColor = System.Drawing.Color.Gainsboro;
            this.chorusPanel.Controls.Add(this.label9);
            this.chorusPanel.Controls.Add(this.chorusCntl);
            this.chorusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chorusPanel.Location = new System.Drawing.Point(3, 3);
            this.chorusPanel.Name = "chorusPanel";
            this.chorusPanel.Size = new System.Drawing.Size(1119, 579);
            this.chorusPanel.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.label9.Location = new System.Drawing.Point(462, 44);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(122, 25);
            this.label9.TabIndex = 1;
            this.label9.Text = "Mind Music";
            // 
            // chorusCntl
            // 
            this.chorusCntl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.chorusCntl.Location = new System.Drawing.Point(141, 89);
            this.chorusCntl.Name = "chorusCntl";
            this.chorusCntl.Size = new System.Drawing.Size(929, 471);
            this.chorusCntl.TabIndex = 0;
            // 
            // picturePage
            // 
            this.picturePage.Controls.Add(this.gamePanel);
            this.picturePage.Location = new System.Drawing.Point(4, 22);
            this.picturePage.Name = "picturePage";
            this.picturePage.Padding = new System.Windows.Forms.Padding(3);
            this.picturePage.Size = new System.Drawing.Size(1125, 585);
            this.picturePage.TabIndex = 0;
            this.picturePage.Text = "picture game";
            this.picturePage.UseVisualStyleBackColor = true;
            // 
            // gamePanel
            // 
            this.gamePanel.BackColor = System.Drawing.Color.Gainsboro;
            this.gamePanel.Controls.Add(this.formulaLabel);
            this.gamePanel.Controls.Add(this.gameCaptionLabel);
            this.gamePanel.Controls.Add(this.imgProgressBar);
            this.gamePanel.Controls.Add(this.gamePictureBox);
            this.gamePanel.Controls.Add(this.targetImgLabel);
            this.gamePanel.Controls.Add(this.pickImgFileButton);
            this.gamePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gamePanel.Location = new System.Drawing.Point(3, 3);
            this.gamePanel.Name = "gamePanel";
            this.gamePanel.Size = new System.Drawing.Size(1119, 579);
            this.gamePanel.TabIndex = 2;
            // 
            // formulaLabel
            // 
            this.formulaLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.formulaLabel.AutoSize = true;
            this.formulaLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.formulaLabel.Location = new System.Drawing.Point(505, 15);
            this.formulaLabel.Name = "formulaLabel";
            this.formulaLabel.Size = new System.Drawing.Size(120, 20);
            this.formulaLabel.TabIndex = 15;
            this.formulaLabel.Text = "Derived formula";
            // 
            // gameCaptionLabel
            // 
            this.gameCaptionLabel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
            this.gameCaptionLabel.AutoSize = true;
            this.gameCaptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.gameCaptionLabel.Location = new System.Drawing.Point(362, 552);
            this.gameCaptionLabel.Name = "gameCaptionLabel";
            this.gameCaptionLabel.Size = new System.Drawing.Size(277, 20);
            this.gameCaptionLabel.TabIndex = 14;
            this.gameCaptionLabel.Text = "Try to keep the image showing brightly";
            // 
            // imgProgressBar
            // 
            this.imgProgressBar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
            this.imgProgressBar.Location = new System.Drawing.Point(794, 549);
            this.imgProgressBar.Name = "imgProgressBar";
            this.imgProgressBar.Size = new System.Drawing.Size(250, 23);
            this.imgProgressBar.TabIndex = 13;
            // 
            // gamePictureBox
            // 
            this.gamePictureBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.gamePictureBox.Location = new System.Drawing.Point(234, 49);
            this.gamePictureBox.Name = "gamePictureBox";
            this.gamePictureBox.Size = new System.Drawing.Size(645, 483);
            this.gamePictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.gamePictureBox.TabIndex = 12;
            this.gamePictureBox.TabStop = false;
            // 
            // targetImgLabel
            // 
            this.targetImgLabel.AutoSize = true;
            this.targetImgLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.targetImgLabel.Location = new System.Drawing.Point(197, 18);
            this.targetImgLabel.Name = "targetImgLabel";
            this.targetImgLabel.Size = new System.Drawing.Size(83, 16);
            this.targetImgLabel.TabIndex = 11;
            this.targetImgLabel.Text = "target image";
            // 
            // pickImgFileButton
            // 
            this.pickImgFileButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.pickImgFileButton.Location = new System.Drawing.Point(8, 15);
            this.pickImgFileButton.Name = "pickImgFileButton";
            this.pickImgFileButton.Size = new System.Drawing.Size(142, 23);
            this.pickImgFileButton.TabIndex = 10;
            this.pickImgFileButton.Text = "pick  image";
            this.pickImgFileButton.UseVisualStyleBackColor = true;
            this.pickImgFileButton.Click += new System.EventHandler(this.pickImgFileButton_Click);
            // 
            // helpPage
            // 
            this.helpPage.Controls.Add(this.panel13);
            this.helpPage.Location = new System.Drawing.Point(4, 22);
            this.helpPage.Name = "helpPage";
            this.helpPage.Size = new System.Drawing.Size(1133, 611);
            this.helpPage.TabIndex = 3;
            this.helpPage.Text = "help";
            this.helpPage.UseVisualStyleBackColor = true;
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.Gainsboro;
            this.panel13.Controls.Add(this.aboutGroup);
            this.panel13.Controls.Add(this.versionBox);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel13.Location = new System.Drawing.Point(0, 0);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(1133, 611);
            this.panel13.TabIndex = 0;
            // 
            // aboutGroup
            // 
            this.aboutGroup.BackColor = System.Drawing.Color.LightGray;
            this.aboutGroup.Controls.Add(this.videoButton);
            this.aboutGroup.Controls.Add(this.latestVersionButton);
            this.aboutGroup.Controls.Add(this.usersGuideButton);
            this.aboutGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.aboutGroup.Location = new System.Drawing.Point(21, 330);
            this.aboutGroup.Margin = new System.Windows.Forms.Padding(2);
            this.aboutGroup.Name = "aboutGroup";
            this.aboutGroup.Padding = new System.Windows.Forms.Padding(2);
            this.aboutGroup.Size = new System.Drawing.Size(262, 155);
            this.aboutGroup.TabIndex = 3;
            this.aboutGroup.TabStop = false;
            this.aboutGroup.Text = "resources (invokes browser)";
            // 
            // videoButton
            // 
            this.videoButton.AutoSize = true;
            this.videoButton.Location = new System.Drawing.Point(4, 114);
            this.videoButton.Margin = new System.Windows.Forms.Padding(2);
            this.videoButton.Name = "videoButton";
            this.videoButton.Size = new System.Drawing.Size(64, 24);
            this.videoButton.TabIndex = 4;
            this.videoButton.TabStop = true;
            this.videoButton.Text = "video";
            this.videoButton.UseVisualStyleBackColor = true;
            this.videoButton.Click += new System.EventHandler(this.resourceButtonClick);
            // 
            // latestVersionButton
            // 
            this.latestVersionButton.AutoSize = true;
            this.latestVersionButton.Location = new System.Drawing.Point(4, 71);
            this.latestVersionButton.Margin = new System.Windows.Forms.Padding(2);
            this.latestVersionButton.Name = "latestVersionButton";
            this.latestVersionButton.Size = new System.Drawing.Size(120, 24);
            this.latestVersionButton.TabIndex = 3;
            this.latestVersionButton.TabStop = true;
            this.latestVersionButton.Text = "latest version";
            this.latestVersionButton.UseVisualStyleBackColor = true;
            this.latestVersionButton.Click += new System.EventHandler(this.resourceButtonClick);
            // 
            // usersGuideButton
            // 
            this.usersGuideButton.AutoSize = true;
            this.usersGuideButton.Location = new System.Drawing.Point(4, 28);
            this.usersGuideButton.Margin = new System.Windows.Forms.Padding(2);
            this.usersGuideButton.Name = "usersGuideButton";
            this.usersGuideButton.Size = new System.Drawing.Size(119, 24);
            this.usersGuideButton.TabIndex = 2;
            this.usersGuideButton.TabStop = true;
            this.usersGuideButton.Text = "User\'s Guide";
            this.usersGuideButton.UseVisualStyleBackColor = true;
            this.usersGuideButton.Click += new System.EventHandler(this.resourceButtonClick);
            // 
            // versionBox
            // 
            this.versionBox.BackColor = System.Drawing.Color.LightGray;
            this.versionBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.versionBox.Location = new System.Drawing.Point(171, 26);
            this.versionBox.Margin = new System.Windows.Forms.Padding(2);
            this.versionBox.Name = "versionBox";
            this.versionBox.ReadOnly = true;
            this.versionBox.Size = new System.Drawing.Size(608, 272);
            this.versionBox.TabIndex = 2;
            this.versionBox.Text = "";            
            // 
            // testHeadsetPage
            // 
            this.testHeadsetPage.BackColor = System.Drawing.Color.Silver;
            this.testHeadsetPage.Controls.Add(this.clipboardButton);
            this.testHeadsetPage.Controls.Add(this.startTestButton);
            this.testHeadsetPage.Controls.Add(this.testLinesBox);
            this.testHeadsetPage.Controls.Add(this.testHdrBox);
            this.testHeadsetPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.testHeadsetPage.Location = new System.Drawing.Point(4, 22);
            this.testHeadsetPage.Name = "testHeadsetPage";
            this.testHeadsetPage.Size = new System.Drawing.Size(1133, 611);
            this.testHeadsetPage.TabIndex = 6;
            this.testHeadsetPage.Text = "test headset";
            // 
            // clipboardButton
            // 
            this.clipboardButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.clipboardButton.Location = new System.Drawing.Point(886, 576);
            this.clipboardButton.Name = "clipboardButton";
            this.clipboardButton.Size = new System.Drawing.Size(145, 23);
            this.clipboardButton.TabIndex = 3;
            this.clipboardButton.Text = "copy to clipboard";
            this.clipboardButton.UseVisualStyleBackColor = true;
            this.clipboardButton.Click += new System.EventHandler(this.clipboardButton_Click);
            // 
            // startTestButton
            // 
            this.startTestButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.startTestButton.Location = new System.Drawing.Point(1051, 576);
            this.startTestButton.Name = "startTestButton";
            this.startTestButton.Size = new System.Drawing.Size(75, 23);
            this.startTestButton.TabIndex = 2;
            this.startTestButton.Text = "start test";
            this.startTestButton.UseVisualStyleBackColor = true;
            this.startTestButton.Click += new System.EventHandler(this.startTestButton_Click);
            // 
            // testLinesBox
            // 
            this.testLinesBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.testLinesBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.testLinesBox.Location = new System.Drawing.Point(9, 161);
            this.testLinesBox.Multiline = true;
            this.testLinesBox.Name = "testLinesBox";
            this.testLinesBox.ReadOnly = true;
            this.testLinesBox.ScrollBars = ScrollBars.Vertical;
            this.testLinesBox.Size = new System.Drawing.Size(1117, 394);
            this.testLinesBox.TabIndex = 1;
            // 
            // testHdrBox
            // 
            this.testHdrBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.testHdrBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.testHdrBox.Location = new System.Drawing.Point(8, 3);
            this.testHdrBox.Multiline = true;
            this.testHdrBox.Name = "testHdrBox";
            this.testHdrBox.ReadOnly = true;
            this.testHdrBox.Size = new System.Drawing.Size(1117, 152);
            this.testHdrBox.TabIndex = 0;
            // 
            // reptPage
            // 
            this.reptPage.BackColor = System.Drawing.Color.Gainsboro;
            this.reptPage.Controls.Add(this.label2);
            this.reptPage.Controls.Add(this.reptTitleBox);
            this.reptPage.Controls.Add(this.reptDateTime);
            this.reptPage.Controls.Add(this.copyButton);
            this.reptPage.Controls.Add(this.reptView);
            this.reptPage.Location = new System.Drawing.Point(4, 22);
            this.reptPage.Name = "reptPage";
            this.reptPage.Size = new System.Drawing.Size(1133, 611);
            this.reptPage.TabIndex = 2;
            this.reptPage.Text = "rept";
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.label2.Location = new System.Drawing.Point(268, 514);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "enter title:";
            // 
            // reptTitleBox
            // 
            this.reptTitleBox.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.reptTitleBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.reptTitleBox.Location = new System.Drawing.Point(357, 511);
            this.reptTitleBox.Name = "reptTitleBox";
            this.reptTitleBox.Size = new System.Drawing.Size(365, 22);
            this.reptTitleBox.TabIndex = 4;
            // 
            // reptDateTime
            // 
            this.reptDateTime.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.reptDateTime.AutoSize = true;
            this.reptDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.reptDateTime.Location = new System.Drawing.Point(21, 554);
            this.reptDateTime.Name = "reptDateTime";
            this.reptDateTime.Size = new System.Drawing.Size(73, 16);
            this.reptDateTime.TabIndex = 3;
            this.reptDateTime.Text = "time stamp";
            // 
            // copyButton
            // 
            this.copyButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.copyButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.copyButton.Location = new System.Drawing.Point(848, 511);
            this.copyButton.Margin = new System.Windows.Forms.Padding(2);
            this.copyButton.Name = "copyButton";
            this.copyButton.Size = new System.Drawing.Size(127, 22);
            this.copyButton.TabIndex = 2;
            this.copyButton.Text = "copy to clipboard";
            this.copyButton.UseVisualStyleBackColor = true;
            this.copyButton.Click += new System.EventHandler(this.copyButton_Click);
            // 
            // reptView
            // 
            this.reptView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.reptView.BackColor = System.Drawing.Color.Gainsboro;
            this.reptView.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.reptView.Location = new System.Drawing.Point(0, 0);
            this.reptView.Name = "reptView";
            this.reptView.Size = new System.Drawing.Size(980, 491);
            this.reptView.TabIndex = 0;
            this.reptView.UseCompatibleStateImageBehavior = false;
            this.reptView.View = System.Windows.Forms.View.Details;
            // 
            // graphPage
            // 
            this.graphPage.BackColor = System.Drawing.Color.Gainsboro;
            this.graphPage.Controls.Add(this.graphPanel);
            this.graphPage.Location = new System.Drawing.Point(4, 22);
            this.graphPage.Name = "graphPage";
            this.graphPage.Padding = new System.Windows.Forms.Padding(3);
            this.graphPage.Size = new System.Drawing.Size(1133, 611);
            this.graphPage.TabIndex = 1;
            this.graphPage.Text = "graph";
            // 
            // graphPanel
            // 
            this.graphPanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.graphPanel.Controls.Add(this.perfScoreLabel);
            this.graphPanel.Controls.Add(this.baseScoreLabel);
            this.graphPanel.Controls.Add(this.baseScoreBox);
            this.graphPanel.Controls.Add(this.perfScoreBox);
            this.graphPanel.Controls.Add(this.sampleLabel);
            this.graphPanel.Controls.Add(this.sampleStatusBox);
            this.graphPanel.Controls.Add(this.graphTitleLabel);
            this.graphPanel.Controls.Add(this.selectGraphBox);
            this.graphPanel.Controls.Add(this.graphBox);
            this.graphPanel.Controls.Add(this.mainChart);
            this.graphPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.graphPanel.Location = new System.Drawing.Point(3, 0);
            this.graphPanel.Name = "graphPanel";
            this.graphPanel.Size = new System.Drawing.Size(1137, 615);
            this.graphPanel.TabIndex = 0;
            // 
            // perfScoreLabel
            // 
            this.perfScoreLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.perfScoreLabel.AutoSize = true;
            this.perfScoreLabel.Location = new System.Drawing.Point(1016, 189);
            this.perfScoreLabel.Name = "perfScoreLabel";
            this.perfScoreLabel.Size = new System.Drawing.Size(80, 16);
            this.perfScoreLabel.TabIndex = 51;
            this.perfScoreLabel.Text = "peformance";
            // 
            // baseScoreLabel
            // 
            this.baseScoreLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.baseScoreLabel.AutoSize = true;
            this.baseScoreLabel.Location = new System.Drawing.Point(1016, 6);
            this.baseScoreLabel.Name = "baseScoreLabel";
            this.baseScoreLabel.Size = new System.Drawing.Size(60, 16);
            this.baseScoreLabel.TabIndex = 50;
            this.baseScoreLabel.Text = "baseline";
            // 
            // baseScoreBox
            // 
            this.baseScoreBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.baseScoreBox.BackColor = System.Drawing.Color.Gainsboro;
            this.baseScoreBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.baseScoreBox.Location = new System.Drawing.Point(923, 25);
            this.baseScoreBox.Name = "baseScoreBox";
            this.baseScoreBox.ReadOnly = true;
            this.baseScoreBox.ScrollBars = RichTextBoxScrollBars.None;
            this.baseScoreBox.Size = new System.Drawing.Size(204, 154);
            this.baseScoreBox.TabIndex = 0;
            this.baseScoreBox.Text = "baseline stats";
            // 
            // perfScoreBox
            // 
            this.perfScoreBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.perfScoreBox.BackColor = System.Drawing.Color.Gainsboro;
            this.perfScoreBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.perfScoreBox.Location = new System.Drawing.Point(923, 208);
            this.perfScoreBox.Name = "perfScoreBox";
            this.perfScoreBox.ReadOnly = true;
            this.perfScoreBox.Size = new System.Drawing.Size(201, 227);
            this.perfScoreBox.TabIndex = 46;
            this.perfScoreBox.Text = "perf stats";
            // 
            // sampleLabel
            // 
            this.sampleLabel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.sampleLabel.AutoSize = true;
            this.sampleLabel.Location = new System.Drawing.Point(1028, 469);
            this.sampleLabel.Name = "sampleLabel";
            this.sampleLabel.Size = new System.Drawing.Size(60, 16);
            this.sampleLabel.TabIndex = 49;
            this.sampleLabel.Text = "samples";
            // 
            // sampleStatusBox
            // 
            this.sampleStatusBox.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.sampleStatusBox.BackColor = System.Drawing.Color.Gainsboro;
            this.sampleStatusBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.sampleStatusBox.Location = new System.Drawing.Point(993, 488);
            this.sampleStatusBox.Name = "sampleStatusBox";
            this.sampleStatusBox.ReadOnly = true;
            this.sampleStatusBox.Size = new System.Drawing.Size(121, 113);
            this.sampleStatusBox.TabIndex = 0;
            this.sampleStatusBox.Text = "";              
            // 
            // graphTitleLabel
            // 
            this.graphTitleLabel.Anchor = AnchorStyles.Bottom;
            this.graphTitleLabel.AutoSize = true;
            this.graphTitleLabel.Location = new System.Drawing.Point(385, 438);
            this.graphTitleLabel.Name = "graphTitleLabel";
            this.graphTitleLabel.Size = new System.Drawing.Size(130, 16);
            this.graphTitleLabel.TabIndex = 45;
            this.graphTitleLabel.Text = "graph title----------------";
            // 
            // selectGraphBox
            // 
            this.selectGraphBox.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.selectGraphBox.BackColor = System.Drawing.Color.LightGray;
            this.selectGraphBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.selectGraphBox.FormattingEnabled = true;
            this.selectGraphBox.ItemHeight = 16;
            this.selectGraphBox.Location = new System.Drawing.Point(8, 467);
            this.selectGraphBox.Name = "selectGraphBox";
            this.selectGraphBox.SelectionMode = SelectionMode.MultiSimple;
            this.selectGraphBox.Size = new System.Drawing.Size(128, 132);
            this.selectGraphBox.TabIndex = 44;
            this.selectGraphBox.SelectedIndexChanged += new System.EventHandler(this.selectGraphBox_SelectedIndexChanged);
            // 
            // graphBox
            // 
            this.graphBox.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.graphBox.BackColor = System.Drawing.Color.LightGray;
            this.graphBox.Controls.Add(this.diffAvg);
            this.graphBox.Controls.Add(this.ratioAvg);
            this.graphBox.Controls.Add(this.perfAvg);
            this.graphBox.Controls.Add(this.secsCntr);
            this.graphBox.Controls.Add(this.performanceButton);
            this.graphBox.Controls.Add(this.label22);
            this.graphBox.Controls.Add(this.baselineAvg);
            this.graphBox.Controls.Add(this.lastSampleButton);
            this.graphBox.Controls.Add(this.historyButton);
            this.graphBox.Location = new System.Drawing.Point(142, 467);
            this.graphBox.Name = "graphBox";
            this.graphBox.Size = new System.Drawing.Size(330, 132);
            this.graphBox.TabIndex = 43;
            this.graphBox.TabStop = false;
            this.graphBox.Text = "graph type";
            // 
            // diffAvg
            // 
            this.diffAvg.AutoSize = true;
            this.diffAvg.Enabled = false;
            this.diffAvg.Location = new System.Drawing.Point(182, 103);
            this.diffAvg.Name = "diffAvg";
            this.diffAvg.Size = new System.Drawing.Size(132, 20);
            this.diffAvg.TabIndex = 21;
            this.diffAvg.TabStop = true;
            this.diffAvg.Text = "difference of avgs";
            this.diffAvg.UseVisualStyleBackColor = true;
            this.diffAvg.CheckedChanged += new System.EventHandler(this.graphTypeChanged);
            // 
            // ratioAvg
            // 
            this.ratioAvg.AutoSize = true;
            this.ratioAvg.Enabled = false;
            this.ratioAvg.Location = new System.Drawing.Point(182, 77);
            this.ratioAvg.Name = "ratioAvg";
            this.ratioAvg.Size = new System.Drawing.Size(99, 20);
            this.ratioAvg.TabIndex = 20;
            this.ratioAvg.TabStop = true;
            this.ratioAvg.Text = "ratio of avgs";
            this.ratioAvg.UseVisualStyleBackColor = true;
            this.ratioAvg.CheckedChanged += new System.EventHandler(this.graphTypeChanged);
            // 
            // perfAvg
            // 
            this.perfAvg.AutoSize = true;
            this.perfAvg.Enabled = false;
            this.perfAvg.Location = new System.Drawing.Point(182, 51);
            this.perfAvg.Name = "perfAvg";
            this.perfAvg.Size = new System.Drawing.Size(128, 20);
            this.perfAvg.TabIndex = 19;
            this.perfAvg.TabStop = true;
            this.perfAvg.Text = "performance avg";
            this.perfAvg.UseVisualStyleBackColor = true;
            this.perfAvg.CheckedChanged += new System.EventHandler(this.graphTypeChanged);
            // 
            // secsCntr
            // 
            this.secsCntr.Location = new System.Drawing.Point(65, 25);
            this.secsCntr.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.secsCntr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.secsCntr.Name = "secsCntr";
            this.secsCntr.Size = new System.Drawing.Size(56, 22);
            this.secsCntr.TabIndex = 15;
            this.secsCntr.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.secsCntr.ValueChanged += new System.EventHandler(this.secsCntr_ValueChanged);
            // 
            // performanceButton
            // 
            this.performanceButton.AutoSize = true;
            this.performanceButton.Location = new System.Drawing.Point(6, 95);
            this.performanceButton.Name = "performanceButton";
            this.performanceButton.Size = new System.Drawing.Size(102, 20);
            this.performanceButton.TabIndex = 18;
            this.performanceButton.TabStop = true;
            this.performanceButton.Text = "performance";
            this.performanceButton.UseVisualStyleBackColor = true;
            this.performanceButton.CheckedChanged += new System.EventHandler(this.graphTypeChanged);
            // 
            // label22
            // 
            this.label22.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.label22.Location = new System.Drawing.Point(121, 27);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(37, 16);
            this.label22.TabIndex = 16;
            this.label22.Text = "secs";
            // 
            // baselineAvg
            // 
            this.baselineAvg.AutoSize = true;
            this.baselineAvg.Enabled = false;
            this.baselineAvg.Location = new System.Drawing.Point(182, 25);
            this.baselineAvg.Name = "baselineAvg";
            this.baselineAvg.Size = new System.Drawing.Size(104, 20);
            this.baselineAvg.TabIndex = 17;
            this.baselineAvg.TabStop = true;
            this.baselineAvg.Text = "baseline avg";
            this.baselineAvg.UseVisualStyleBackColor = true;
            this.baselineAvg.CheckedChanged += new System.EventHandler(this.graphTypeChanged);
            // 
            // lastSampleButton
            // 
            this.lastSampleButton.AutoSize = true;
            this.lastSampleButton.Location = new System.Drawing.Point(9, 60);
            this.lastSampleButton.Name = "lastSampleButton";
            this.lastSampleButton.Size = new System.Drawing.Size(95, 20);
            this.lastSampleButton.TabIndex = 2;
            this.lastSampleButton.TabStop = true;
            this.lastSampleButton.Text = "last sample";
            this.lastSampleButton.UseVisualStyleBackColor = true;
            this.lastSampleButton.CheckedChanged += new System.EventHandler(this.graphTypeChanged);
            // 
            // historyButton
            // 
            this.historyButton.AutoSize = true;
            this.historyButton.Checked = true;
            this.historyButton.Location = new System.Drawing.Point(9, 25);
            this.historyButton.Name = "historyButton";
            this.historyButton.Size = new System.Drawing.Size(47, 20);
            this.historyButton.TabIndex = 1;
            this.historyButton.TabStop = true;
            this.historyButton.Text = "last";
            this.historyButton.UseVisualStyleBackColor = true;
            this.historyButton.CheckedChanged += new System.EventHandler(this.graphTypeChanged);
            // 
            // mainChart
            // 
            this.mainChart.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.mainChart.BackColor = System.Drawing.Color.LightGray;
            this.mainChart.BackSecondaryColor = System.Drawing.Color.Gainsboro;
            this.mainChart.BorderlineColor = System.Drawing.Color.DimGray;
            this.mainChart.CausesValidation = false;
            chartArea1.BackColor = System.Drawing.Color.Gainsboro;
            chartArea1.Name = "area1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 85.39252F;
            chartArea1.Position.Width = 94F;
            chartArea1.Position.X = 3F;
            chartArea1.Position.Y = 11.60748F;
            this.mainChart.ChartAreas.Add(chartArea1);
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend1.Name = "legend";
            this.mainChart.Legends.Add(legend1);
            this.mainChart.Location = new System.Drawing.Point(3, 6);
            this.mainChart.Name = "mainChart";
            this.mainChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.EarthTones;
            this.mainChart.Size = new System.Drawing.Size(910, 429);
            this.mainChart.TabIndex = 40;
            this.mainChart.Text = "chart1";
            // 
            // parmPage
            // 
            this.parmPage.BackColor = System.Drawing.Color.Gainsboro;
            this.parmPage.Controls.Add(this.minutesGroup);
            this.parmPage.Controls.Add(this.performanceBox);
            this.parmPage.Controls.Add(this.formulaGroup);
            this.parmPage.Controls.Add(this.logGroupBox);
            this.parmPage.Controls.Add(this.emulationGroup);
            this.parmPage.Location = new System.Drawing.Point(4, 22);
            this.parmPage.Name = "parmPage";
            this.parmPage.Padding = new System.Windows.Forms.Padding(3);
            this.parmPage.Size = new System.Drawing.Size(1133, 611);
            this.parmPage.TabIndex = 0;
            this.parmPage.Text = "parms";
            // 
            // minutesGroup
            // 
            this.minutesGroup.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.minutesGroup.BackColor = System.Drawing.Color.LightGray;
            this.minutesGroup.Controls.Add(this.label23);
            this.minutesGroup.Controls.Add(this.sessionLengthBox);
            this.minutesGroup.Controls.Add(this.label18);
            this.minutesGroup.Controls.Add(this.label24);
            this.minutesGroup.Controls.Add(this.label19);
            this.minutesGroup.Controls.Add(this.baselineLengthBox);
            this.minutesGroup.Location = new System.Drawing.Point(416, 473);
            this.minutesGroup.Name = "minutesGroup";
            this.minutesGroup.Size = new System.Drawing.Size(546, 62);
            this.minutesGroup.TabIndex = 21;
            this.minutesGroup.TabStop = false;
            this.minutesGroup.Text = "timers";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.label23.Location = new System.Drawing.Point(184, 16);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(54, 16);
            this.label23.TabIndex = 17;
            this.label23.Text = "minutes";
            // 
            // sessionLengthBox
            // 
            this.sessionLengthBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.sessionLengthBox.Location = new System.Drawing.Point(377, 16);
            this.sessionLengthBox.Maximum = new decimal(new int[] {
            1000, 0, 0, 0});
            this.sessionLengthBox.Name = "sessionLengthBox";
            this.sessionLengthBox.Size = new System.Drawing.Size(58, 26);
            this.sessionLengthBox.TabIndex = 11;
            this.sessionLengthBox.Value = new decimal(new int[] {
            35, 0, 0, 0});
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.label18.Location = new System.Drawing.Point(274, 16);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(97, 16);
            this.label18.TabIndex = 12;
            this.label18.Text = "session length:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.label24.Location = new System.Drawing.Point(-2, 16);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(102, 16);
            this.label24.TabIndex = 16;
            this.label24.Text = "baseline length:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.label19.Location = new System.Drawing.Point(441, 16);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(54, 16);
            this.label19.TabIndex = 13;
            this.label19.Text = "minutes";
            // 
            // baselineLengthBox
            // 
            this.baselineLengthBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.baselineLengthBox.Location = new System.Drawing.Point(120, 14);
            this.baselineLengthBox.Maximum = new decimal(new int[] {
            1000, 0, 0, 0});
            this.baselineLengthBox.Name = "baselineLengthBox";
            this.baselineLengthBox.Size = new System.Drawing.Size(58, 26);
            this.baselineLengthBox.TabIndex = 15;
            this.baselineLengthBox.Value = new decimal(new int[] {
            3, 0, 0, 0});
            // 
            // performanceBox
            // 
            this.performanceBox.BackColor = System.Drawing.Color.Silver;
            this.performanceBox.Controls.Add(this.perfTestBox);
            this.performanceBox.Controls.Add(this.audioBox);
            this.performanceBox.Controls.Add(this.selectPerfBox);
            this.performanceBox.Location = new System.Drawing.Point(8, 15);
            this.performanceBox.Name = "performanceBox";
            this.performanceBox.Size = new System.Drawing.Size(317, 517);
            this.performanceBox.TabIndex = 20;
            this.performanceBox.TabStop = false;
            this.performanceBox.Text = "performance feedback";
            // 
            // perfTestBox
            // 
            this.perfTestBox.BackColor = System.Drawing.Color.LightGray;
            this.perfTestBox.Controls.Add(this.label8);
            this.perfTestBox.Controls.Add(this.intMinTextBox);
            this.perfTestBox.Controls.Add(this.perfDefaultBox);
            this.perfTestBox.Controls.Add(this.label6);
            this.perfTestBox.Controls.Add(this.highTextBox);
            this.perfTestBox.Controls.Add(this.label5);
            this.perfTestBox.Controls.Add(this.minTextBox);
            this.perfTestBox.Location = new System.Drawing.Point(140, 28);
            this.perfTestBox.Name = "perfTestBox";
            this.perfTestBox.Size = new System.Drawing.Size(161, 181);
            this.perfTestBox.TabIndex = 18;
            this.perfTestBox.TabStop = false;
            this.perfTestBox.Text = "performance grading";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.label8.Location = new System.Drawing.Point(10, 130);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 32);
            this.label8.TabIndex = 21;
            this.label8.Text = "interval\r\nminimum";
            // 
            // intMinTextBox
            // 
            this.intMinTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(177)));
            this.intMinTextBox.Location = new System.Drawing.Point(69, 130);
            this.intMinTextBox.Name = "intMinTextBox";
            this.intMinTextBox.Size = new System.Drawing.Size(76, 26);
            this.intMinTextBox.TabIndex = 20;
            this.intMinTextBox.Text = "2.5";
            // 
            // perfDefaultBox
            // 
            this.perfDefaultBox.AutoSize = true;
            this.perfDefaultBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.perfDefaultBox.Location = new System.Drawing.Point(13, 89);
            this.perfDefaultBox.Name = "perfDefaultBox";
            this.perfDefaultBox.Size = new System.Drawing.Size(92, 20);
            this.perfDefaultBox.TabIndex = 19;
            this.perfDefaultBox.Text = "use default";
            this.perfDefaultBox.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.label6.Location = new System.Drawing.Point(10, 52);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(36, 16);
            this.label6.TabIndex = 18;
            this.label6.Text = "high:";
            // 
            // highTextBox
            // 
            this.highTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(177)));
            this.highTextBox.Location = new System.Drawing.Point(69, 52);
            this.highTextBox.Name = "highTextBox";
            this.highTextBox.Size = new System.Drawing.Size(76, 26);
            this.highTextBox.TabIndex = 17;
            this.highTextBox.Text = "3";
            this.highTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.validateNumericBox);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.label5.Location = new System.Drawing.Point(10, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 16);
            this.label5.TabIndex = 16;
            this.label5.Text = "min:";
            // 
            // minTextBox
            // 
            this.minTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(177)));
            this.minTextBox.Location = new System.Drawing.Point(69, 19);
            this.minTextBox.Name = "minTextBox";
            this.minTextBox.Size = new System.Drawing.Size(76, 26);
            this.minTextBox.TabIndex = 15;
            this.minTextBox.Text = "2";
            this.minTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.validateNumericBox);
            // 
            // audioBox
            // 
            this.audioBox.BackColor = System.Drawing.Color.LightGray;
            this.audioBox.Controls.Add(this.audioPink);
            this.audioBox.Controls.Add(this.audioFileLabel);
            this.audioBox.Controls.Add(this.pickAudioFileButton);
            this.audioBox.Controls.Add(this.audioFile);
            this.audioBox.Controls.Add(this.reverseVolCheckBox);
            this.audioBox.Controls.Add(this.audioOff);
            this.audioBox.Controls.Add(this.audioTone);
            this.audioBox.Location = new System.Drawing.Point(95, 358);
            this.audioBox.Name = "audioBox";
            this.audioBox.Size = new System.Drawing.Size(216, 153);
            this.audioBox.TabIndex = 2;
            this.audioBox.TabStop = false;
            this.audioBox.Text = "audio";
            // 
            // audioPink
            // 
            this.audioPink.AutoSize = true;
            this.audioPink.Location = new System.Drawing.Point(70, 19);
            this.audioPink.Name = "audioPink";
            this.audioPink.Size = new System.Drawing.Size(45, 17);
            this.audioPink.TabIndex = 11;
            this.audioPink.Text = "pink";
            this.audioPink.UseVisualStyleBackColor = true;
            // 
            // audioFileLabel
            // 
            this.audioFileLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.audioFileLabel.AutoSize = true;
            this.audioFileLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.audioFileLabel.Location = new System.Drawing.Point(10, 126);
            this.audioFileLabel.Name = "audioFileLabel";
            this.audioFileLabel.Size = new System.Drawing.Size(62, 16);
            this.audioFileLabel.TabIndex = 10;
            this.audioFileLabel.Text = "audio file";
            // 
            // pickAudioFileButton
            // 
            this.pickAudioFileButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.pickAudioFileButton.Location = new System.Drawing.Point(2, 94);
            this.pickAudioFileButton.Name = "pickAudioFileButton";
            this.pickAudioFileButton.Size = new System.Drawing.Size(103, 23);
            this.pickAudioFileButton.TabIndex = 9;
            this.pickAudioFileButton.Text = "pick audio file";
            this.pickAudioFileButton.UseVisualStyleBackColor = true;
            this.pickAudioFileButton.Click += new System.EventHandler(this.pickAudioFileButton_Click);
            // 
            // audioFile
            // 
            this.audioFile.AutoSize = true;
            this.audioFile.Location = new System.Drawing.Point(142, 19);
            this.audioFile.Name = "audioFile";
            this.audioFile.Size = new System.Drawing.Size(38, 17);
            this.audioFile.TabIndex = 6;
            this.audioFile.Text = "file";
            this.audioFile.UseVisualStyleBackColor = true;
            // 
            // reverseVolCheckBox
            // 
            this.reverseVolCheckBox.AutoSize = true;
            this.reverseVolCheckBox.Location = new System.Drawing.Point(6, 71);
            this.reverseVolCheckBox.Name = "reverseVolCheckBox";
            this.reverseVolCheckBox.Size = new System.Drawing.Size(98, 17);
            this.reverseVolCheckBox.TabIndex = 5;
            this.reverseVolCheckBox.Text = "reverse volume";
            this.reverseVolCheckBox.UseVisualStyleBackColor = true;
            this.reverseVolCheckBox.CheckedChanged += new System.EventHandler(this.audioChanged);
            // 
            // audioOff
            // 
            this.audioOff.AutoSize = true;
            this.audioOff.Checked = true;
            this.audioOff.Location = new System.Drawing.Point(6, 44);
            this.audioOff.Name = "audioOff";
            this.audioOff.Size = new System.Drawing.Size(37, 17);
            this.audioOff.TabIndex = 4;
            this.audioOff.TabStop = true;
            this.audioOff.Text = "off";
            this.audioOff.UseVisualStyleBackColor = true;
            this.audioOff.CheckedChanged += new System.EventHandler(this.audioChanged);
            // 
            // audioTone
            // 
            this.audioTone.AutoSize = true;
            this.audioTone.Location = new System.Drawing.Point(6, 19);
            this.audioTone.Name = "audioTone";
            this.audioTone.Size = new System.Drawing.Size(46, 17);
            this.audioTone.TabIndex = 0;
            this.audioTone.Text = "tone";
            this.audioTone.UseVisualStyleBackColor = true;
            this.audioTone.CheckedChanged += new System.EventHandler(this.audioChanged);
            // 
            // selectPerfBox
            // 
            this.selectPerfBox.BackColor = System.Drawing.Color.LightGray;
            this.selectPerfBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.selectPerfBox.FormattingEnabled = true;
            this.selectPerfBox.ItemHeight = 20;
            this.selectPerfBox.Location = new System.Drawing.Point(6, 28);
            this.selectPerfBox.Name = "selectPerfBox";
            this.selectPerfBox.Size = new System.Drawing.Size(128, 284);
            this.selectPerfBox.TabIndex = 1;
            this.selectPerfBox.SelectedIndexChanged += new System.EventHandler(this.selectPerfBox_SelectedIndexChanged);
            // 
            // formulaGroup
            // 
            this.formulaGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.formulaGroup.BackColor = System.Drawing.Color.LightGray;
            this.formulaGroup.Controls.Add(this.label21);
            this.formulaGroup.Controls.Add(this.label17);
            this.formulaGroup.Controls.Add(this.deleteFormulaButton);
            this.formulaGroup.Controls.Add(this.useFormulaBox);
            this.formulaGroup.Controls.Add(this.formulaBox);
            this.formulaGroup.Location = new System.Drawing.Point(331, 231);
            this.formulaGroup.Name = "formulaGroup";
            this.formulaGroup.Size = new System.Drawing.Size(637, 229);
            this.formulaGroup.TabIndex = 14;
            this.formulaGroup.TabStop = false;
            this.formulaGroup.Text = "derived formula";
            // 
            // label21
            // 
            this.label21.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.label21.Location = new System.Drawing.Point(13, 117);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(46, 16);
            this.label21.TabIndex = 16;
            this.label21.Text = "saved";
            // 
            // label17
            // 
            this.label17.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.label17.Location = new System.Drawing.Point(13, 45);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(30, 16);
            this.label17.TabIndex = 15;
            this.label17.Text = "use";
            // 
            // deleteFormulaButton
            // 
            this.deleteFormulaButton.Location = new System.Drawing.Point(68, 200);
            this.deleteFormulaButton.Name = "deleteFormulaButton";
            this.deleteFormulaButton.Size = new System.Drawing.Size(96, 23);
            this.deleteFormulaButton.TabIndex = 4;
            this.deleteFormulaButton.Text = "delete formula";
            this.deleteFormulaButton.UseVisualStyleBackColor = true;
            this.deleteFormulaButton.Click += new System.EventHandler(this.deleteFormulaButton_Click);
            // 
            // useFormulaBox
            // 
            this.useFormulaBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.useFormulaBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.useFormulaBox.Font = new System.Drawing.Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.useFormulaBox.FormattingEnabled = true;
            this.useFormulaBox.ItemHeight = 18;
            this.useFormulaBox.Location = new System.Drawing.Point(66, 91);
            this.useFormulaBox.Name = "useFormulaBox";
            this.useFormulaBox.Size = new System.Drawing.Size(565, 94);
            this.useFormulaBox.TabIndex = 3;
            this.useFormulaBox.SelectedValueChanged += new System.EventHandler(this.useFormulaBox_SelectedValueChanged);
            // 
            // formulaBox
            // 
            this.formulaBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.formulaBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.formulaBox.Font = new System.Drawing.Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.formulaBox.Location = new System.Drawing.Point(66, 40);
            this.formulaBox.Name = "formulaBox";
            this.formulaBox.Size = new System.Drawing.Size(565, 26);
            this.formulaBox.TabIndex = 0;
            // 
            // logGroupBox
            // 
            this.logGroupBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.logGroupBox.BackColor = System.Drawing.Color.LightGray;
            this.logGroupBox.Controls.Add(this.csvLog);
            this.logGroupBox.Controls.Add(this.label20);
            this.logGroupBox.Controls.Add(this.classBox);
            this.logGroupBox.Controls.Add(this.ARFFlog);
            this.logGroupBox.Controls.Add(this.label3);
            this.logGroupBox.Controls.Add(this.logTitleBox);
            this.logGroupBox.Controls.Add(this.Rlog);
            this.logGroupBox.Controls.Add(this.logFileButton);
            this.logGroupBox.Controls.Add(this.logFileLabel);
            this.logGroupBox.Location = new System.Drawing.Point(558, 15);
            this.logGroupBox.Name = "logGroupBox";
            this.logGroupBox.Size = new System.Drawing.Size(410, 193);
            this.logGroupBox.TabIndex = 10;
            this.logGroupBox.TabStop = false;
            this.logGroupBox.Text = "logging";
            // 
            // csvLog
            // 
            this.csvLog.AutoSize = true;
            this.csvLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.csvLog.Location = new System.Drawing.Point(11, 25);
            this.csvLog.Name = "csvLog";
            this.csvLog.Size = new System.Drawing.Size(48, 20);
            this.csvLog.TabIndex = 15;
            this.csvLog.Text = "csv";
            this.csvLog.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.label20.Location = new System.Drawing.Point(279, 24);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(43, 16);
            this.label20.TabIndex = 14;
            this.label20.Text = "class:";
            // 
            // classBox
            // 
            this.classBox.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.classBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(177)));
            this.classBox.Location = new System.Drawing.Point(338, 19);
            this.classBox.Name = "classBox";
            this.classBox.Size = new System.Drawing.Size(66, 26);
            this.classBox.TabIndex = 13;
            this.classBox.Text = "X";
            // 
            // ARFFlog
            // 
            this.ARFFlog.AutoSize = true;
            this.ARFFlog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.ARFFlog.Location = new System.Drawing.Point(160, 25);
            this.ARFFlog.Name = "ARFFlog";
            this.ARFFlog.Size = new System.Drawing.Size(102, 20);
            this.ARFFlog.TabIndex = 12;
            this.ARFFlog.Text = "ARFF format";
            this.ARFFlog.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 16);
            this.label3.TabIndex = 11;
            this.label3.Text = "log title:";
            // 
            // logTitleBox
            // 
            this.logTitleBox.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.logTitleBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(177)));
            this.logTitleBox.Location = new System.Drawing.Point(65, 81);
            this.logTitleBox.Name = "logTitleBox";
            this.logTitleBox.Size = new System.Drawing.Size(339, 22);
            this.logTitleBox.TabIndex = 10;
            // 
            // Rlog
            // 
            this.Rlog.AutoSize = true;
            this.Rlog.Checked = true;
            this.Rlog.CheckState = CheckState.Checked;
            this.Rlog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.Rlog.Location = new System.Drawing.Point(71, 25);
            this.Rlog.Name = "Rlog";
            this.Rlog.Size = new System.Drawing.Size(77, 20);
            this.Rlog.TabIndex = 9;
            this.Rlog.Text = "R format";
            this.Rlog.UseVisualStyleBackColor = true;
            // 
            // logFileButton
            // 
            this.logFileButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.logFileButton.Location = new System.Drawing.Point(7, 155);
            this.logFileButton.Name = "logFileButton";
            this.logFileButton.Size = new System.Drawing.Size(103, 23);
            this.logFileButton.TabIndex = 8;
            this.logFileButton.Text = "pick log file";
            this.logFileButton.UseVisualStyleBackColor = true;
            this.logFileButton.Click += new System.EventHandler(this.logFileButton_Click);
            // 
            // logFileLabel
            // 
            this.logFileLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.logFileLabel.AutoSize = true;
            this.logFileLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.logFileLabel.Location = new System.Drawing.Point(116, 158);
            this.logFileLabel.Name = "logFileLabel";
            this.logFileLabel.Size = new System.Drawing.Size(75, 16);
            this.logFileLabel.TabIndex = 7;
            this.logFileLabel.Text = "pick log file";
            // 
            // emulationGroup
            // 
            this.emulationGroup.BackColor = System.Drawing.Color.LightGray;
            this.emulationGroup.Controls.Add(this.pipeOn);
            this.emulationGroup.Controls.Add(this.replaySpeed);
            this.emulationGroup.Controls.Add(this.label4);
            this.emulationGroup.Controls.Add(this.replayLogOn);
            this.emulationGroup.Controls.Add(this.headsetOn);
            this.emulationGroup.Controls.Add(this.emulationOn);
            this.emulationGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.emulationGroup.Location = new System.Drawing.Point(331, 15);
            this.emulationGroup.Name = "emulationGroup";
            this.emulationGroup.Size = new System.Drawing.Size(221, 193);
            this.emulationGroup.TabIndex = 2;
            this.emulationGroup.TabStop = false;
            this.emulationGroup.Text = "Data Source";
            // 
            // pipeOn
            // 
            this.pipeOn.AutoSize = true;
            this.pipeOn.Location = new System.Drawing.Point(8, 132);
            this.pipeOn.Name = "pipeOn";
            this.pipeOn.Size = new System.Drawing.Size(78, 20);
            this.pipeOn.TabIndex = 5;
            this.pipeOn.TabStop = true;
            this.pipeOn.Text = "NexPipe";
            this.pipeOn.UseVisualStyleBackColor = true;
            // 
            // replaySpeed
            // 
            this.replaySpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.replaySpeed.Location = new System.Drawing.Point(115, 95);
            this.replaySpeed.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.replaySpeed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.replaySpeed.Name = "replaySpeed";
            this.replaySpeed.Size = new System.Drawing.Size(78, 26);
            this.replaySpeed.TabIndex = 4;
            this.replaySpeed.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(199, 105);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(16, 16);
            this.label4.TabIndex = 3;
            this.label4.Text = "X";
            // 
            // replayLogOn
            // 
            this.replayLogOn.AutoSize = true;
            this.replayLogOn.Location = new System.Drawing.Point(6, 95);
            this.replayLogOn.Name = "replayLogOn";
            this.replayLogOn.Size = new System.Drawing.Size(103, 20);
            this.replayLogOn.TabIndex = 2;
            this.replayLogOn.TabStop = true;
            this.replayLogOn.Text = "replay log at:";
            this.replayLogOn.UseVisualStyleBackColor = true;
            // 
            // headsetOn
            // 
            this.headsetOn.AutoSize = true;
            this.headsetOn.Location = new System.Drawing.Point(6, 58);
            this.headsetOn.Name = "headsetOn";
            this.headsetOn.Size = new System.Drawing.Size(105, 20);
            this.headsetOn.TabIndex = 1;
            this.headsetOn.TabStop = true;
            this.headsetOn.Text = "headset data";
            this.headsetOn.UseVisualStyleBackColor = true;
            // 
            // emulationOn
            // 
            this.emulationOn.AutoSize = true;
            this.emulationOn.Checked = true;
            this.emulationOn.Location = new System.Drawing.Point(6, 21);
            this.emulationOn.Name = "emulationOn";
            this.emulationOn.Size = new System.Drawing.Size(196, 20);
            this.emulationOn.TabIndex = 0;
            this.emulationOn.TabStop = true;
            this.emulationOn.Text = "emulation (with random data)";
            this.emulationOn.UseVisualStyleBackColor = true;
            // 
            // mainTabControl
            // 
            this.mainTabControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.mainTabControl.Controls.Add(this.parmPage);
            this.mainTabControl.Controls.Add(this.graphPage);
            this.mainTabControl.Controls.Add(this.gamesPage);
            this.mainTabControl.Controls.Add(this.reptPage);
            this.mainTabControl.Controls.Add(this.testHeadsetPage);
            this.mainTabControl.Controls.Add(this.helpPage);
            this.mainTabControl.Location = new System.Drawing.Point(0, 43);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(1141, 637);
            this.mainTabControl.TabIndex = 2;
            this.mainTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            // 
            // backgroundWorker1
            // 
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(1141, 749);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.currentClassLabel);
            this.Controls.Add(this.currentDeviceLabel);
            this.Controls.Add(this.pauseButton);
            this.Controls.Add(this.elapsedTimeLabel);
            this.Controls.Add(this.connectStatusLabel);
            this.Controls.Add(this.connectPictureBox);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.connectButton);
            this.Controls.Add(this.signalStrength);
            this.Controls.Add(this.label1);
            this.Name = "EEGform";
            this.Text = "NeuroExperimenter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EEGform_FormClosing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EEGform_KeyPress);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPictureBox)).EndInit();
            this.gamesPage.ResumeLayout(false);
            this.gameTabControl.ResumeLayout(false);
            this.musicPage.ResumeLayout(false);
            this.chorusPanel.ResumeLayout(false);
            this.chorusPanel.PerformLayout();
            this.picturePage.ResumeLayout(false);
            this.gamePanel.ResumeLayout(false);
            this.gamePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gamePictureBox)).EndInit();
            this.helpPage.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.aboutGroup.ResumeLayout(false);
            this.aboutGroup.PerformLayout();
            this.testHeadsetPage.ResumeLayout(false);
            this.testHeadsetPage.PerformLayout();
            this.reptPage.ResumeLayout(false);
            this.reptPage.PerformLayout();
            this.graphPage.ResumeLayout(false);
            this.graphPanel.ResumeLayout(false);
            this.graphPanel.PerformLayout();
            this.graphBox.ResumeLayout(false);
            this.graphBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secsCntr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainChart)).EndInit();
            this.parmPage.ResumeLayout(false);
            this.minutesGroup.ResumeLayout(false);
            this.minutesGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sessionLengthBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baselineLengthBox)).EndInit();
            this.performanceBox.ResumeLayout(false);
            this.perfTestBox.ResumeLayout(false);
            this.perfTestBox.PerformLayout();
            this.audioBox.ResumeLayout(false);
            this.audioBox.PerformLayout();
            this.formulaGroup.ResumeLayout(false);
            this.formulaGroup.PerformLayout();
            this.logGroupBox.ResumeLayout(false);
            this.logGroupBox.PerformLayout();
            this.emulationGroup.ResumeLayout(false);
            this.emulationGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.replaySpeed)).EndInit();
            this.mainTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
      }

      #endregion
 
   }
}

namespace RmsCreator
{
    partial class CMainForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( RmsCreator.CMainForm ) );
            this.menuStrip_menuBar = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新規ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ファイルを開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.上書き保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.名前を付けて保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.編集ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.赤譜面を青譜面にコピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.カットToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ペーストToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.機能ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.オブジェ数の確認ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip_toolBar = new System.Windows.Forms.ToolStrip();
            this.toolStripComboBox_scoreMagnification = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBox_guideDistance = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_selectMode = new System.Windows.Forms.ToolStripButton();
            this.statusStrip_statusBar = new System.Windows.Forms.StatusStrip();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.vScrollBar_Score = new System.Windows.Forms.VScrollBar();
            this.hScrollBar_Score = new System.Windows.Forms.HScrollBar();
            this.pictureBox_scorePanel = new System.Windows.Forms.PictureBox();
            this.tabControl_infoPanel = new System.Windows.Forms.TabControl();
            this.basicInfo = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_bpm = new System.Windows.Forms.TextBox();
            this.button_BGM = new System.Windows.Forms.Button();
            this.label_BGM = new System.Windows.Forms.Label();
            this.textBox_BGM = new System.Windows.Forms.TextBox();
            this.button_jacketReference = new System.Windows.Forms.Button();
            this.label_jacket = new System.Windows.Forms.Label();
            this.textBox_jacket = new System.Windows.Forms.TextBox();
            this.label_objSpeed = new System.Windows.Forms.Label();
            this.textBox_objSpeed = new System.Windows.Forms.TextBox();
            this.hScrollBar_objSpeed = new System.Windows.Forms.HScrollBar();
            this.comboBox_difficulty = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox_lv = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_objCreator = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_artist = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_scoreSide = new System.Windows.Forms.ComboBox();
            this.label_scoreSide = new System.Windows.Forms.Label();
            this.comboBox_scoreType = new System.Windows.Forms.ComboBox();
            this.label_scoreType = new System.Windows.Forms.Label();
            this.textBox_musicName = new System.Windows.Forms.TextBox();
            this.label_musicName = new System.Windows.Forms.Label();
            this.tabPage_expansion = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.contextMenuStrip_scoreRightClickMenu = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.toolStripMenuItem_changeBarLength = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_cut = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_paste = new System.Windows.Forms.ToolStripMenuItem();
            this.やり直しToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.元に戻すToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip_menuBar.SuspendLayout();
            this.toolStrip_toolBar.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.splitContainer ) ).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox_scorePanel ) ).BeginInit();
            this.tabControl_infoPanel.SuspendLayout();
            this.basicInfo.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.contextMenuStrip_scoreRightClickMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip_menuBar
            // 
            this.menuStrip_menuBar.BackColor = System.Drawing.SystemColors.MenuBar;
            this.menuStrip_menuBar.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.編集ToolStripMenuItem,
            this.機能ToolStripMenuItem} );
            this.menuStrip_menuBar.Location = new System.Drawing.Point( 0, 0 );
            this.menuStrip_menuBar.Name = "menuStrip_menuBar";
            this.menuStrip_menuBar.Size = new System.Drawing.Size( 682, 26 );
            this.menuStrip_menuBar.TabIndex = 1;
            this.menuStrip_menuBar.Text = "menuStrip1";
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.新規ToolStripMenuItem,
            this.ファイルを開くToolStripMenuItem,
            this.上書き保存ToolStripMenuItem,
            this.名前を付けて保存ToolStripMenuItem,
            this.toolStripSeparator1,
            this.終了ToolStripMenuItem} );
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            this.ファイルToolStripMenuItem.Size = new System.Drawing.Size( 85, 22 );
            this.ファイルToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // 新規ToolStripMenuItem
            // 
            this.新規ToolStripMenuItem.Name = "新規ToolStripMenuItem";
            this.新規ToolStripMenuItem.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control ) ) );
            this.新規ToolStripMenuItem.Size = new System.Drawing.Size( 208, 22 );
            this.新規ToolStripMenuItem.Text = "新規";
            this.新規ToolStripMenuItem.Click += new System.EventHandler( this.新規ToolStripMenuItem_Click );
            // 
            // ファイルを開くToolStripMenuItem
            // 
            this.ファイルを開くToolStripMenuItem.Name = "ファイルを開くToolStripMenuItem";
            this.ファイルを開くToolStripMenuItem.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control ) ) );
            this.ファイルを開くToolStripMenuItem.Size = new System.Drawing.Size( 208, 22 );
            this.ファイルを開くToolStripMenuItem.Text = "ファイルを開く";
            this.ファイルを開くToolStripMenuItem.Click += new System.EventHandler( this.ファイルを開くToolStripMenuItem_Click );
            // 
            // 上書き保存ToolStripMenuItem
            // 
            this.上書き保存ToolStripMenuItem.Name = "上書き保存ToolStripMenuItem";
            this.上書き保存ToolStripMenuItem.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control ) ) );
            this.上書き保存ToolStripMenuItem.Size = new System.Drawing.Size( 208, 22 );
            this.上書き保存ToolStripMenuItem.Text = "上書き保存";
            this.上書き保存ToolStripMenuItem.Click += new System.EventHandler( this.上書き保存ToolStripMenuItem_Click );
            // 
            // 名前を付けて保存ToolStripMenuItem
            // 
            this.名前を付けて保存ToolStripMenuItem.Name = "名前を付けて保存ToolStripMenuItem";
            this.名前を付けて保存ToolStripMenuItem.Size = new System.Drawing.Size( 208, 22 );
            this.名前を付けて保存ToolStripMenuItem.Text = "名前を付けて保存(&A)";
            this.名前を付けて保存ToolStripMenuItem.Click += new System.EventHandler( this.名前を付けて保存ToolStripMenuItem_Click );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 205, 6 );
            // 
            // 終了ToolStripMenuItem
            // 
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.Size = new System.Drawing.Size( 208, 22 );
            this.終了ToolStripMenuItem.Text = "終了(&X)";
            this.終了ToolStripMenuItem.Click += new System.EventHandler( this.終了ToolStripMenuItem_Click );
            // 
            // 編集ToolStripMenuItem
            // 
            this.編集ToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.元に戻すToolStripMenuItem,
            this.やり直しToolStripMenuItem,
            this.コピーToolStripMenuItem,
            this.カットToolStripMenuItem,
            this.ペーストToolStripMenuItem,
            this.赤譜面を青譜面にコピーToolStripMenuItem} );
            this.編集ToolStripMenuItem.Name = "編集ToolStripMenuItem";
            this.編集ToolStripMenuItem.Size = new System.Drawing.Size( 44, 22 );
            this.編集ToolStripMenuItem.Text = "編集";
            // 
            // 赤譜面を青譜面にコピーToolStripMenuItem
            // 
            this.赤譜面を青譜面にコピーToolStripMenuItem.Name = "赤譜面を青譜面にコピーToolStripMenuItem";
            this.赤譜面を青譜面にコピーToolStripMenuItem.Size = new System.Drawing.Size( 256, 22 );
            this.赤譜面を青譜面にコピーToolStripMenuItem.Text = "赤サイド譜面を青サイドにコピー";
            this.赤譜面を青譜面にコピーToolStripMenuItem.Click += new System.EventHandler( this.赤譜面を青譜面にコピーToolStripMenuItem_Click );
            // 
            // コピーToolStripMenuItem
            // 
            this.コピーToolStripMenuItem.Name = "コピーToolStripMenuItem";
            this.コピーToolStripMenuItem.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control ) ) );
            this.コピーToolStripMenuItem.Size = new System.Drawing.Size( 256, 22 );
            this.コピーToolStripMenuItem.Text = "コピー";
            this.コピーToolStripMenuItem.Click += new System.EventHandler( this.コピーToolStripMenuItem_Click );
            // 
            // カットToolStripMenuItem
            // 
            this.カットToolStripMenuItem.Name = "カットToolStripMenuItem";
            this.カットToolStripMenuItem.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control ) ) );
            this.カットToolStripMenuItem.Size = new System.Drawing.Size( 256, 22 );
            this.カットToolStripMenuItem.Text = "カット";
            this.カットToolStripMenuItem.Click += new System.EventHandler( this.カットToolStripMenuItem_Click );
            // 
            // ペーストToolStripMenuItem
            // 
            this.ペーストToolStripMenuItem.Name = "ペーストToolStripMenuItem";
            this.ペーストToolStripMenuItem.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control ) ) );
            this.ペーストToolStripMenuItem.Size = new System.Drawing.Size( 256, 22 );
            this.ペーストToolStripMenuItem.Text = "ペースト";
            this.ペーストToolStripMenuItem.Click += new System.EventHandler( this.ペーストToolStripMenuItem_Click );
            // 
            // 機能ToolStripMenuItem
            // 
            this.機能ToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.オブジェ数の確認ToolStripMenuItem} );
            this.機能ToolStripMenuItem.Name = "機能ToolStripMenuItem";
            this.機能ToolStripMenuItem.Size = new System.Drawing.Size( 44, 22 );
            this.機能ToolStripMenuItem.Text = "機能";
            // 
            // オブジェ数の確認ToolStripMenuItem
            // 
            this.オブジェ数の確認ToolStripMenuItem.Name = "オブジェ数の確認ToolStripMenuItem";
            this.オブジェ数の確認ToolStripMenuItem.Size = new System.Drawing.Size( 172, 22 );
            this.オブジェ数の確認ToolStripMenuItem.Text = "オブジェ状態確認";
            this.オブジェ数の確認ToolStripMenuItem.Click += new System.EventHandler( this.オブジェ数の確認ToolStripMenuItem_Click );
            // 
            // toolStrip_toolBar
            // 
            this.toolStrip_toolBar.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox_scoreMagnification,
            this.toolStripComboBox_guideDistance,
            this.toolStripSeparator2,
            this.toolStripButton_selectMode} );
            this.toolStrip_toolBar.Location = new System.Drawing.Point( 0, 26 );
            this.toolStrip_toolBar.Name = "toolStrip_toolBar";
            this.toolStrip_toolBar.Size = new System.Drawing.Size( 682, 26 );
            this.toolStrip_toolBar.TabIndex = 2;
            this.toolStrip_toolBar.Text = "toolStrip1";
            // 
            // toolStripComboBox_scoreMagnification
            // 
            this.toolStripComboBox_scoreMagnification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_scoreMagnification.DropDownWidth = 75;
            this.toolStripComboBox_scoreMagnification.IntegralHeight = false;
            this.toolStripComboBox_scoreMagnification.Items.AddRange( new object[] {
            "x1.0",
            "x2.0",
            "x3.0",
            "x4.0",
            "x5.0"} );
            this.toolStripComboBox_scoreMagnification.Name = "toolStripComboBox_scoreMagnification";
            this.toolStripComboBox_scoreMagnification.Size = new System.Drawing.Size( 75, 26 );
            this.toolStripComboBox_scoreMagnification.SelectedIndexChanged += new System.EventHandler( this.toolStripComboBox_scoreMagnification_SelectedIndexChanged );
            // 
            // toolStripComboBox_guideDistance
            // 
            this.toolStripComboBox_guideDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_guideDistance.Items.AddRange( new object[] {
            "1/4",
            "1/8",
            "1/16",
            "1/32",
            "1/64",
            "1/12",
            "1/24",
            "1/48",
            "FREE"} );
            this.toolStripComboBox_guideDistance.Name = "toolStripComboBox_guideDistance";
            this.toolStripComboBox_guideDistance.Size = new System.Drawing.Size( 75, 26 );
            this.toolStripComboBox_guideDistance.SelectedIndexChanged += new System.EventHandler( this.toolStripComboBox_guideDistance_SelectedIndexChanged );
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size( 6, 26 );
            // 
            // toolStripButton_selectMode
            // 
            this.toolStripButton_selectMode.CheckOnClick = true;
            this.toolStripButton_selectMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_selectMode.Image = ( (System.Drawing.Image)( resources.GetObject( "toolStripButton_selectMode.Image" ) ) );
            this.toolStripButton_selectMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_selectMode.Name = "toolStripButton_selectMode";
            this.toolStripButton_selectMode.Size = new System.Drawing.Size( 23, 23 );
            this.toolStripButton_selectMode.Text = "toolStripButton1";
            this.toolStripButton_selectMode.Click += new System.EventHandler( this.toolStripButton_selectMode_Click );
            // 
            // statusStrip_statusBar
            // 
            this.statusStrip_statusBar.Location = new System.Drawing.Point( 0, 496 );
            this.statusStrip_statusBar.Name = "statusStrip_statusBar";
            this.statusStrip_statusBar.Size = new System.Drawing.Size( 682, 22 );
            this.statusStrip_statusBar.TabIndex = 3;
            this.statusStrip_statusBar.Text = "statusStrip1";
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point( 0, 52 );
            this.splitContainer.MinimumSize = new System.Drawing.Size( 0, 50 );
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add( this.vScrollBar_Score );
            this.splitContainer.Panel1.Controls.Add( this.hScrollBar_Score );
            this.splitContainer.Panel1.Controls.Add( this.pictureBox_scorePanel );
            this.splitContainer.Panel1.SizeChanged += new System.EventHandler( this.splitContainer_Panel1_SizeChanged );
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add( this.tabControl_infoPanel );
            this.splitContainer.Size = new System.Drawing.Size( 682, 444 );
            this.splitContainer.SplitterDistance = 443;
            this.splitContainer.TabIndex = 4;
            // 
            // vScrollBar_Score
            // 
            this.vScrollBar_Score.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar_Score.Location = new System.Drawing.Point( 426, 0 );
            this.vScrollBar_Score.Name = "vScrollBar_Score";
            this.vScrollBar_Score.Size = new System.Drawing.Size( 17, 427 );
            this.vScrollBar_Score.TabIndex = 2;
            this.vScrollBar_Score.Scroll += new System.Windows.Forms.ScrollEventHandler( this.vScrollBar_Score_Scroll );
            this.vScrollBar_Score.ValueChanged += new System.EventHandler( this.vScrollBar_Score_ValueChanged );
            // 
            // hScrollBar_Score
            // 
            this.hScrollBar_Score.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBar_Score.Location = new System.Drawing.Point( 0, 427 );
            this.hScrollBar_Score.Name = "hScrollBar_Score";
            this.hScrollBar_Score.Size = new System.Drawing.Size( 443, 17 );
            this.hScrollBar_Score.TabIndex = 1;
            this.hScrollBar_Score.ValueChanged += new System.EventHandler( this.hScrollBar_Score_ValueChanged );
            // 
            // pictureBox_scorePanel
            // 
            this.pictureBox_scorePanel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.pictureBox_scorePanel.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pictureBox_scorePanel.Location = new System.Drawing.Point( 0, 0 );
            this.pictureBox_scorePanel.Name = "pictureBox_scorePanel";
            this.pictureBox_scorePanel.Size = new System.Drawing.Size( 218, 428 );
            this.pictureBox_scorePanel.TabIndex = 0;
            this.pictureBox_scorePanel.TabStop = false;
            this.pictureBox_scorePanel.Click += new System.EventHandler( this.pictureBox_scorePanel_Click );
            this.pictureBox_scorePanel.Paint += new System.Windows.Forms.PaintEventHandler( this.pictureBox_scorePanel_Paint );
            this.pictureBox_scorePanel.MouseDown += new System.Windows.Forms.MouseEventHandler( this.pictureBox_scorePanel_MouseDown );
            this.pictureBox_scorePanel.MouseEnter += new System.EventHandler( this.pictureBox_scorePanel_MouseEnter );
            this.pictureBox_scorePanel.MouseLeave += new System.EventHandler( this.pictureBox_scorePanel_MouseLeave );
            this.pictureBox_scorePanel.MouseMove += new System.Windows.Forms.MouseEventHandler( this.pictureBox_scorePanel_MouseMove );
            this.pictureBox_scorePanel.MouseUp += new System.Windows.Forms.MouseEventHandler( this.pictureBox_scorePanel_MouseUp );
            // 
            // tabControl_infoPanel
            // 
            this.tabControl_infoPanel.Controls.Add( this.basicInfo );
            this.tabControl_infoPanel.Controls.Add( this.tabPage_expansion );
            this.tabControl_infoPanel.Controls.Add( this.tabPage1 );
            this.tabControl_infoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_infoPanel.Location = new System.Drawing.Point( 0, 0 );
            this.tabControl_infoPanel.Name = "tabControl_infoPanel";
            this.tabControl_infoPanel.SelectedIndex = 0;
            this.tabControl_infoPanel.Size = new System.Drawing.Size( 235, 444 );
            this.tabControl_infoPanel.TabIndex = 0;
            // 
            // basicInfo
            // 
            this.basicInfo.Controls.Add( this.label5 );
            this.basicInfo.Controls.Add( this.textBox_bpm );
            this.basicInfo.Controls.Add( this.button_BGM );
            this.basicInfo.Controls.Add( this.label_BGM );
            this.basicInfo.Controls.Add( this.textBox_BGM );
            this.basicInfo.Controls.Add( this.button_jacketReference );
            this.basicInfo.Controls.Add( this.label_jacket );
            this.basicInfo.Controls.Add( this.textBox_jacket );
            this.basicInfo.Controls.Add( this.label_objSpeed );
            this.basicInfo.Controls.Add( this.textBox_objSpeed );
            this.basicInfo.Controls.Add( this.hScrollBar_objSpeed );
            this.basicInfo.Controls.Add( this.comboBox_difficulty );
            this.basicInfo.Controls.Add( this.label4 );
            this.basicInfo.Controls.Add( this.comboBox_lv );
            this.basicInfo.Controls.Add( this.label3 );
            this.basicInfo.Controls.Add( this.textBox_objCreator );
            this.basicInfo.Controls.Add( this.label2 );
            this.basicInfo.Controls.Add( this.textBox_artist );
            this.basicInfo.Controls.Add( this.label1 );
            this.basicInfo.Controls.Add( this.comboBox_scoreSide );
            this.basicInfo.Controls.Add( this.label_scoreSide );
            this.basicInfo.Controls.Add( this.comboBox_scoreType );
            this.basicInfo.Controls.Add( this.label_scoreType );
            this.basicInfo.Controls.Add( this.textBox_musicName );
            this.basicInfo.Controls.Add( this.label_musicName );
            this.basicInfo.Location = new System.Drawing.Point( 4, 22 );
            this.basicInfo.Name = "basicInfo";
            this.basicInfo.Padding = new System.Windows.Forms.Padding( 3 );
            this.basicInfo.Size = new System.Drawing.Size( 227, 418 );
            this.basicInfo.TabIndex = 0;
            this.basicInfo.Text = "基本情報";
            this.basicInfo.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point( 8, 139 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 61, 12 );
            this.label5.TabIndex = 35;
            this.label5.Text = "BPM(表記)";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_bpm
            // 
            this.textBox_bpm.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.textBox_bpm.Location = new System.Drawing.Point( 79, 136 );
            this.textBox_bpm.Name = "textBox_bpm";
            this.textBox_bpm.Size = new System.Drawing.Size( 109, 19 );
            this.textBox_bpm.TabIndex = 34;
            this.textBox_bpm.TextChanged += new System.EventHandler( this.textBox_bpm_TextChanged );
            // 
            // button_BGM
            // 
            this.button_BGM.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.button_BGM.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_BGM.Location = new System.Drawing.Point( 194, 265 );
            this.button_BGM.Name = "button_BGM";
            this.button_BGM.Size = new System.Drawing.Size( 25, 19 );
            this.button_BGM.TabIndex = 33;
            this.button_BGM.Text = "...";
            this.button_BGM.UseVisualStyleBackColor = true;
            this.button_BGM.Click += new System.EventHandler( this.button_BGM_Click );
            // 
            // label_BGM
            // 
            this.label_BGM.AutoSize = true;
            this.label_BGM.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_BGM.Location = new System.Drawing.Point( 39, 268 );
            this.label_BGM.Name = "label_BGM";
            this.label_BGM.Size = new System.Drawing.Size( 30, 12 );
            this.label_BGM.TabIndex = 32;
            this.label_BGM.Text = "BGM";
            this.label_BGM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_BGM
            // 
            this.textBox_BGM.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.textBox_BGM.Location = new System.Drawing.Point( 79, 264 );
            this.textBox_BGM.Name = "textBox_BGM";
            this.textBox_BGM.Size = new System.Drawing.Size( 109, 19 );
            this.textBox_BGM.TabIndex = 31;
            this.textBox_BGM.TextChanged += new System.EventHandler( this.textBox_BGM_TextChanged );
            // 
            // button_jacketReference
            // 
            this.button_jacketReference.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.button_jacketReference.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_jacketReference.Location = new System.Drawing.Point( 194, 239 );
            this.button_jacketReference.Name = "button_jacketReference";
            this.button_jacketReference.Size = new System.Drawing.Size( 25, 19 );
            this.button_jacketReference.TabIndex = 29;
            this.button_jacketReference.Text = "...";
            this.button_jacketReference.UseVisualStyleBackColor = true;
            this.button_jacketReference.Click += new System.EventHandler( this.button_jacketReference_Click );
            // 
            // label_jacket
            // 
            this.label_jacket.AutoSize = true;
            this.label_jacket.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_jacket.Location = new System.Drawing.Point( -2, 243 );
            this.label_jacket.Name = "label_jacket";
            this.label_jacket.Size = new System.Drawing.Size( 71, 12 );
            this.label_jacket.TabIndex = 30;
            this.label_jacket.Text = "ジャケット画像";
            this.label_jacket.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBox_jacket
            // 
            this.textBox_jacket.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.textBox_jacket.Location = new System.Drawing.Point( 79, 239 );
            this.textBox_jacket.Name = "textBox_jacket";
            this.textBox_jacket.Size = new System.Drawing.Size( 109, 19 );
            this.textBox_jacket.TabIndex = 28;
            this.textBox_jacket.TextChanged += new System.EventHandler( this.textBox_jacket_TextChanged );
            // 
            // label_objSpeed
            // 
            this.label_objSpeed.AutoSize = true;
            this.label_objSpeed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_objSpeed.Location = new System.Drawing.Point( 4, 217 );
            this.label_objSpeed.Name = "label_objSpeed";
            this.label_objSpeed.Size = new System.Drawing.Size( 65, 12 );
            this.label_objSpeed.TabIndex = 15;
            this.label_objSpeed.Text = "OBJスピード";
            this.label_objSpeed.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBox_objSpeed
            // 
            this.textBox_objSpeed.Location = new System.Drawing.Point( 79, 213 );
            this.textBox_objSpeed.Name = "textBox_objSpeed";
            this.textBox_objSpeed.Size = new System.Drawing.Size( 36, 19 );
            this.textBox_objSpeed.TabIndex = 13;
            this.textBox_objSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_objSpeed.TextChanged += new System.EventHandler( this.textBox_objSpeed_TextChanged );
            // 
            // hScrollBar_objSpeed
            // 
            this.hScrollBar_objSpeed.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.hScrollBar_objSpeed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.hScrollBar_objSpeed.Location = new System.Drawing.Point( 117, 213 );
            this.hScrollBar_objSpeed.Maximum = 109;
            this.hScrollBar_objSpeed.Minimum = 1;
            this.hScrollBar_objSpeed.Name = "hScrollBar_objSpeed";
            this.hScrollBar_objSpeed.Size = new System.Drawing.Size( 104, 19 );
            this.hScrollBar_objSpeed.TabIndex = 14;
            this.hScrollBar_objSpeed.Value = 10;
            this.hScrollBar_objSpeed.ValueChanged += new System.EventHandler( this.hScrollBar_objSpeed_ValueChanged );
            // 
            // comboBox_difficulty
            // 
            this.comboBox_difficulty.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.comboBox_difficulty.FormattingEnabled = true;
            this.comboBox_difficulty.Items.AddRange( new object[] {
            "BASIC",
            "MEDIUM",
            "HARD"} );
            this.comboBox_difficulty.Location = new System.Drawing.Point( 79, 161 );
            this.comboBox_difficulty.Name = "comboBox_difficulty";
            this.comboBox_difficulty.Size = new System.Drawing.Size( 140, 20 );
            this.comboBox_difficulty.TabIndex = 11;
            this.comboBox_difficulty.TextChanged += new System.EventHandler( this.comboBox_difficulty_TextChanged );
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point( 28, 165 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 41, 12 );
            this.label4.TabIndex = 12;
            this.label4.Text = "難易度";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboBox_lv
            // 
            this.comboBox_lv.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.comboBox_lv.FormattingEnabled = true;
            this.comboBox_lv.Items.AddRange( new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "10+"} );
            this.comboBox_lv.Location = new System.Drawing.Point( 79, 187 );
            this.comboBox_lv.Name = "comboBox_lv";
            this.comboBox_lv.Size = new System.Drawing.Size( 60, 20 );
            this.comboBox_lv.TabIndex = 12;
            this.comboBox_lv.TextChanged += new System.EventHandler( this.comboBox_lv_TextChanged );
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point( 52, 191 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 17, 12 );
            this.label3.TabIndex = 10;
            this.label3.Text = "Lv";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBox_objCreator
            // 
            this.textBox_objCreator.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.textBox_objCreator.Location = new System.Drawing.Point( 79, 111 );
            this.textBox_objCreator.Name = "textBox_objCreator";
            this.textBox_objCreator.Size = new System.Drawing.Size( 142, 19 );
            this.textBox_objCreator.TabIndex = 9;
            this.textBox_objCreator.TextChanged += new System.EventHandler( this.textBox_objCreator_TextChanged );
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 4, 115 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 65, 12 );
            this.label2.TabIndex = 8;
            this.label2.Text = "譜面製作者";
            // 
            // textBox_artist
            // 
            this.textBox_artist.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.textBox_artist.Location = new System.Drawing.Point( 79, 86 );
            this.textBox_artist.Name = "textBox_artist";
            this.textBox_artist.Size = new System.Drawing.Size( 142, 19 );
            this.textBox_artist.TabIndex = 7;
            this.textBox_artist.TextChanged += new System.EventHandler( this.textBox_artist_TextChanged );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 12, 90 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 57, 12 );
            this.label1.TabIndex = 6;
            this.label1.Text = "アーティスト";
            // 
            // comboBox_scoreSide
            // 
            this.comboBox_scoreSide.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.comboBox_scoreSide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_scoreSide.FormattingEnabled = true;
            this.comboBox_scoreSide.Items.AddRange( new object[] {
            "赤サイド",
            "青サイド"} );
            this.comboBox_scoreSide.Location = new System.Drawing.Point( 79, 35 );
            this.comboBox_scoreSide.Name = "comboBox_scoreSide";
            this.comboBox_scoreSide.Size = new System.Drawing.Size( 142, 20 );
            this.comboBox_scoreSide.TabIndex = 5;
            this.comboBox_scoreSide.SelectedIndexChanged += new System.EventHandler( this.comboBox_scoreSide_SelectedIndexChanged );
            // 
            // label_scoreSide
            // 
            this.label_scoreSide.AutoSize = true;
            this.label_scoreSide.Location = new System.Drawing.Point( 12, 39 );
            this.label_scoreSide.Name = "label_scoreSide";
            this.label_scoreSide.Size = new System.Drawing.Size( 57, 12 );
            this.label_scoreSide.TabIndex = 4;
            this.label_scoreSide.Text = "譜面サイド";
            // 
            // comboBox_scoreType
            // 
            this.comboBox_scoreType.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.comboBox_scoreType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_scoreType.FormattingEnabled = true;
            this.comboBox_scoreType.Items.AddRange( new object[] {
            "プレイサイド共通",
            "プレイサイド特有"} );
            this.comboBox_scoreType.Location = new System.Drawing.Point( 79, 9 );
            this.comboBox_scoreType.Name = "comboBox_scoreType";
            this.comboBox_scoreType.Size = new System.Drawing.Size( 142, 20 );
            this.comboBox_scoreType.TabIndex = 3;
            this.comboBox_scoreType.SelectedIndexChanged += new System.EventHandler( this.comboBox_scoreType_SelectedIndexChanged );
            // 
            // label_scoreType
            // 
            this.label_scoreType.AutoSize = true;
            this.label_scoreType.Location = new System.Drawing.Point( 16, 13 );
            this.label_scoreType.Name = "label_scoreType";
            this.label_scoreType.Size = new System.Drawing.Size( 53, 12 );
            this.label_scoreType.TabIndex = 2;
            this.label_scoreType.Text = "譜面形式";
            // 
            // textBox_musicName
            // 
            this.textBox_musicName.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.textBox_musicName.Location = new System.Drawing.Point( 79, 61 );
            this.textBox_musicName.Name = "textBox_musicName";
            this.textBox_musicName.Size = new System.Drawing.Size( 142, 19 );
            this.textBox_musicName.TabIndex = 1;
            this.textBox_musicName.TextChanged += new System.EventHandler( this.textBox_musicName_TextChanged );
            // 
            // label_musicName
            // 
            this.label_musicName.AutoSize = true;
            this.label_musicName.Location = new System.Drawing.Point( 40, 65 );
            this.label_musicName.Name = "label_musicName";
            this.label_musicName.Size = new System.Drawing.Size( 29, 12 );
            this.label_musicName.TabIndex = 0;
            this.label_musicName.Text = "曲名";
            // 
            // tabPage_expansion
            // 
            this.tabPage_expansion.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage_expansion.Name = "tabPage_expansion";
            this.tabPage_expansion.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPage_expansion.Size = new System.Drawing.Size( 227, 418 );
            this.tabPage_expansion.TabIndex = 1;
            this.tabPage_expansion.Text = "拡張情報";
            this.tabPage_expansion.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add( this.textBox1 );
            this.tabPage1.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPage1.Size = new System.Drawing.Size( 227, 418 );
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "操作説明";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point( 6, 6 );
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size( 213, 399 );
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = resources.GetString( "textBox1.Text" );
            // 
            // contextMenuStrip_scoreRightClickMenu
            // 
            this.contextMenuStrip_scoreRightClickMenu.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_changeBarLength,
            this.ToolStripMenuItem_copy,
            this.ToolStripMenuItem_cut,
            this.ToolStripMenuItem_paste} );
            this.contextMenuStrip_scoreRightClickMenu.Name = "contextMenuStrip譜面右メニュー";
            this.contextMenuStrip_scoreRightClickMenu.Size = new System.Drawing.Size( 167, 92 );
            // 
            // toolStripMenuItem_changeBarLength
            // 
            this.toolStripMenuItem_changeBarLength.Name = "toolStripMenuItem_changeBarLength";
            this.toolStripMenuItem_changeBarLength.Size = new System.Drawing.Size( 166, 22 );
            this.toolStripMenuItem_changeBarLength.Tag = "changeBarLength";
            this.toolStripMenuItem_changeBarLength.Text = "小節長の変更(&B)";
            this.toolStripMenuItem_changeBarLength.Click += new System.EventHandler( this.toolStripMenuItem_changeBarLength_Click );
            // 
            // ToolStripMenuItem_copy
            // 
            this.ToolStripMenuItem_copy.Name = "ToolStripMenuItem_copy";
            this.ToolStripMenuItem_copy.Size = new System.Drawing.Size( 166, 22 );
            this.ToolStripMenuItem_copy.Tag = "copy";
            this.ToolStripMenuItem_copy.Text = "コピー";
            this.ToolStripMenuItem_copy.Click += new System.EventHandler( this.ToolStripMenuItem_copy_Click );
            // 
            // ToolStripMenuItem_cut
            // 
            this.ToolStripMenuItem_cut.Name = "ToolStripMenuItem_cut";
            this.ToolStripMenuItem_cut.Size = new System.Drawing.Size( 166, 22 );
            this.ToolStripMenuItem_cut.Tag = "cut";
            this.ToolStripMenuItem_cut.Text = "カット";
            this.ToolStripMenuItem_cut.Click += new System.EventHandler( this.ToolStripMenuItem_cut_Click );
            // 
            // ToolStripMenuItem_paste
            // 
            this.ToolStripMenuItem_paste.Name = "ToolStripMenuItem_paste";
            this.ToolStripMenuItem_paste.Size = new System.Drawing.Size( 166, 22 );
            this.ToolStripMenuItem_paste.Tag = "paste";
            this.ToolStripMenuItem_paste.Text = "ペースト";
            this.ToolStripMenuItem_paste.Click += new System.EventHandler( this.ToolStripMenuItem_paste_Click );
            // 
            // やり直しToolStripMenuItem
            // 
            this.やり直しToolStripMenuItem.Name = "やり直しToolStripMenuItem";
            this.やり直しToolStripMenuItem.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control ) ) );
            this.やり直しToolStripMenuItem.Size = new System.Drawing.Size( 256, 22 );
            this.やり直しToolStripMenuItem.Text = "やり直し";
            this.やり直しToolStripMenuItem.Click += new System.EventHandler( this.やり直しToolStripMenuItem_Click );
            // 
            // 元に戻すToolStripMenuItem
            // 
            this.元に戻すToolStripMenuItem.Name = "元に戻すToolStripMenuItem";
            this.元に戻すToolStripMenuItem.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control ) ) );
            this.元に戻すToolStripMenuItem.Size = new System.Drawing.Size( 256, 22 );
            this.元に戻すToolStripMenuItem.Text = "元に戻す";
            this.元に戻すToolStripMenuItem.Click += new System.EventHandler( this.元に戻すToolStripMenuItem_Click );
            // 
            // CMainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 682, 518 );
            this.Controls.Add( this.splitContainer );
            this.Controls.Add( this.statusStrip_statusBar );
            this.Controls.Add( this.toolStrip_toolBar );
            this.Controls.Add( this.menuStrip_menuBar );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.MainMenuStrip = this.menuStrip_menuBar;
            this.Name = "CMainForm";
            this.Text = "RmsCreator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.CMainForm_FormClosing );
            this.Load += new System.EventHandler( this.CMainForm_Load );
            this.DragDrop += new System.Windows.Forms.DragEventHandler( this.CMainForm_DragDrop );
            this.DragEnter += new System.Windows.Forms.DragEventHandler( this.CMainForm_DragEnter );
            this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.CMainForm_KeyDown );
            this.KeyUp += new System.Windows.Forms.KeyEventHandler( this.CMainForm_KeyUp );
            this.menuStrip_menuBar.ResumeLayout( false );
            this.menuStrip_menuBar.PerformLayout();
            this.toolStrip_toolBar.ResumeLayout( false );
            this.toolStrip_toolBar.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout( false );
            this.splitContainer.Panel2.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.splitContainer ) ).EndInit();
            this.splitContainer.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox_scorePanel ) ).EndInit();
            this.tabControl_infoPanel.ResumeLayout( false );
            this.basicInfo.ResumeLayout( false );
            this.basicInfo.PerformLayout();
            this.tabPage1.ResumeLayout( false );
            this.tabPage1.PerformLayout();
            this.contextMenuStrip_scoreRightClickMenu.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip_menuBar;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip_toolBar;
        private System.Windows.Forms.StatusStrip statusStrip_statusBar;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TabControl tabControl_infoPanel;
        private System.Windows.Forms.TabPage basicInfo;
        private System.Windows.Forms.TabPage tabPage_expansion;
        private System.Windows.Forms.HScrollBar hScrollBar_Score;
        private System.Windows.Forms.VScrollBar vScrollBar_Score;
        private System.Windows.Forms.Label label_musicName;
        private System.Windows.Forms.TextBox textBox_musicName;
        internal System.Windows.Forms.PictureBox pictureBox_scorePanel;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_scoreMagnification;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_guideDistance;
        private System.Windows.Forms.ComboBox comboBox_scoreType;
        private System.Windows.Forms.Label label_scoreType;
        private System.Windows.Forms.ComboBox comboBox_scoreSide;
        private System.Windows.Forms.Label label_scoreSide;
        private System.Windows.Forms.TextBox textBox_objCreator;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_artist;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_lv;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox_difficulty;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label_objSpeed;
        internal System.Windows.Forms.TextBox textBox_objSpeed;
        internal System.Windows.Forms.HScrollBar hScrollBar_objSpeed;
        private System.Windows.Forms.Button button_jacketReference;
        private System.Windows.Forms.Label label_jacket;
        internal System.Windows.Forms.TextBox textBox_jacket;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_scoreRightClickMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_changeBarLength;
        private System.Windows.Forms.ToolStripMenuItem 上書き保存ToolStripMenuItem;
        private System.Windows.Forms.Button button_BGM;
        private System.Windows.Forms.Label label_BGM;
        internal System.Windows.Forms.TextBox textBox_BGM;
        private System.Windows.Forms.ToolStripMenuItem 新規ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ファイルを開くToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 名前を付けて保存ToolStripMenuItem;
        private System.Windows.Forms.Label label5;
        internal System.Windows.Forms.TextBox textBox_bpm;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton_selectMode;
        private System.Windows.Forms.ToolStripMenuItem 編集ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 赤譜面を青譜面にコピーToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_copy;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_paste;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_cut;
        private System.Windows.Forms.ToolStripMenuItem コピーToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem カットToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ペーストToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 機能ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem オブジェ数の確認ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 元に戻すToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem やり直しToolStripMenuItem;
    }
}

/*
 * Main editor window: it loads and saves .rms sequence files, keeps the header fields in its text
 * boxes and combo boxes, and forwards drawing, mouse, scroll and button actions to singleton
 * mediators that it fetches in CMainForm_Load. The score body is read and written by converter
 * singletons, while this form parses and writes only the header lines before <DATA> itself. A
 * dirty flag is raised by nearly every edit handler and cleared after a successful load or save,
 * and refreshTitle shows it as an asterisk in the window title. New, open, drag-drop and closing
 * each run showSaveConfirmation first when the flag is set, and a cancellation there stops the
 * action.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RmsCreator.mediator;
using RmsCreator.externalInterface;
using RmsCreator.scoreManagement;
using System.IO;

namespace RmsCreator
{
    public partial class CMainForm : Form
    {
        /// <summary>
        /// Compared as a plain string with the version fetched at startup, and appended to the
        /// window title through fMainTitle.
        /// </summary>
        private const string kVersion = "0.3.0";
        private string fMainTitle = "RmsCreator " + CMainForm.kVersion;
        /// <summary>
        /// An empty string means the score has no file yet: the title shows the new-file label and
        /// overwrite-save falls back to saveAs.
        /// </summary>
        private string fFileName = "";
        /// <summary>
        /// These stay null until CMainForm_Load runs; handlers that fire during InitializeComponent
        /// or initializeComponentValue test fScoreOperationMediator or fButtonOperationMediator for
        /// null and return early.
        /// </summary>
        private CScoreOperationMediator fScoreOperationMediator;
        private CScrollBarOperationMediator fScrollBarOperationMediator;
        private CMouseOperationMediator fMouseOperationMediator;
        private CKeyInputState fKeyInputState;
        private CButtonOperationMediator fButtonOperationMediator;
        /// <summary>
        /// Dirty flag for unsaved edits; set it only through changeUserInputAfterSave so the title
        /// asterisk stays in step with it.
        /// </summary>
        private bool fUserInputAfterSave;

        //----------------------------------
        public CMainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: the default control values are set while the mediators are still
        /// null so their change handlers do nothing, and the mediators must exist before the
        /// visible size is reported and before a command-line file is opened.
        /// </summary>
        private void CMainForm_Load(object sender, EventArgs e)
        {
            //表データなど必要なものを初期化
            initializeComponentValue();
            
            //Mediatorのインスタンスを取得
            this.fScoreOperationMediator = CScoreOperationMediator.GetInstance();
            // The score mediator gets the picture box it draws into; the scroll-bar and mouse
            // mediators below receive the same box.
            this.fScoreOperationMediator.initialize( pictureBox_scorePanel );

            this.fScrollBarOperationMediator = CScrollBarOperationMediator.GetInstance();
            this.fScrollBarOperationMediator.initialize( hScrollBar_Score, vScrollBar_Score, pictureBox_scorePanel );

            // MouseWheel is not wired in the designer section, so it is attached here once the
            // scroll-bar mediator exists.
            this.splitContainer.MouseWheel += new MouseEventHandler( splitContainer_MouseWheel );

            this.fMouseOperationMediator = CMouseOperationMediator.getInstance();
            this.fKeyInputState = CKeyInputState.getInstance();
            this.fMouseOperationMediator.initialize( pictureBox_scorePanel );

            this.fButtonOperationMediator = CButtonOperationMediator.getInstance();

            //画面サイズ調整通知
            this.notifyChangeScoreVisibleSize();

            // With KeyPreview the form gets key events before the focused control, so the
            // modifier-key state is tracked even while the score box has focus.
            this.KeyPreview = true;
            // Clears the dirty flag raised by the handlers that fired while the initial values
            // were set.
            this.changeUserInputAfterSave( false );

            //コマンドラインからファイルを開く
            string[] arguments = Environment.GetCommandLineArgs();
            // Element 0 of GetCommandLineArgs is the program path, so a file passed as the first
            // argument sits at index 1, for example "RmsCreator.exe song.rms" opens "song.rms".
            if( 2 <= arguments.Length )
                this.openFile( arguments.ElementAt( 1 ) ); //1番目はパス

            //バージョンチェック
            CDebug.INFOLOG( "version:" + CMainForm.kVersion );
            CWebClient webClient = CWebClient.getInstance();
            string latestVersion;
            // If the latest version cannot be fetched, the check is only logged and startup ends
            // quietly.
            if( webClient.getLatestVersion( out latestVersion ) == false )
            {
                CDebug.INFOLOG( "could not get latest version" );
                return;
            }

            // Any mismatch counts, whether the fetched string is newer or older than kVersion.
            if( latestVersion != CMainForm.kVersion )
            {
                MessageBox.Show( "新しいバージョン " + latestVersion + " が公開されています。(現在:" + CMainForm.kVersion + ")" );
                CDebug.INFOLOG( "newVersion " + latestVersion + " .(now:" + CMainForm.kVersion + ")" );
                return;
            }

            CDebug.INFOLOG( "latestVersion." );
        }

        private void initializeComponentValue()
        {
            // Each assignment here can raise a change handler; those handlers return early or only
            // set the dirty flag, which Load clears afterwards.
            this.toolStripComboBox_scoreMagnification.SelectedIndex = 0;
            this.toolStripComboBox_guideDistance.SelectedIndex = 0;
            comboBox_scoreSide.SelectedIndex = 0;
            comboBox_scoreType.SelectedIndex = 0;
            // The text is set before the scroll bar so both hold 10; textBox_objSpeed_TextChanged
            // and hScrollBar_objSpeed_ValueChanged keep the two in step afterwards.
            this.textBox_objSpeed.Text = "10";
            this.hScrollBar_objSpeed.Value = 10;
        }

        private void splitContainer_Panel1_SizeChanged( object sender, EventArgs e )
        {
            // The panel can be resized during InitializeComponent, before the mediators exist.
            if( this.fScoreOperationMediator == null )
                return;

            //スクロールバー更新
            this.fScrollBarOperationMediator.changeHScrollBar();
            // Both bars are recomputed because resizing the panel changes how much of the score
            // fits in each direction.
            this.fScrollBarOperationMediator.changeVScrollBar();

            //画面サイズ調整 ここではイベントを受けるだけ
            this.notifyChangeScoreVisibleSize();
        }

        /// <summary>
        /// The horizontal bar reacts to every value change, including ones made from code, while
        /// the vertical bar below reacts only to the Scroll event from the user.
        /// </summary>
        private void hScrollBar_Score_ValueChanged( object sender, EventArgs e )
        {
            if( this.fScoreOperationMediator == null )
                return;

            //受動的なスクロールバーの移動はこちら
            this.fScrollBarOperationMediator.changeHScrollBar();
        }

        private void vScrollBar_Score_ValueChanged( object sender, EventArgs e )
        {

        }

        /// <summary>
        /// Only user-driven scrolling of the vertical bar is forwarded here.
        /// </summary>
        private void vScrollBar_Score_Scroll( object sender, ScrollEventArgs e )
        {
            if( this.fScoreOperationMediator == null )
                return;

            this.fScrollBarOperationMediator.changeVScrollBar();
        }

        private void splitContainer_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A zero delta would give a distance of 0, so the event is ignored.
            if( e.Delta == 0 )
                return;

            //マウスのドラッグ量
            int count = -e.Delta * SystemInformation.MouseWheelScrollLines / 120;
            // One notch up gives Delta 120; with 3 wheel lines count = -120 * 3 / 120 = -3 and
            // distance = -48, so rolling up moves the vertical bar back toward smaller values.
            int distance = count * 16;

            this.fScrollBarOperationMediator.moveVScrollBar( distance );
        }

        private void changeUserInputAfterSave( bool isEnable )
        {
            this.fUserInputAfterSave = isEnable;

            //タイトルを書き換え
            this.refreshTitle();
        }

        /// <summary>
        /// Example: with the dirty flag set and no file, the title becomes "RmsCreator 0.3.0[*新規]";
        /// with a file it shows the stored path in place of 新規.
        /// </summary>
        private void refreshTitle()
        {
            string userInputAfterSaveMark = "";
            if( fUserInputAfterSave == true )
                userInputAfterSaveMark = "*";
            else
                userInputAfterSaveMark = "";

            if( this.fFileName == "" )
            {
                this.Text = this.fMainTitle + "[" + userInputAfterSaveMark + "新規]";
            }
            else
            {
                this.Text = this.fMainTitle + "[" + userInputAfterSaveMark + this.fFileName + "]";
            }
        }

        private void toolStripComboBox_scoreMagnification_SelectedIndexChanged(object sender, EventArgs e)
        {
            if( this.fScoreOperationMediator == null )
                return;

            // The list starts at "x1.0", so index 0 passes a magnification of 1 and index 4 passes
            // 5.
            this.fButtonOperationMediator.changeScoreMagnification( toolStripComboBox_scoreMagnification.SelectedIndex + 1 );
        }

        private void toolStripComboBox_guideDistance_SelectedIndexChanged(object sender, EventArgs e)
        {
            if( this.fScoreOperationMediator == null )
                return;

            int guideDistance = 1;
            // The mapping follows the item order in the designer list, so the triplet divisions
            // sit at indexes 5 to 7; for example index 6 ("1/24") gives 24.
            switch( toolStripComboBox_guideDistance.SelectedIndex )
            {
                case 0: guideDistance = 4; break;
                case 1: guideDistance = 8; break;
                case 2: guideDistance = 16; break;
                case 3: guideDistance = 32; break;
                case 4: guideDistance = 64; break;
                case 5: guideDistance = 12; break;
                case 6: guideDistance = 24; break;
                case 7: guideDistance = 48; break;
                default: guideDistance = 1; break;
            }

            // "FREE" (index 8) falls to the default 1, and the second argument is false only in
            // that case.
            this.fButtonOperationMediator.changeGuideDistance( guideDistance, guideDistance != 1 );

            // Forces an immediate repaint so the new guide lines show at once.
            this.pictureBox_scorePanel.Refresh();
        }

        private void pictureBox_scorePanel_Paint(object sender, PaintEventArgs e)
        {
            if( this.fScoreOperationMediator == null )
                return;

            // Before Load has created the mediator there is nothing to draw, so the box keeps its
            // plain background.
            this.fScoreOperationMediator.drawPaintBox( e.Graphics );
        }

        private void pictureBox_scorePanel_MouseEnter( object sender, EventArgs e )
        {
            // Gives the score box focus as soon as the pointer enters, so following input goes to
            // the score without a click first.
            this.pictureBox_scorePanel.Focus();

            this.fMouseOperationMediator.mouseEnter();

            this.pictureBox_scorePanel.Refresh();
        }

        private void pictureBox_scorePanel_MouseLeave( object sender, EventArgs e )
        {
            this.fMouseOperationMediator.mouseLeave();

            this.pictureBox_scorePanel.Refresh();
        }

        private void pictureBox_scorePanel_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
		{
            // Every move is forwarded and followed by a synchronous repaint so the cursor feedback
            // tracks the pointer.
            this.fMouseOperationMediator.moveAction( e.X, e.Y );

            this.pictureBox_scorePanel.Refresh();
        }

        private void pictureBox_scorePanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            if( e.Button == MouseButtons.Left )
            {
                // A left press always raises the dirty flag, whether or not the mediator changed
                // anything.
                this.fMouseOperationMediator.leftDownAction( e.X, e.Y );
                this.changeUserInputAfterSave( true );
                this.pictureBox_scorePanel.Refresh();
            }

            if( e.Button == MouseButtons.Right )
            {
                this.fMouseOperationMediator.rightDownAction( e.X, e.Y );
                this.changeUserInputAfterSave( true );
                this.pictureBox_scorePanel.Refresh();
            }
        }

        private void pictureBox_scorePanel_MouseUp( object sender, MouseEventArgs e )
        {
            if( e.Button == MouseButtons.Left )
            {
                this.fMouseOperationMediator.leftUpAction( e.X, e.Y );
                this.changeUserInputAfterSave( true );
                this.pictureBox_scorePanel.Refresh();
            }

            if (e.Button == MouseButtons.Right)
            {
                // The context menu is passed in so the mediator can show it on right release; the
                // release also raises the dirty flag.
                this.fMouseOperationMediator.rightUpAction( e.X, e.Y, this.contextMenuStrip_scoreRightClickMenu );
                this.changeUserInputAfterSave( true );
                this.pictureBox_scorePanel.Refresh();
            }
        }

        private void CMainForm_KeyDown( object sender, KeyEventArgs e )
        {
            // Each key press records every modifier that is held at that moment.
            if( e.Control )
                this.fKeyInputState.downKey( CKeyInputState.EKeyType.eCtrl );

            if( e.Alt )
                this.fKeyInputState.downKey( CKeyInputState.EKeyType.eAlt );

            if( e.Shift )
                this.fKeyInputState.downKey( CKeyInputState.EKeyType.eShift );
        }

        private void CMainForm_KeyUp( object sender, KeyEventArgs e )
        {
            // On any key release, each modifier no longer reported as held is marked up; releasing
            // Ctrl while Shift is held clears only Ctrl.
            if( e.Control == false )
                this.fKeyInputState.upKey( CKeyInputState.EKeyType.eCtrl );

            if( e.Alt == false )
                this.fKeyInputState.upKey( CKeyInputState.EKeyType.eAlt );

            if( e.Shift == false )
                this.fKeyInputState.upKey( CKeyInputState.EKeyType.eShift );
        }

        private void pictureBox_scorePanel_Click( object sender, EventArgs e )
        {
        }

        private void ToolStripMenuItem_save_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reports the part of the score panel that is actually visible, so the mediator can size
        /// its scrolling and drawing to it.
        /// </summary>
        private void notifyChangeScoreVisibleSize()
        {
            int scoreVisibleWidth, scoreVisibleHeight;

            //スコアの表示領域を取得
            Size viewSize = this.splitContainer.Panel1.ClientSize;
            // Width excludes the vertical scroll bar, for example 443 - 17 = 426; height comes
            // from the picture box, which already stops above the horizontal bar.
            scoreVisibleWidth = viewSize.Width - vScrollBar_Score.ClientSize.Width;
            scoreVisibleHeight = pictureBox_scorePanel.ClientSize.Height;

            //表示領域の大きさをコントローラーに通知
            this.fButtonOperationMediator.notifyChangeScoreVisibleSize( scoreVisibleWidth, scoreVisibleHeight );
        }

        private void 新規ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With unsaved edits the user may save, discard or cancel; only a cancellation keeps
            // the current score.
            if( fUserInputAfterSave == true )
            {
                bool needForCancellation = false;
                showSaveConfirmation( out needForCancellation );

                if( needForCancellation == true )
                    return;
            }

            // The file name is cleared before the data reset so a later overwrite-save cannot
            // write the empty score over the old file.
            this.fFileName = "";
            fScoreOperationMediator.resetData();
            this.changeUserInputAfterSave( false );
        }

        private void ファイルを開くToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if( fUserInputAfterSave == true )
            {
                bool needForCancellation = false;
                showSaveConfirmation( out needForCancellation );

                if( needForCancellation == true )
                    return;
            }

            // Only .rms files are listed; RestoreDirectory puts the working directory back after
            // the dialog closes.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.FileName = "";
            openFileDialog.InitialDirectory = "";
            openFileDialog.Filter = "RMSファイル(*.rms)|*.rms";
            openFileDialog.FilterIndex = 1;
            openFileDialog.Title = "RMSファイルを選択してください";
            openFileDialog.RestoreDirectory = true;

            // Closing the dialog without OK leaves the current score untouched, even if the user
            // chose to save it just before.
            if( openFileDialog.ShowDialog() != DialogResult.OK )
                return;
                
            //選択されたファイルを開く
            this.openFile( openFileDialog.FileName );
        }

        private void 上書き保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //ファイル名を決めていない場合、「名前をつけて保存」
            if( this.fFileName == "" )
            {
                this.saveAs();
            }
            else if( this.save( this.fFileName ) == false )
            {
                MessageBox.Show( "保存に失敗しました" );
            }

            // saveAs sets fFileName only after save has already refreshed the title, so this call
            // is needed to show the new file name.
            this.refreshTitle();
        }

        private void 名前を付けて保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //保存
            this.saveAs();
            // Needed for the same reason: the title must pick up the file name that saveAs stored
            // after saving.
            this.refreshTitle();
        }

        private void 終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the save confirmation runs there.
            this.Close();
        }

        private void CMainForm_FormClosing( object sender, FormClosingEventArgs e )
        {
            // Setting e.Cancel keeps the window open when the user cancels or the save fails.
            if( fUserInputAfterSave == true )
            {
                bool needForCancellation = false;
                showSaveConfirmation( out needForCancellation );

                if( needForCancellation == true )
                    e.Cancel = true;
            }
        }

        private void CMainForm_DragEnter( object sender, DragEventArgs e )
        {
            // ドラッグされてきたデータがファイルか調査
            if( e.Data.GetDataPresent( DataFormats.FileDrop ) != true )
                return;

            // The drop is accepted only if every dropped path exists as a file; a folder fails
            // File.Exists and leaves the effect at None.
            string[] drag_file_name = ( string[] )e.Data.GetData( DataFormats.FileDrop );

            for( int i = 0; i < drag_file_name.Length; i++ )
            {
                if( File.Exists( drag_file_name[i] ) != true )
                    return;
            }

            // ドロップを受け付ける
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// The file is taken from the first entry only, and its extension is compared in lower
        /// case, so ".RMS" is accepted as well.
        /// </summary>
        private void CMainForm_DragDrop( object sender, DragEventArgs e )
        {
            // ドロップされたファイル名を取得
            string[] fileNames = ( string[] )e.Data.GetData( DataFormats.FileDrop );

            //ファイルを受け付けない
            if( fileNames.Length == 0 )
                return;

            //ファイルは先頭1つだけ扱う
            string fileName = fileNames.ElementAt( 0 );

            //拡張子を取得
            string extension = Path.GetExtension( fileName );

            //rmsファイル以外は扱わない
            if( extension.ToLower() != ".rms" )
                return;
			
			//セーブ確認
			if( fUserInputAfterSave == true )
            {
                bool needForCancellation = false;
                showSaveConfirmation( out needForCancellation );

                if( needForCancellation == true )
                    return;
            }

            this.openFile( fileName );
        }

        /// <summary>
        /// ファイルを開く
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        private bool openFile( string fileName )
        {
            //バックアップファイルを作る
            this.createBackUpFile(fileName);

            // Set once the header line #REFLET_MUSE_SEQUENCE_FILE is seen anywhere before <DATA>;
            // without it nothing past the header is loaded.
            bool isRms = false;

            string line;
            try
            {
                // Read with Shift_JIS, the same encoding that save writes with.
                using( StreamReader reader = new StreamReader(fileName, System.Text.Encoding.GetEncoding("Shift_JIS")) )
                {
                    // Only header lines are scanned here; the loop stops at <DATA> and the score
                    // body is left to the converter.
                    while( ( line = reader.ReadLine() ) != null )
                    {
                        string data;
                        
                        //INFO取得
                        if( findData( line, "#REFLET_MUSE_SEQUENCE_FILE", out data ) == true )
                            isRms = true;
                        // Each key includes its trailing space so that, for example, "#BPM "
                        // matches "#BPM 150" and yields "150". Setting these controls raises their
                        // TextChanged handlers and the dirty flag, which is cleared at the end of
                        // a successful load.
                        if( findData( line, "#TITLE ", out data ) == true ) this.textBox_musicName.Text = data;
                        if( findData( line, "#ARTIST ", out data ) == true ) this.textBox_artist.Text = data;
                        if( findData( line, "#OBJCREATOR ", out data ) == true ) this.textBox_objCreator.Text = data;
                        if( findData( line, "#BPM ", out data ) == true ) this.textBox_bpm.Text = data;
                        if( findData( line, "#DIFFICULTY ", out data ) == true ) this.comboBox_difficulty.Text = data;
                        if( findData( line, "#LV ", out data ) == true )
                        {
                            // The file stores level 10+ as 11, the reverse of the mapping in save.
                            if( data == "11" )
                                data = "10+";
                            this.comboBox_lv.Text = data;
                        }
                        if( findData( line, "#SPEED ", out data ) == true ) this.textBox_objSpeed.Text = data;
                        if( findData( line, "#STAGEFILE ", out data ) == true ) this.textBox_jacket.Text = data;
                        if( findData( line, "#BGM ", out data ) == true ) this.textBox_BGM.Text = data;
                        // Setting the index raises comboBox_scoreType_SelectedIndexChanged, which
                        // shows or hides the side selector to match.
                        if( findData( line, "#SCORETYPE ", out data ) == true ) comboBox_scoreType.SelectedIndex = int.Parse( data );

                        if( findData( line, "<DATA>", out data ) == true )
                            break;
                    }

                    // Returning inside the using block still closes the reader; the score and the
                    // current file name are left as they were.
                    if( isRms == false )
                    {
                        MessageBox.Show( "このRMSファイルは読み込めません。" );
                        return false;
                    }
                }

                //データ初期化
                //譜面を消したら元のファイルとは別物なので、読み込みに失敗しても上書き保存しない
                fScoreOperationMediator.resetData();
                // The name stays empty until the converter succeeds, so after a failed load
                // overwrite-save goes to saveAs and not to the old file.
                this.fFileName = "";
                CRmsFileToScoreInfoConverter converter = CRmsFileToScoreInfoConverter.GetInstance();
                // The converter reads the file again on its own to build the score data.
                if( converter.createScoreData( fileName ) == false )
                {
                    MessageBox.Show( "ファイルの読み込みに失敗しました。" );
                    return false;
                }

                //読み込みで記録された操作は元に戻す対象にしない
                operationRecord.COperationRecorder.getInstance().reset();

                // Set only after a successful conversion and after the operation record has been
                // reset.
                this.fFileName = fileName;

                //ファイル名、タイトルを譜面に合わせて書き換え
                this.refreshTitle();
            }
            catch( IOException )
            {
                MessageBox.Show( "ファイルの読み込みに失敗しました。" );
                return false;
            }

            // Redraw the loaded score, sync the vertical bar with it and then clear the dirty flag
            // raised while the header fields were filled.
            fScoreOperationMediator.updateScreen();
            display.CScrollBarManager.GetInstance().changeVBarValue();
            pictureBox_scorePanel.Refresh();
            this.changeUserInputAfterSave( false );

            return true;
        }

        private bool createBackUpFile( string filename )
        {
            try
            {
                // Copies for example "song.rms" to "song.rms.back", overwriting an older backup;
                // any exception is logged and false is returned.
                System.IO.File.Copy( filename, filename + ".back", true );
            }
            catch( Exception e )
            {
                CDebug.INFOLOG( "createBackUpFile", e.Message );
                return false;
            }

            return true;
        }

        /// <returns>False:失敗、キャンセル</returns>
        private bool saveAs()
        {
            // Returns false both when the user cancels the dialog and when writing fails, so
            // callers treat both as a cancellation.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "*.rms";
            saveFileDialog.InitialDirectory = "";
            saveFileDialog.Filter = "rmsファイル(*.rms)|*.rms";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.Title = "保存先のファイルを選択してください";
            saveFileDialog.RestoreDirectory = true;

            if( saveFileDialog.ShowDialog() != DialogResult.OK )
                return false;

            //保存
            if( this.save( saveFileDialog.FileName ) == false )
                return false;

            // Stored only after a successful write, so a failed save-as keeps the previous file
            // name.
            this.fFileName = saveFileDialog.FileName;

            return true;
        }

        /// <summary>
        /// 変更を保存する
        /// </summary>
        /// <returns>失敗した場合はfalse</returns>
        private bool save( string filename )
        {
            // Header lines are written in the same "#KEY value" form that openFile reads back with
            // findData, separated by "\n".
            string strRms = "#REFLET_MUSE_SEQUENCE_FILE\n\n";
            strRms += "<HEADER>\n\n";
            strRms += "#TITLE " + this.textBox_musicName.Text + "\n";
            strRms += "#ARTIST " + this.textBox_artist.Text + "\n";
            strRms += "#OBJCREATOR " + this.textBox_objCreator.Text + "\n";
            strRms += "#BPM " + this.textBox_bpm.Text + "\n";
            strRms += "#DIFFICULTY " + this.comboBox_difficulty.Text + "\n";
            string outputLevel = this.comboBox_lv.Text;
            // "10+" is stored as 11, which openFile turns back into "10+".
            if( outputLevel == "10+" )
                outputLevel = "11";
            strRms += "#LV " + outputLevel + "\n";
            strRms += "#SPEED " + this.textBox_objSpeed.Text + "\n";
            strRms += "#STAGEFILE " + this.textBox_jacket.Text + "\n";
            strRms += "#BGM " + this.textBox_BGM.Text + "\n";
            // Stores the selected index, 0 or 1, which openFile passes back to SelectedIndex.
            strRms += "#SCORETYPE " + this.comboBox_scoreType.SelectedIndex + "\n";
            strRms += "#DATABYTE 2\n\n";
            strRms += "<DATA>\n\n";

            CScoreToRmsFileConverter scoreToRmsFileConv = CScoreToRmsFileConverter.GetInstance();
            string scoreText;
            // If the score body cannot be built, nothing is written and the existing file stays as
            // it was.
            if (scoreToRmsFileConv.createRmsData(out scoreText) == false)
            {
                MessageBox.Show("保存に失敗しました");
                return false;
            }

            strRms += scoreText;

            // ファイル生成
            try
            {
                // false means the file is overwritten, not appended; the text is encoded as
                // Shift_JIS.
                using( StreamWriter writer = new StreamWriter( filename, false, System.Text.Encoding.GetEncoding( "shift_jis" ) ) )
                {
                    writer.Write( strRms );
                }
            }
            catch( IOException )
            {
                MessageBox.Show( "保存に失敗しました" );
                return false;
            }

            // The dirty flag clears only after the write succeeded.
            this.changeUserInputAfterSave( false );

            return true;
        }

        private void showSaveConfirmation( out bool needForCancellation )
        {
            // Button2 (No) is the default, so pressing Enter does not save; closing the box with
            // its close button returns Cancel.
            DialogResult isSave = MessageBox.Show(
                "ファイルが変更されています。保存しますか？"
                , "質問"
                , MessageBoxButtons.YesNoCancel
                , MessageBoxIcon.Exclamation
                , MessageBoxDefaultButton.Button2 );

            if( isSave == DialogResult.Yes )
            {
                //ファイル名を決めていない場合、「名前を付けて保存」
                if( this.fFileName == "" )
                {
                    // A new score goes through saveAs, so cancelling its dialog also cancels the
                    // caller's action.
                    if( saveAs() == false )
                    {
                        needForCancellation = true;
                        return;
                    }
                }
                //保存できなかった場合は処理をやめる
                else if( this.save( this.fFileName ) == false )
                {
                    needForCancellation = true;
                    return;
                }

                // Refresh the title so a file name chosen in saveAs appears.
                this.refreshTitle();
            }
            else if ( isSave == DialogResult.No )
            {
                //処理継続
            }
            else if ( isSave == DialogResult.Cancel )
            {
                needForCancellation = true;
                return;
            }

            // Reached for Yes after a successful save and for No; every path assigns the out
            // parameter.
            needForCancellation = false;
        }

        private bool findData( string targetStr, string findStr, out string data )
        {
            data = "";

            // The key is searched anywhere in the line, and data is everything after its first
            // occurrence: "#TITLE Song A" with "#TITLE " yields "Song A".
            int index = targetStr.IndexOf( findStr );
            if( index == -1 )
                return false;

            // On a string, Count() is the character count, the same as Length.
            data = targetStr.Substring( index + findStr.Count() );
            return true;
        }

        private void comboBox_scoreType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 hides the side selector and resets it to the first side; that reset raises
            // comboBox_scoreSide_SelectedIndexChanged.
            if( this.comboBox_scoreType.SelectedIndex == 0 )
            {
                this.comboBox_scoreSide.Visible = false;
                this.label_scoreSide.Visible = false;
                //サイドをクリア
                this.comboBox_scoreSide.SelectedIndex = 0;
            }
            else
            {
                this.comboBox_scoreSide.Visible = true;
                this.label_scoreSide.Visible = true;
            }

            this.changeUserInputAfterSave( true );
        }

        private void comboBox_scoreSide_SelectedIndexChanged(object sender, EventArgs e)
        {
            if( this.fButtonOperationMediator == null )
                return;

            // Passes true when the first list item is selected, false for the second.
            fButtonOperationMediator.changeSide( this.comboBox_scoreSide.SelectedIndex == 0 );
            this.pictureBox_scorePanel.Refresh();
            this.changeUserInputAfterSave( true );
        }

        private void hScrollBar_objSpeed_ValueChanged( object sender, EventArgs e )
        {
            // The text box re-checks the value in its TextChanged handler, which writes the same
            // number back, so the two controls settle.
            this.textBox_objSpeed.Text = this.hScrollBar_objSpeed.Value.ToString();
        }

        private void textBox_objSpeed_TextChanged( object sender, EventArgs e )
        {
            int objSpeed = 1;
            // TryParse sets objSpeed to 0 when parsing fails, and 0 is then replaced by 1, so
            // "abc" becomes 1.
            int.TryParse( this.textBox_objSpeed.Text, out objSpeed );
            if( objSpeed == 0 )
                objSpeed = 1;

            this.textBox_objSpeed.Text = objSpeed.ToString();

            // The largest value a user can reach is Maximum + 1 - LargeChange; with Maximum 109
            // and the default LargeChange 10 that is 100, so "150" becomes 100 and "-5" is raised
            // to Minimum 1.
            if( objSpeed > this.hScrollBar_objSpeed.Maximum + 1 - this.hScrollBar_objSpeed.LargeChange )
            {
                objSpeed = this.hScrollBar_objSpeed.Maximum + 1 - this.hScrollBar_objSpeed.LargeChange;
            }
            if( objSpeed < this.hScrollBar_objSpeed.Minimum )
            {
                objSpeed = this.hScrollBar_objSpeed.Minimum;
            }

            this.textBox_objSpeed.Text = objSpeed.ToString();
            // The clamped value is written back to the text box and the scroll bar so both show
            // the same number.
            this.hScrollBar_objSpeed.Value = objSpeed;

            this.changeUserInputAfterSave( true );
        }

        private void button_jacketReference_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.FileName = "";
            openFileDialog.InitialDirectory = "";
            openFileDialog.Filter = "画像ファイル(*.bmp;*.jpg;*.png;*.dds;*.argb;*.tga)|*.bmp;*.jpg;*.png;*.dds;*.argb;*.tga";
            openFileDialog.FilterIndex = 1;
            openFileDialog.Title = "ジャケット画像を選択してください";
            openFileDialog.RestoreDirectory = true;

            if( openFileDialog.ShowDialog() != DialogResult.OK )
                return;

            // Only the file name without its folder is stored, so the header refers to a bare name
            // such as "jacket.png".
            this.textBox_jacket.Text = openFileDialog.SafeFileName;

            this.changeUserInputAfterSave( true );
        }

        private void button_BGM_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.FileName = "";
            openFileDialog.InitialDirectory = "";
            openFileDialog.Filter = "音声ファイル(*.wav;*.mp3;*.ogg)|*.wav;*.mp3;*.ogg";
            openFileDialog.FilterIndex = 1;
            openFileDialog.Title = "BGMを選択してください";
            openFileDialog.RestoreDirectory = true;

            if( openFileDialog.ShowDialog() != DialogResult.OK )
                return;

            // As with the jacket, the header keeps the bare file name only.
            this.textBox_BGM.Text = openFileDialog.SafeFileName;

            this.changeUserInputAfterSave( true );
        }

        private void toolStripMenuItem_changeBarLength_Click( object sender, EventArgs e )
        {
            this.fButtonOperationMediator.changeBarLengthClick();
        }

        private void textBox_jacket_TextChanged( object sender, EventArgs e )
        {
            this.changeUserInputAfterSave( true );
        }

        private void textBox_musicName_TextChanged( object sender, EventArgs e )
        {
            this.changeUserInputAfterSave( true );
        }

        private void textBox_artist_TextChanged( object sender, EventArgs e )
        {
            this.changeUserInputAfterSave( true );
        }

        private void textBox_objCreator_TextChanged( object sender, EventArgs e )
        {
            this.changeUserInputAfterSave( true );
        }

        private void textBox_bpm_TextChanged( object sender, EventArgs e )
        {
            this.changeUserInputAfterSave( true );
        }

        private void comboBox_difficulty_TextChanged( object sender, EventArgs e )
        {
            this.changeUserInputAfterSave( true );
        }

        private void comboBox_lv_TextChanged( object sender, EventArgs e )
        {
            this.changeUserInputAfterSave( true );
        }

        private void textBox_BGM_TextChanged( object sender, EventArgs e )
        {
            this.changeUserInputAfterSave( true );
        }

        private void toolStripButton_selectMode_Click( object sender, EventArgs e )
        {
            // Passes the toggle state that CheckOnClick has already switched on this click.
            this.fMouseOperationMediator.clickSelectModeButton( this.toolStripButton_selectMode.CheckState == CheckState.Checked );
        }

        private void 赤譜面を青譜面にコピーToolStripMenuItem_Click( object sender, EventArgs e )
        {
            this.fButtonOperationMediator.copyRedScoreToBlueScore();
        }

        private void ToolStripMenuItem_copy_Click( object sender, EventArgs e )
        {
            // The Edit menu items and this context menu item call the same mediator methods, so
            // both routes behave alike.
            this.fButtonOperationMediator.copySelectedTips();
        }

        private void ToolStripMenuItem_cut_Click( object sender, EventArgs e )
        {
            this.fButtonOperationMediator.cutTips();
        }

        private void ToolStripMenuItem_paste_Click(object sender, EventArgs e)
        {
            this.fButtonOperationMediator.pasteTips();
        }

        private void コピーToolStripMenuItem_Click( object sender, EventArgs e )
        {
            this.fButtonOperationMediator.copySelectedTips();
        }

        private void カットToolStripMenuItem_Click( object sender, EventArgs e )
        {
            this.fButtonOperationMediator.cutTips();
        }

        private void ペーストToolStripMenuItem_Click( object sender, EventArgs e )
        {
            this.fButtonOperationMediator.pasteTips();
        }

        private void オブジェ数の確認ToolStripMenuItem_Click( object sender, EventArgs e )
        {
            this.fButtonOperationMediator.displayObjInfo();
        }

        private void 元に戻すToolStripMenuItem_Click( object sender, EventArgs e )
        {
            this.fButtonOperationMediator.undo();
        }

        private void やり直しToolStripMenuItem_Click( object sender, EventArgs e )
        {
            this.fButtonOperationMediator.redo();
        }
    }
}

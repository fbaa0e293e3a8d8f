/*
 * Checks file handling through the main form: start-up state, reading the header and data of a
 * chart, skipping broken lines, refusing a file that is not a chart, saving and reopening, and
 * scrolling after open and New. Private form methods such as save, openFile and the wheel handler
 * are called by name through TestApp.call. Each test starts from a new score.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using RmsCreator.mediator;
using RmsCreator.scoreManagement;
using Xunit;

namespace RmsCreator.Tests
{
    /// <summary>Start, open, save and 新規, through the main form.</summary>
    public class FileTests
    {
        /// <summary>
        /// Saved files are read back as Shift_JIS so the Japanese title compares as text.
        /// </summary>
        static readonly Encoding kShiftJis = Encoding.GetEncoding( "shift_jis" );

        public FileTests()
        {
            TestApp.newScore();
        }

        /// <summary>
        /// The form's save must return true; the written file is returned for string checks.
        /// </summary>
        static string save( string name )
        {
            string path = Path.Combine( Path.GetTempPath(), name );
            Assert.True( (bool)TestApp.call( "save", path ) );
            return File.ReadAllText( path, kShiftJis );
        }

        [Fact]
        public void MainFormLoadsItsScorePanelAndChecksTheVersion()
        {
            CMainForm form = TestApp.form;

            Assert.True( form.Visible );
            Assert.Equal( 14 * 30, TestApp.control<PictureBox>( "pictureBox_scorePanel" ).Width );
            Assert.Equal( 10, TestApp.score.getNumOfBar() );
            Assert.Equal( "RmsCreator 0.3.0[新規]", form.Text );
            Assert.Equal( CMouseOperationMediator.EInputMode.eWriteMode, TestApp.inputModeAtStart );
            // The log must hold the version line directly followed by the line saying the latest
            // version could not be fetched.
            string log = File.ReadAllText( "log.txt" );
            Assert.Contains( "[INF] version:0.3.0\n[INF] could not get latest version\n", log );
        }

        [Fact]
        public void OpenReadsTheHeaderIntoTheInfoTabAndTheDataIntoTheScore()
        {
            TestApp.open( TestApp.dataFile( "sample.rms" ) );

            Assert.Equal( "テスト曲", TestApp.control<TextBox>( "textBox_musicName" ).Text );
            Assert.Equal( "譜面作者", TestApp.control<TextBox>( "textBox_objCreator" ).Text );
            Assert.Equal( "HARD", TestApp.control<ComboBox>( "comboBox_difficulty" ).Text );
            Assert.Equal( "10+", TestApp.control<ComboBox>( "comboBox_lv" ).Text );
            Assert.Equal( "12", TestApp.control<TextBox>( "textBox_objSpeed" ).Text );
            Assert.Equal( "bgm.ogg", TestApp.control<TextBox>( "textBox_BGM" ).Text );
            Assert.Equal( 1, TestApp.control<ComboBox>( "comboBox_scoreType" ).SelectedIndex );
            Assert.True( TestApp.control<ComboBox>( "comboBox_scoreSide" ).Visible );

            Assert.Equal( 150f, TestApp.tip( CLane.ELaneType.eBpm, 0, 0 ).getBpm() );
            Assert.Equal( 12, TestApp.tip( CLane.ELaneType.eSpeed, 0, 96 ).getSpeed() );
            Assert.Equal( 3, TestApp.tip( CLane.ELaneType.eNoLinkRedBarObj, 0, 96 ).getNumOfObj() );
            Assert.Equal( -1, TestApp.tip( CLane.ELaneType.eRedTopLeft, 0, 0 ).backLinkId );
            Assert.True( TestApp.tip( CLane.ELaneType.eLinkRedBarObj1, 0, 96 ).isVertical );
            Assert.NotNull( TestApp.tip( CLane.ELaneType.eBlueTopLeft, 1, 0 ) );
            // チェインは3つのノーツを、ロングは2つのノーツをつなぐ
            Assert.Equal( CTipLink.ELinkType.eChain, TestApp.linkTypeAfter( TestApp.tip( CLane.ELaneType.eRedTopCenter, 0, 0 ) ) );
            Assert.Equal( CTipLink.ELinkType.eChain, TestApp.linkTypeAfter( TestApp.tip( CLane.ELaneType.eRedTopCenter, 0, 48 ) ) );
            Assert.Equal( CTipLink.ELinkType.eLong, TestApp.linkTypeAfter( TestApp.tip( CLane.ELaneType.eRedTopRight, 0, 0 ) ) );
            // A backLinkId of -1 means no link follows, so the long ends at this note.
            Assert.Equal( -1, TestApp.tip( CLane.ELaneType.eRedTopRight, 0, 96 ).backLinkId );

            // Bar 1 comes from the file as 3/4.
            Assert.Equal( "3/4", TestApp.beat( 1 ) );
        }

        [Fact]
        public void OpenSkipsBrokenDataLinesAndLoadsTheRest()
        {
            string path = Path.Combine( Path.GetTempPath(), "broken.rms" );
            // The line #BPM02 has no colon and #00112: has no data, yet the rest loads. In #00008,
            // four two-character slots over a 192-grid bar put BPM 01 at grid 96, and #00013 puts
            // a note at grid 0.
            File.WriteAllText( path, "#REFLET_MUSE_SEQUENCE_FILE\n<DATA>\n#BPM01: 120.000000\n#BPM02\n#00112:\n#00008: 05000100\n#00013: 0100\n" );

            // Any dialog the open step shows is closed, so the test does not wait on it.
            TestApp.closeDialogsDuring( () => TestApp.open( path ) );

            Assert.Equal( 120f, TestApp.tip( CLane.ELaneType.eBpm, 0, 96 ).getBpm() );
            Assert.NotNull( TestApp.tip( CLane.ELaneType.eRedTopCenter, 0, 0 ) );
        }

        [Fact]
        public void OpeningAFileThatIsNotAChartKeepsTheOpenChartAndItsFileName()
        {
            TestApp.open( TestApp.dataFile( "sample.rms" ) );
            int numOfTips = TestApp.numOfTips();
            string notAChart = Path.Combine( Path.GetTempPath(), "notAChart.rms" );
            File.WriteAllText( notAChart, "hello\n" );
            bool opened = true;

            // openFile returns false for this text file, and the loaded chart and the title with
            // its path stay as they were.
            TestApp.closeDialogsDuring( () => opened = (bool)TestApp.call( "openFile", notAChart ) );

            Assert.False( opened );
            Assert.Equal( numOfTips, TestApp.numOfTips() );
            Assert.Equal( "RmsCreator 0.3.0[" + TestApp.dataFile( "sample.rms" ) + "]", TestApp.form.Text );
        }

        [Fact]
        public void UndoRightAfterOpeningLeavesTheChartAsOpened()
        {
            TestApp.open( TestApp.dataFile( "sample.rms" ) );
            int numOfTips = TestApp.numOfTips();

            // Opening leaves no undo step that would clear the loaded notes.
            TestApp.menu( "元に戻すToolStripMenuItem" );

            Assert.Equal( numOfTips, TestApp.numOfTips() );
        }

        [Fact]
        public void SaveWritesTheHeaderAndTheScoreAndOpensAgainAsTheSameChart()
        {
            TestApp.open( TestApp.dataFile( "sample.rms" ) );

            string saved = save( "saved.rms" );

            Assert.StartsWith( "#REFLET_MUSE_SEQUENCE_FILE\n\n<HEADER>\n\n#TITLE テスト曲\n", saved );
            Assert.Contains( "#LV 11\n#SPEED 12\n#STAGEFILE jacket.png\n#BGM bgm.ogg\n#SCORETYPE 1\n", saved );
            Assert.Contains( "<DATA>\n\n#BPM01: 150.000000\n#BAR001: 0.750000\n", saved );
            Assert.Contains( "#00011: 0003\n#00012: 01010000\n#00013: 02020100\n#00014: 0301\n#00015: 0011\n", saved );
            Assert.Contains( "#00122: 01\n", saved );

            // Reopening the saved file and saving again must give identical text, so this chart
            // survives a read and write unchanged.
            TestApp.open( Path.Combine( Path.GetTempPath(), "saved.rms" ) );
            Assert.Equal( saved, save( "savedAgain.rms" ) );
            Assert.Equal( 1, TestApp.control<ComboBox>( "comboBox_scoreType" ).SelectedIndex );
        }

        static void wheel( int delta )
        {
            // The handler is called directly with only a wheel delta, where 120 is one notch.
            TestApp.call( "splitContainer_MouseWheel", null, new MouseEventArgs( MouseButtons.None, 0, 0, 0, delta ) );
        }

        [Fact]
        public void OpenAndNewLetTheWheelScrollTheNewChartFromBar000()
        {
            string path = Path.Combine( Path.GetTempPath(), "long.rms" );
            // Bar code 030 puts the second note in bar 30, so there are at least 31 bars to scroll
            // through.
            File.WriteAllText( path, "#REFLET_MUSE_SEQUENCE_FILE\n<DATA>\n#00012: 01\n#03012: 01\n" );
            TestApp.open( path );

            // The very large delta scrolls far, and bar 30 must then lie at a positive y.
            wheel( 120 * 1000 );
            Assert.True( TestApp.gridY( 30, 0 ) > 0 );

            TestApp.menu( "新規ToolStripMenuItem" );
            wheel( 120 );
            // After New, one notch must leave bar 1 inside the panel, so the scroll starts again
            // from bar 000.
            Assert.InRange( TestApp.gridY( 1, 0 ), 0, TestApp.control<PictureBox>( "pictureBox_scorePanel" ).Height );
        }

        [Fact]
        public void NewEmptiesTheScore()
        {
            TestApp.open( TestApp.dataFile( "sample.rms" ) );

            TestApp.menu( "新規ToolStripMenuItem" );

            // New clears every tip, restores 10 bars and shows the new-chart marker in the title.
            Assert.Equal( 0, TestApp.numOfTips() );
            Assert.Equal( 10, TestApp.score.getNumOfBar() );
            Assert.Equal( "RmsCreator 0.3.0[新規]", TestApp.form.Text );
        }
    }
}

/*
 * Each test starts from a fresh score and drives the toolbar and info-tab combo boxes and the
 * score panel through TestApp. Notes are read back by lane, bar and grid, so the checks cover both
 * where a bar is drawn and which grid a click snaps to.
 */
using System.Windows.Forms;
using RmsCreator.mediator;
using RmsCreator.scoreManagement;
using Xunit;

namespace RmsCreator.Tests
{
    /// <summary>Zoom, guide distance, score type and side, as the toolbar and info tab set them.</summary>
    public class ViewTests
    {
        const CLane.ELaneType kTopL = CLane.ELaneType.eRedTopLeft;

        public ViewTests()
        {
            TestApp.newScore();
        }

        [Fact]
        public void ZoomScalesTheBarHeightAndAClickStillLandsOnItsGrid()
        {
            ToolStripComboBox zoom = TestApp.control<ToolStripComboBox>( "toolStripComboBox_scoreMagnification" );

            zoom.SelectedIndex = 4;
            Assert.Equal( 960, TestApp.barHeight( 0 ) );
            zoom.SelectedIndex = 1;
            Assert.Equal( 384, TestApp.barHeight( 0 ) );
            // The point is 2*48+20 = 116 pixels above the bar's first line, and the check expects
            // the note at grid 48, so a click between guide lines still lands on one.
            TestApp.click( MouseButtons.Left, TestApp.laneX( kTopL ), TestApp.gridY( 0, 0 ) - 2 * 48 - 20 );

            Assert.NotNull( TestApp.tip( kTopL, 0, 48 ) );
        }

        [Fact]
        public void AChartShorterThanOnePageStillZoomsAndScrolls()
        {
            // A 1/16 beat makes the chart shorter than one page, so scrolling by 16 has nowhere to
            // go and the scroll bar is expected to stay at 0.
            CScoreOperationMediator.GetInstance().setBeat( TestApp.score.getBarId( 0 ), 1, 16, true );

            TestApp.control<ToolStripComboBox>( "toolStripComboBox_scoreMagnification" ).SelectedIndex = 1;
            CScrollBarOperationMediator.GetInstance().moveVScrollBar( 16 );

            Assert.Equal( 0, TestApp.control<VScrollBar>( "vScrollBar_Score" ).Value );
        }

        [Fact]
        public void GuideDistanceSetsWhereAClickSnapsAndFreeDoesNotSnap()
        {
            ToolStripComboBox guide = TestApp.control<ToolStripComboBox>( "toolStripComboBox_guideDistance" );
            int x = TestApp.laneX( kTopL );

            // Each click sits on a grid line between guide lines, and the checks read where it
            // snapped: 47 goes to 0 with the first entry, 71 to 48 with index 1, 100 to 96 with
            // index 5, and index 8 keeps 101.
            TestApp.click( MouseButtons.Left, x, TestApp.gridY( 0, 47 ) );
            guide.SelectedIndex = 1;
            TestApp.click( MouseButtons.Left, x, TestApp.gridY( 0, 71 ) );
            guide.SelectedIndex = 5;
            TestApp.click( MouseButtons.Left, x, TestApp.gridY( 0, 100 ) );
            guide.SelectedIndex = 8;
            TestApp.click( MouseButtons.Left, x, TestApp.gridY( 0, 101 ) );

            Assert.NotNull( TestApp.tip( kTopL, 0, 0 ) );
            Assert.NotNull( TestApp.tip( kTopL, 0, 48 ) );
            Assert.NotNull( TestApp.tip( kTopL, 0, 96 ) );
            Assert.NotNull( TestApp.tip( kTopL, 0, 101 ) );
        }

        [Fact]
        public void SideSpecificScoreTypeShowsTheSideSelectorAndTheBlueSideEditsTheBlueLanes()
        {
            ComboBox scoreType = TestApp.control<ComboBox>( "comboBox_scoreType" );
            ComboBox side = TestApp.control<ComboBox>( "comboBox_scoreSide" );
            int x = TestApp.laneX( kTopL );
            Assert.False( side.Visible );

            scoreType.SelectedIndex = 1;
            Assert.True( side.Visible );
            side.SelectedIndex = 1;
            TestApp.click( MouseButtons.Left, x, TestApp.gridY( 0, 48 ) );
            Assert.NotNull( TestApp.tip( CLane.ELaneType.eBlueTopLeft, 0, 48 ) );

            // Going back to type 0 hides the selector and resets it to the red side, so the same
            // click now hits the red lane while the blue note stays, giving two notes.
            scoreType.SelectedIndex = 0;
            Assert.False( side.Visible );
            Assert.Equal( 0, side.SelectedIndex );
            TestApp.click( MouseButtons.Left, x, TestApp.gridY( 0, 48 ) );
            Assert.NotNull( TestApp.tip( kTopL, 0, 48 ) );
            Assert.Equal( 2, TestApp.numOfTips() );
        }
    }
}

/*
 * Exercises the score panel in write mode by feeding it mouse events through TestApp and, for the
 * BPM and speed lanes, answering the value dialog that a placement opens. Each test starts from
 * newScore, so the note and bar counts are relative to a fresh score.
 */
using System.Windows.Forms;
using RmsCreator.mediator;
using RmsCreator.scoreManagement;
using Xunit;

namespace RmsCreator.Tests
{
    /// <summary>Write mode: the score panel's mouse actions, and the dialogs they open.</summary>
    public class WriteModeTests
    {
        const CLane.ELaneType kTopL = CLane.ELaneType.eRedTopLeft;

        public WriteModeTests()
        {
            TestApp.newScore();
        }

        /// <summary>
        /// Clicks at tipY, inside the drawn note just above its grid line, so the press hits the
        /// existing note rather than an empty grid line.
        /// </summary>
        static void clickTip( MouseButtons button, CLane.ELaneType lane, int barIndex, int grid )
        {
            TestApp.click( button, TestApp.laneX( lane ), TestApp.tipY( barIndex, grid ) );
        }

        [Fact]
        public void LeftClickPlacesANoteOnTheGuideGrid()
        {
            TestApp.click( MouseButtons.Left, TestApp.laneX( kTopL ), TestApp.gridY( 0, 48 ) - 20 );

            Assert.NotNull( TestApp.tip( kTopL, 0, 48 ) );
            Assert.Equal( 1, TestApp.numOfTips() );
        }

        [Fact]
        public void ShiftAndAltPlaceLinkedToThePreviousNoteAndCtrlPlacesVertical()
        {
            CScoreOperationMediator mediator = CScoreOperationMediator.GetInstance();
            CLane.ELaneType link1 = CLane.ELaneType.eLinkRedBarObj1;
            TestApp.place( kTopL, 0, 0 );
            TestApp.place( link1, 0, 0 );

            // These calls go to the mediator directly, one mode per modifier: eAddLong links the
            // new bar 1 note to kTopL's note at grid 0, and eAddChain links link1's note at grid
            // 96 back to the one at grid 0.
            mediator.addTip( TestApp.laneX( kTopL ), TestApp.gridY( 1, 0 ), false, CScoreOperationMediator.EAddTipMode.eAddLong );
            int chainEnd = mediator.addTip( TestApp.laneX( link1 ), TestApp.gridY( 0, 96 ), true, CScoreOperationMediator.EAddTipMode.eAddChain );
            int vertical = mediator.addTip( TestApp.laneX( link1 ), TestApp.gridY( 1, 48 ), true, CScoreOperationMediator.EAddTipMode.eAddTipOnly );
            // The same true flag gives a vertical note on link1's lane but not on kTopL's.
            int notVertical = mediator.addTip( TestApp.laneX( kTopL ), TestApp.gridY( 1, 48 ), true, CScoreOperationMediator.EAddTipMode.eAddTipOnly );

            Assert.Equal( CTipLink.ELinkType.eLong, TestApp.linkTypeAfter( TestApp.tip( kTopL, 0, 0 ) ) );
            Assert.Equal( CTipLink.ELinkType.eChain, TestApp.linkTypeAfter( TestApp.tip( link1, 0, 0 ) ) );
            // チェインは直前のノーツの向き(横)を引き継ぐ
            Assert.False( TestApp.score.getTip( chainEnd ).isVertical );
            Assert.True( TestApp.score.getTip( vertical ).isVertical );
            Assert.False( TestApp.score.getTip( notVertical ).isVertical );
        }

        [Fact]
        public void ClickOnABarObjectAddsToItsCountAndRightClickTakesOneAwayThenRemovesIt()
        {
            CLane.ELaneType barObj = CLane.ELaneType.eNoLinkRedBarObj;
            TestApp.place( barObj, 0, 48 );
            TestApp.place( barObj, 0, 48 );
            // A second left click on the bar-object note raises its count to 2, while a second one
            // on kTopL's note adds nothing, so there are still two notes.
            TestApp.place( kTopL, 0, 48 );
            TestApp.place( kTopL, 0, 48 );
            Assert.Equal( 2, TestApp.tip( barObj, 0, 48 ).getNumOfObj() );
            Assert.Equal( 2, TestApp.numOfTips() );

            clickTip( MouseButtons.Right, barObj, 0, 48 );
            Assert.Equal( 1, TestApp.tip( barObj, 0, 48 ).getNumOfObj() );
            clickTip( MouseButtons.Right, barObj, 0, 48 );
            clickTip( MouseButtons.Right, kTopL, 0, 48 );
            Assert.Equal( 0, TestApp.numOfTips() );
        }

        [Fact]
        public void DraggingFromNoteToNoteLinksThemLongWithTheLeftButtonChainWithTheRight()
        {
            TestApp.place( kTopL, 0, 0 );
            TestApp.place( kTopL, 0, 96 );
            TestApp.place( CLane.ELaneType.eRedTopRight, 0, 0 );
            TestApp.place( CLane.ELaneType.eRedTopRight, 0, 96 );

            // The drag starts on the later note at grid 96 and ends on the earlier one; the link
            // is read from the grid 0 note's backLinkId.
            TestApp.drag( MouseButtons.Left, TestApp.laneX( kTopL ), TestApp.tipY( 0, 96 ), TestApp.laneX( kTopL ), TestApp.tipY( 0, 0 ) );
            int x = TestApp.laneX( CLane.ELaneType.eRedTopRight );
            TestApp.drag( MouseButtons.Right, x, TestApp.tipY( 0, 96 ), x, TestApp.tipY( 0, 0 ) );

            Assert.Equal( CTipLink.ELinkType.eLong, TestApp.linkTypeAfter( TestApp.tip( kTopL, 0, 0 ) ) );
            Assert.Equal( CTipLink.ELinkType.eChain, TestApp.linkTypeAfter( TestApp.tip( CLane.ELaneType.eRedTopRight, 0, 0 ) ) );
            Assert.Equal( 4, TestApp.numOfTips() );
        }

        [Fact]
        public void PlacingANoteInTheLastBarAddsTenBars()
        {
            CScrollBarOperationMediator.GetInstance().moveVScrollBar( -100000 );
            TestApp.place( kTopL, 8, 0 );
            Assert.Equal( 10, TestApp.score.getNumOfBar() );

            // A fresh score has 10 bars here: placing in bar 8 keeps 10, while placing in bar 9,
            // the last, adds ten more to make 20.
            TestApp.place( kTopL, 9, 0 );

            Assert.NotNull( TestApp.tip( kTopL, 9, 0 ) );
            Assert.Equal( 20, TestApp.score.getNumOfBar() );
        }

        [Fact]
        public void ANoteOnTheBpmLaneTakesTheBpmEnteredAndIsRemovedWhenTheInputIsNotAPositiveNumber()
        {
            // onDialog is armed before each place call because placing opens the modal BPM dialog
            // and does not return until it closes; the timer fires inside that dialog's loop.
            TestApp.onDialog( d => TestApp.answer( d, "button_decide", "textBox_bpm", "180.5" ) );
            TestApp.place( CLane.ELaneType.eBpm, 0, 48 );
            TestApp.onDialog( d => TestApp.answer( d, "button_decide", "textBox_bpm", "abc" ) );
            TestApp.place( CLane.ELaneType.eBpm, 0, 96 );
            TestApp.onDialog( d => TestApp.answer( d, "button_decide", "textBox_bpm", "0" ) );
            TestApp.place( CLane.ELaneType.eBpm, 0, 144 );
            TestApp.onDialog( d => TestApp.answer( d, "button_cancel", "textBox_bpm", "120" ) );
            // Only 180.5 with the decide button keeps its note: "abc" and "0" are not positive
            // numbers, and the cancel press also leaves no note, so one remains.
            TestApp.place( CLane.ELaneType.eBpm, 1, 0 );

            Assert.Equal( 180.5f, TestApp.tip( CLane.ELaneType.eBpm, 0, 48 ).getBpm() );
            Assert.Equal( 1, TestApp.numOfTips() );
        }

        [Fact]
        public void ANoteOnTheSpeedLaneTakesTheSpeedEntered()
        {
            TestApp.onDialog( d => TestApp.answer( d, "button_decide", "textBox_speed", "25" ) );
            TestApp.place( CLane.ELaneType.eSpeed, 0, 48 );
            TestApp.onDialog( d => TestApp.answer( d, "button_decide", "textBox_speed", "101" ) );
            // A speed of 101 is rejected and its note removed, as the count of one shows.
            TestApp.place( CLane.ELaneType.eSpeed, 0, 96 );

            Assert.Equal( 25, TestApp.tip( CLane.ELaneType.eSpeed, 0, 48 ).getSpeed() );
            Assert.Equal( 1, TestApp.numOfTips() );
        }
    }
}

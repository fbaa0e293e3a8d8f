/*
 * Drives the main form end to end through TestApp: each test starts from a fresh score, places
 * notes by mouse, answers dialogs, clicks menu items, then checks tips, beats, link types and
 * counts. A dialog answer is registered with onDialog before the click that opens the dialog.
 * Thread.Sleep(150) between edits keeps them in separate undo steps, since operations added within
 * 100 ms are undone together, as RuleTests shows.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using RmsCreator.mediator;
using RmsCreator.scoreManagement;
using Xunit;

namespace RmsCreator.Tests
{
    /// <summary>Bar length, select mode, undo and redo, and the 編集 and 機能 menus.</summary>
    public class EditTests
    {
        const CLane.ELaneType kTopL = CLane.ELaneType.eRedTopLeft;
        const CLane.ELaneType kTopC = CLane.ELaneType.eRedTopCenter;

        /// <summary>
        /// xUnit builds a new instance for every test, so this reset runs before each one and no
        /// notes or bar lengths carry over.
        /// </summary>
        public EditTests()
        {
            TestApp.newScore();
        }

        /// <summary>小節長の変更 from the right-click menu on an empty place of the bar.</summary>
        static void changeBarLength( int barIndex, Action<Form> answerDialog )
        {
            TestApp.click( MouseButtons.Right, TestApp.laneX( CLane.ELaneType.eBGM ), TestApp.tipY( barIndex, 100 ) );
            // The answer has to be queued before the menu item opens the dialog, and the context
            // menu is closed afterwards so it does not stay open for the next step.
            TestApp.onDialog( answerDialog );
            TestApp.control<ToolStripMenuItem>( "toolStripMenuItem_changeBarLength" ).PerformClick();
            TestApp.control<ContextMenuStrip>( "contextMenuStrip_scoreRightClickMenu" ).Close();
        }

        static void selectMode()
        {
            TestApp.control<ToolStripButton>( "toolStripButton_selectMode" ).PerformClick();
        }

        /// <summary>Frame selection from the lower left to the upper right corner.</summary>
        static void selectFrame( CLane.ELaneType left, CLane.ELaneType right, int barIndex, int lowerGrid, int upperGrid )
        {
            // The higher grid has the smaller y, so the start sits 2 px below lowerGrid and the
            // end 12 px above upperGrid, which widens the frame past both grid lines. For example,
            // lanes kTopL to kTopL with grids 40 to 96 take the notes at 48 and 96 but not the one
            // at 0.
            TestApp.drag( MouseButtons.Left, TestApp.laneX( left ), TestApp.gridY( barIndex, lowerGrid ) + 2,
                TestApp.laneX( right ), TestApp.gridY( barIndex, upperGrid ) - 12 );
        }

        [Fact]
        public void AShorterBarLengthDropsTheNotesPastItAndIsSavedAsABarLine()
        {
            TestApp.place( kTopL, 0, 96 );
            TestApp.place( kTopL, 0, 144 );
            TestApp.place( kTopL, 1, 144 );

            // A 4/4 bar spans grids 0 to 191, so 3/4 keeps grids 0 to 143: the note at 96 stays,
            // the one at 144 goes, and barHeight reports 144. For bar 1, the answers x for the
            // numerator and 0 for the denominator are both refused, so it stays 4/4.
            changeBarLength( 0, d => TestApp.answer( d, "button_decide", "textBox_numerator", "3", "textBox_denominator", "4" ) );
            changeBarLength( 1, d => TestApp.answer( d, "button_decide", "textBox_numerator", "x", "textBox_denominator", "4" ) );
            changeBarLength( 1, d => TestApp.answer( d, "button_decide", "textBox_numerator", "2", "textBox_denominator", "0" ) );

            Assert.Equal( "3/4", TestApp.beat( 0 ) );
            Assert.Equal( "4/4", TestApp.beat( 1 ) );
            Assert.NotNull( TestApp.tip( kTopL, 0, 96 ) );
            Assert.Null( TestApp.tip( kTopL, 0, 144 ) );
            Assert.Equal( 144, TestApp.barHeight( 0 ) );
            string data;
            // The new length is written as a #BAR line, with 3/4 as 0.750000, first in the data.
            CScoreToRmsFileConverter.GetInstance().createRmsData( out data );
            Assert.StartsWith( "#BAR000: 0.750000\n", data );
        }

        [Fact]
        public void ABarLengthChangedWithTheFollowingBarsChangesThemAllAndOneUndoTakesItBack()
        {
            TestApp.place( kTopL, 1, 96 );
            TestApp.place( kTopL, 2, 144 );
            // The pause keeps the placements out of the undo step of the length change, so the
            // single undo below reverses only the change.
            Thread.Sleep( 150 );

            // With the check box on, bars 1 to 9, the last of the ten bars a new score has, all
            // become 2/4, which is grids 0 to 95. The notes at 96 and 144 are therefore both
            // removed.
            changeBarLength( 1, d =>
            {
                ( (CheckBox)d.Controls["checkBox_changeBarsAfterThisBar"] ).Checked = true;
                TestApp.answer( d, "button_decide", "textBox_numerator", "2", "textBox_denominator", "4" );
            } );

            Assert.Equal( "4/4", TestApp.beat( 0 ) );
            Assert.Equal( "2/4", TestApp.beat( 1 ) );
            Assert.Equal( "2/4", TestApp.beat( 9 ) );
            Assert.Equal( 0, TestApp.numOfTips() );

            // One undo restores every changed bar along with both removed notes.
            TestApp.menu( "元に戻すToolStripMenuItem" );
            Assert.Equal( "4/4", TestApp.beat( 1 ) );
            Assert.Equal( "4/4", TestApp.beat( 9 ) );
            Assert.Equal( 2, TestApp.numOfTips() );
        }

        [Fact]
        public void SelectModeFrameSelectsNotesAndDragsThemToANewPlace()
        {
            TestApp.place( kTopL, 0, 48 );
            TestApp.place( kTopC, 0, 96 );
            TestApp.onDialog( d => TestApp.answer( d, "button_decide", "textBox_bpm", "200" ) );
            TestApp.place( CLane.ELaneType.eBpm, 0, 96 );
            TestApp.place( CLane.ELaneType.eRedTopRight, 0, 96 );
            selectMode();

            // The frame runs from the BPM lane to kTopC over grids 48 to 96 and takes the kTopL,
            // kTopC and BPM notes; the kTopRight note lies outside it and stays.
            selectFrame( CLane.ELaneType.eBpm, kTopC, 0, 48, 96 );
            // Dragging the kTopL note from bar 0 grid 48 to bar 1 grid 0 moves the whole selection
            // by the same offset. The notes at bar 0 grid 96 land on bar 1 grid 48, and the BPM
            // note keeps 200.
            TestApp.drag( MouseButtons.Left, TestApp.laneX( kTopL ), TestApp.tipY( 0, 48 ), TestApp.laneX( kTopL ), TestApp.gridY( 1, 0 ) );
            TestApp.click( MouseButtons.Left, TestApp.laneX( CLane.ELaneType.eBGM ), TestApp.gridY( 1, 150 ) );

            Assert.Null( TestApp.tip( kTopL, 0, 48 ) );
            Assert.NotNull( TestApp.tip( kTopL, 1, 0 ) );
            Assert.NotNull( TestApp.tip( kTopC, 1, 48 ) );
            Assert.Equal( 200f, TestApp.tip( CLane.ELaneType.eBpm, 1, 48 ).getBpm() );
            Assert.NotNull( TestApp.tip( CLane.ELaneType.eRedTopRight, 0, 96 ) );
            Assert.Equal( 4, TestApp.numOfTips() );
        }
    
        [Fact]
        public void CopyAndPasteAddTheSelectedNotesAgainAndCutTakesThemOut()
        {
            TestApp.place( kTopL, 0, 0 );
            TestApp.place( kTopL, 0, 48 );
            // This note is added in chain mode through the operation mediator, which links it to
            // the note at grid 48, so the frame below selects a chained pair.
            CScoreOperationMediator.GetInstance().addTip( TestApp.laneX( kTopL ), TestApp.gridY( 0, 96 ), false, CScoreOperationMediator.EAddTipMode.eAddChain );
            selectMode();

            selectFrame( kTopL, kTopL, 0, 40, 96 );
            TestApp.menu( "コピーToolStripMenuItem" );
            // Each paste is dragged from the copied notes' place at bar 0 grid 48, first to kTopC
            // bar 1 grid 0 and then to kTopL bar 1 grid 96. Every copy keeps its chain, which
            // gives 3 + 2 + 2 = 7 notes.
            TestApp.menu( "ペーストToolStripMenuItem" );
            TestApp.drag( MouseButtons.Left, TestApp.laneX( kTopL ), TestApp.tipY( 0, 48 ), TestApp.laneX( kTopC ), TestApp.gridY( 1, 0 ) );
            TestApp.menu( "ペーストToolStripMenuItem" );
            TestApp.drag( MouseButtons.Left, TestApp.laneX( kTopL ), TestApp.tipY( 0, 48 ), TestApp.laneX( kTopL ), TestApp.gridY( 1, 96 ) );
            TestApp.click( MouseButtons.Left, TestApp.laneX( CLane.ELaneType.eBGM ), TestApp.gridY( 0, 150 ) );

            Assert.Equal( 7, TestApp.numOfTips() );
            Assert.Equal( CTipLink.ELinkType.eChain, TestApp.linkTypeAfter( TestApp.tip( kTopL, 0, 48 ) ) );
            Assert.Equal( CTipLink.ELinkType.eChain, TestApp.linkTypeAfter( TestApp.tip( kTopC, 1, 0 ) ) );
            Assert.NotNull( TestApp.tip( kTopC, 1, 48 ) );
            Assert.Equal( CTipLink.ELinkType.eChain, TestApp.linkTypeAfter( TestApp.tip( kTopL, 1, 96 ) ) );

            // This frame covers the kTopC pair at bar 1 grids 0 and 48 but not the kTopL copy from
            // grid 96 up, so the cut leaves 5 notes.
            selectFrame( kTopL, kTopC, 1, 0, 48 );
            TestApp.menu( "カットToolStripMenuItem" );
            TestApp.click( MouseButtons.Left, TestApp.laneX( CLane.ELaneType.eBGM ), TestApp.gridY( 0, 150 ) );
            Assert.Equal( 5, TestApp.numOfTips() );
            Assert.Null( TestApp.tip( kTopC, 1, 0 ) );
        }

        [Fact]
        public void UndoAndRedoTakeBackAndRepeatEachEdit()
        {
            TestApp.place( kTopL, 0, 0 );
            Thread.Sleep( 150 );
            TestApp.place( kTopL, 0, 48 );
            Thread.Sleep( 150 );
            // A right drag in write mode from the later note to the earlier one joins them as a
            // chain.
            TestApp.drag( MouseButtons.Right, TestApp.laneX( kTopL ), TestApp.tipY( 0, 48 ), TestApp.laneX( kTopL ), TestApp.tipY( 0, 0 ) );

            // The first undo removes only the link and the second only the note at 48; two redos
            // bring both back.
            TestApp.menu( "元に戻すToolStripMenuItem" );
            Assert.Equal( -1, TestApp.tip( kTopL, 0, 0 ).backLinkId );
            TestApp.menu( "元に戻すToolStripMenuItem" );
            Assert.Null( TestApp.tip( kTopL, 0, 48 ) );
            TestApp.menu( "やり直しToolStripMenuItem" );
            TestApp.menu( "やり直しToolStripMenuItem" );
            Assert.Equal( CTipLink.ELinkType.eChain, TestApp.linkTypeAfter( TestApp.tip( kTopL, 0, 0 ) ) );
            Assert.Equal( 2, TestApp.numOfTips() );
        }

        [Fact]
        public void RedoOfAMovedBarObjectNoteWithACountOfTwoLeavesNothingAtTheOldPlace()
        {
            const CLane.ELaneType kBarObj = CLane.ELaneType.eNoLinkRedBarObj;
            TestApp.place( kBarObj, 0, 48 );
            // Placing on the same bar-object spot twice gives one note with a count of 2.
            TestApp.place( kBarObj, 0, 48 );
            Thread.Sleep( 150 );
            selectMode();
            selectFrame( kBarObj, kBarObj, 0, 40, 48 );
            Thread.Sleep( 150 );
            TestApp.drag( MouseButtons.Left, TestApp.laneX( kBarObj ), TestApp.tipY( 0, 48 ), TestApp.laneX( kTopL ), TestApp.gridY( 0, 48 ) );
            selectMode();
            Thread.Sleep( 150 );

            TestApp.menu( "元に戻すToolStripMenuItem" );
            Assert.Equal( 2, TestApp.tip( kBarObj, 0, 48 ).getNumOfObj() );
            Assert.Null( TestApp.tip( kTopL, 0, 48 ) );
            // After the redo, the old lane holds no object at all, not one with a lowered count.
            TestApp.menu( "やり直しToolStripMenuItem" );
            Assert.Null( TestApp.tip( kBarObj, 0, 48 ) );
            Assert.NotNull( TestApp.tip( kTopL, 0, 48 ) );
        }

        [Fact]
        public void CopyRedSideToBlueSideReplacesTheBlueNotesWithTheRedOnes()
        {
            CScoreManager score = TestApp.score;
            // The blue notes go straight onto the score manager, and the blue bar object gets a
            // count of 2, so the copy has something to replace.
            score.addTip( CLane.ELaneType.eBlueTopRight, score.getBarId( 0 ), 0, false, CScoreManager.EAddTipMode.eAddTipOnly );
            int blueObj = score.addTip( CLane.ELaneType.eNoLinkBlueBarObj, score.getBarId( 0 ), 48, false, CScoreManager.EAddTipMode.eAddTipOnly );
            score.setNumOfObj( blueObj, 2 );
            TestApp.place( kTopL, 0, 0 );
            TestApp.place( kTopL, 0, 48 );
            // A left drag in write mode between two notes of one lane makes a long link, which the
            // blue copy keeps.
            TestApp.drag( MouseButtons.Left, TestApp.laneX( kTopL ), TestApp.tipY( 0, 48 ), TestApp.laneX( kTopL ), TestApp.tipY( 0, 0 ) );
            TestApp.place( CLane.ELaneType.eNoLinkRedBarObj, 0, 96 );
            TestApp.place( CLane.ELaneType.eNoLinkRedBarObj, 0, 96 );

            TestApp.menu( "赤譜面を青譜面にコピーToolStripMenuItem" );

            Assert.Null( TestApp.tip( CLane.ELaneType.eBlueTopRight, 0, 0 ) );
            Assert.Null( TestApp.tip( CLane.ELaneType.eNoLinkBlueBarObj, 0, 48 ) );
            Assert.Equal( CTipLink.ELinkType.eLong, TestApp.linkTypeAfter( TestApp.tip( CLane.ELaneType.eBlueTopLeft, 0, 0 ) ) );
            Assert.Equal( 2, TestApp.tip( CLane.ELaneType.eNoLinkBlueBarObj, 0, 96 ).getNumOfObj() );
            // Both sides count 3: the long pair counts once and the bar object counts 2.
            Assert.Equal( 3, score.getNumOfBlueObj() );
            Assert.Equal( 3, score.getNumOfRedObj() );
        }

        [Fact]
        public void ObjectStatusShowsTheRedAndBlueCountsWithALongNoteCountedOnce()
        {
            TestApp.open( TestApp.dataFile( "sample.rms" ) );
            string red = null, blue = null;
            TestApp.onDialog( d =>
            {
                red = d.Controls["label_numOfRedObj"].Text;
                blue = d.Controls["label_numOfBlueObj"].Text;
                ( (Button)d.Controls["button_ok"] ).PerformClick();
            } );

            TestApp.menu( "オブジェ数の確認ToolStripMenuItem" );

            Assert.Equal( "赤サイド オブジェ数：10", red );
            Assert.Equal( "青サイド オブジェ数：1", blue );
        }
    }
}

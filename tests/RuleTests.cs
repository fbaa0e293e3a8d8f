/*
 * Tests the score rules directly on CScoreManager, the converters, the undo manager and the id
 * list, mostly without the mouse. The add helper turns a bar index into a bar id. addTipLink takes
 * the later tip first and the earlier one second. Each test starts from a new score.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using RmsCreator.operationRecord;
using RmsCreator.scoreManagement;
using Xunit;

namespace RmsCreator.Tests
{
    /// <summary>The rules the jobs rest on: links, searches, bar length, the file codes, undo grouping, ids.</summary>
    public class RuleTests
    {
        const CLane.ELaneType kTopL = CLane.ELaneType.eRedTopLeft;
        /// <summary>
        /// Taken before the constructor's newScore runs; the tests rely on this reference staying
        /// usable after every reset.
        /// </summary>
        CScoreManager fScore = TestApp.score;

        public RuleTests()
        {
            TestApp.newScore();
        }

        int add( CLane.ELaneType lane, int barIndex, int grid, bool isVertical = false, CScoreManager.EAddTipMode mode = CScoreManager.EAddTipMode.eAddTipOnly )
        {
            return fScore.addTip( lane, fScore.getBarId( barIndex ), grid, isVertical, mode );
        }

        [Fact]
        public void AddTipLinkJoinsOnlyNeighboursOfOneLaneAndOrientationThatAreFree()
        {
            CLane.ELaneType link1 = CLane.ELaneType.eLinkRedBarObj1;
            int a = add( kTopL, 0, 0 ), b = add( kTopL, 0, 48 ), c = add( kTopL, 0, 96 );
            int other = add( CLane.ELaneType.eRedTopCenter, 0, 48 );
            int bpm0 = add( CLane.ELaneType.eBpm, 0, 0 ), bpm1 = add( CLane.ELaneType.eBpm, 0, 48 );
            int horizontal = add( link1, 0, 0 ), vertical = add( link1, 0, 48, true );

            // Each of these is refused: different lanes, the BPM lane, mixed vertical and
            // horizontal, a pair that skips b, and the earlier tip given first.
            Assert.Equal( -1, fScore.addTipLink( other, a, CTipLink.ELinkType.eChain ) );
            Assert.Equal( -1, fScore.addTipLink( bpm1, bpm0, CTipLink.ELinkType.eChain ) );
            Assert.Equal( -1, fScore.addTipLink( vertical, horizontal, CTipLink.ELinkType.eChain ) );
            Assert.Equal( -1, fScore.addTipLink( c, a, CTipLink.ELinkType.eChain ) );
            Assert.Equal( -1, fScore.addTipLink( a, b, CTipLink.ELinkType.eChain ) );

            Assert.NotEqual( -1, fScore.addTipLink( b, a, CTipLink.ELinkType.eLong ) );
            // Once b is part of the long, the chain from c to b is refused. d to c works but a
            // repeat does not; a note at grid 120, between the linked c and d, gets -1, and so
            // does the unknown id 999.
            Assert.Equal( -1, fScore.addTipLink( c, b, CTipLink.ELinkType.eChain ) );
            int d = add( kTopL, 0, 144 );
            Assert.NotEqual( -1, fScore.addTipLink( d, c, CTipLink.ELinkType.eChain ) );
            Assert.Equal( -1, fScore.addTipLink( d, c, CTipLink.ELinkType.eChain ) );
            Assert.Equal( -1, fScore.addTip( kTopL, fScore.getBarId( 0 ), 120, false, CScoreManager.EAddTipMode.eAddTipOnly ) );
            Assert.Equal( -1, CTipManager.getInstance().addTipLink( d, 999, CTipLink.ELinkType.eChain ) );
            Assert.Equal( 2, fScore.getTipLinkList().Count );
        }

        [Fact]
        public void ALinkedPlacementFindsThePreviousNoteOfItsLaneInTheNearestEarlierBar()
        {
            add( kTopL, 0, 0 );
            int latestInBar0 = add( kTopL, 0, 96 );
            add( CLane.ELaneType.eRedTopCenter, 1, 0 );

            // Chain mode looks back past bar 1, whose only note is on another lane, to the latest
            // kTopL note in bar 0, at grid 96.
            int chained = add( kTopL, 2, 0, false, CScoreManager.EAddTipMode.eAddChain );
            // Long mode with no earlier note on its lane adds the note without a link.
            int first = add( CLane.ELaneType.eRedTopRight, 3, 0, false, CScoreManager.EAddTipMode.eAddLong );

            Assert.Equal( latestInBar0, fScore.getTipLink( fScore.getTip( chained ).forwardLinkId ).forwardTipId );
            Assert.Equal( -1, fScore.getTip( first ).forwardLinkId );
        }

        [Fact]
        public void AShorterBeatRemovesTheNotesFromItsLengthOnAndTheirLinks()
        {
            int kept = add( kTopL, 0, 143 );
            add( kTopL, 0, 144, false, CScoreManager.EAddTipMode.eAddChain );
            add( CLane.ELaneType.eRedTopCenter, 0, 191 );

            // For 3/4 every note at grid 144 or later goes, here 144 and 191, and the chain from
            // 143 to 144 goes with it.
            Assert.True( fScore.removeTipsInBackOfSpecialBeatPosition( fScore.getBarId( 0 ), 3, 4 ) );

            Assert.Single( fScore.getBar( fScore.getBarId( 0 ) ).getTipIdList() );
            Assert.Equal( -1, fScore.getTip( kept ).backLinkId );
            Assert.Empty( fScore.getTipLinkList() );
        }

        [Fact]
        public void TheConvertersReadAndWriteBase62CodesAndBarCodesAndReduceEachRow()
        {
            string path = Path.Combine( Path.GetTempPath(), "codes.rms" );
            // BPM keys are two base-62 characters. The BAR line makes bar 2 a 2/4 bar of 96 grids,
            // so #00213: 0001 puts a note at grid 48, and bar code a00 stands for bar 1000.
            File.WriteAllText( path, "#REFLET_MUSE_SEQUENCE_FILE\n<DATA>\n#BPM01: 120.000000\n#BPM1A: 240.500000\n"
                + "#BAR002: 0.500000\n#00008: 00001A00\n#00009: 0Z00\n#00213: 0001\n#a0012: 01\n" );

            Assert.True( CRmsFileToScoreInfoConverter.GetInstance().createScoreData( path ) );
            Assert.Equal( 240.5f, TestApp.tip( CLane.ELaneType.eBpm, 0, 96 ).getBpm() );
            // The speed code 0Z reads as 61.
            Assert.Equal( 61, TestApp.tip( CLane.ELaneType.eSpeed, 0, 0 ).getSpeed() );
            Assert.NotNull( TestApp.tip( CLane.ELaneType.eRedTopCenter, 2, 48 ) );
            Assert.NotNull( TestApp.tip( kTopL, 1000, 0 ) );
            add( kTopL, 0, 0 );
            add( kTopL, 0, 48 );
            add( CLane.ELaneType.eRedTopRight, 0, 64 );
            add( CLane.ELaneType.eLinkRedBarObj1, 0, 1 );
            add( CLane.ELaneType.eBpm, 1, 0 );

            string data;
            Assert.True( CScoreToRmsFileConverter.GetInstance().createRmsData( out data ) );

            // Only BPMs in use are defined on writing, numbered from 01 in order of position, so
            // 240.5 in bar 0 is 01 and the new BPM note in bar 1 takes 02 with 100; 120 is not
            // listed.
            Assert.StartsWith( "#BPM01: 240.500000\n#BPM02: 100.000000\n#BAR002: 0.500000\n", data );
            // Each row uses the fewest equal slots that hit every note: grid 96 gives 2, grids 0
            // and 48 give 4, grid 64 gives 3, and grid 1 needs all 192 slots, which is 384
            // characters.
            Assert.Contains( "#00008: 0001\n#00009: 0Z\n#00012: 01010000\n#00014: 000100\n#00015: 0001" + new string( '0', 380 ) + "\n", data );
            Assert.Contains( "#00108: 02\n", data );
            Assert.Contains( "#00213: 0001\n", data );
            Assert.Contains( "#a0012: 01\n", data );
        }

        /// <summary>Records the order in which the undo manager reverses and repeats operations.</summary>
        class CRecordedOperation : COperation
        {
            /// <summary>
            /// The list shared with the test; every undo or redo call appends its entry, so the
            /// order of calls can be checked.
            /// </summary>
            List<string> fRecord;
            string fName;
            bool fIsCreateMovableTip;

            public CRecordedOperation( List<string> record, string name, bool isCreateMovableTip = false )
            {
                fRecord = record;
                fName = name;
                fIsCreateMovableTip = isCreateMovableTip;
            }

            public override bool reverveOperation() { fRecord.Add( "undo " + fName ); return true; }
            public override bool reOperation() { fRecord.Add( "redo " + fName ); return true; }
            public override string getLog() { return fName; }
            public override bool isCreateMovableTipOperation() { return fIsCreateMovableTip; }
        }

        [Fact]
        public void UndoGroupsOperationsAddedWithin100msAndGoesThroughTheCreateMovableTipStep()
        {
            CRedoUndoManager manager = CRedoUndoManager.getInstance();
            List<string> record = new List<string>();
            Thread.Sleep( 150 );
            manager.addOperation( new CRecordedOperation( record, "A" ) );
            manager.addOperation( new CRecordedOperation( record, "B" ) );
            Thread.Sleep( 150 );
            manager.addOperation( new CRecordedOperation( record, "select", true ) );
            Thread.Sleep( 150 );
            manager.addOperation( new CRecordedOperation( record, "C" ) );

            // Together the two undos reverse C, select, B and A in that order. A and B, added
            // within 100 ms, come back together on one redo.
            manager.undo();
            manager.undo();
            manager.redo();
            Assert.Equal( new[] { "undo C", "undo select", "undo B", "undo A", "redo A", "redo B" }, record );

            record.Clear();
            // The next redo repeats select and C in one step.
            manager.redo();
            Assert.Equal( new[] { "redo select", "redo C" }, record );

            manager.undo();
            // Adding D after an undo drops what could have been redone.
            manager.addOperation( new CRecordedOperation( record, "D" ) );
            record.Clear();
            manager.redo();
            Assert.Empty( record );
        }

        [Fact]
        public void AnIdAssignmentListGivesFreedIdsAgainInTheOrderTheyWereFreed()
        {
            CIdAssignmentList<string> list = new CIdAssignmentList<string>();
            list.Add( "a" );
            list.Add( "b" );
            list.Add( "c" );

            // Freed ids come back in the order they were freed, 2 and then 0, and only then does
            // the next new id, 3, follow. Clear starts again from 0.
            list.Remove( 2 );
            list.Remove( 0 );

            Assert.Equal( 2, list.Add( "d" ) );
            Assert.Equal( 0, list.Add( "e" ) );
            Assert.Equal( 3, list.Add( "f" ) );
            Assert.Equal( "e", list[0] );
            list.Clear();
            Assert.Equal( 0, list.Add( "g" ) );

            // Removing an id never given, or the same id twice, does not hand 0 out twice: the
            // next adds give 0 and then 1.
            list.Remove( 5 );
            list.Remove( 0 );
            list.Remove( 0 );
            Assert.Equal( 0, list.Add( "h" ) );
            Assert.Equal( 1, list.Add( "i" ) );
        }

        [Fact]
        public void TheSelectionKeepsOnlyTipsThatExistAndIsEmptiedWithTheScore()
        {
            int a = add( kTopL, 0, 0 );
            // Id 999 names no tip. Each call replaces the whole selection, so only b remains.
            fScore.notifySelectedTipList( new List<int> { a, 999 } );
            int b = add( kTopL, 0, 48 );
            fScore.notifySelectedTipList( new List<int> { b } );
            Assert.Equal( new[] { b }, fScore.getSelectedTipList() );

            // newScore empties the selection, so c stands alone.
            TestApp.newScore();
            int c = add( kTopL, 0, 96 );
            fScore.notifySelectedTipList( new List<int> { c } );
            Assert.Equal( new[] { c }, fScore.getSelectedTipList() );
        }
    }
}

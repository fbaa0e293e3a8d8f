using System;
using System.Reflection;
using System.Windows.Forms;
using RmsCreator.display;
using RmsCreator.mediator;
using RmsCreator.scoreManagement;
using Xunit;

namespace RmsCreator.Tests
{
    /// <summary>
    /// The program's singletons are set up once per process by CMainForm_Load, so every test shares one
    /// main form, shown once, and starts from a reset score as 新規 leaves it.
    /// </summary>
    static class TestApp
    {
        const BindingFlags kPrivate = BindingFlags.NonPublic | BindingFlags.Instance;
        static CMainForm fForm;

        /// <summary>The input mode right after the main form's start, before any test changes it.</summary>
        public static CMouseOperationMediator.EInputMode inputModeAtStart;

        public static CMainForm form
        {
            get
            {
                if( fForm == null )
                {
                    fForm = new CMainForm();
                    fForm.Show();
                    inputModeAtStart = CMouseOperationMediator.getInstance().getInputMode();
                }
                return fForm;
            }
        }

        public static CScoreManager score { get { return CScoreManager.getInstance(); } }

        /// <summary>The score as 新規 leaves it, in write mode, red side, x1.0, guide 1/4.</summary>
        public static void newScore()
        {
            control<ComboBox>( "comboBox_scoreType" ).SelectedIndex = 0;
            control<ToolStripComboBox>( "toolStripComboBox_scoreMagnification" ).SelectedIndex = 0;
            control<ToolStripComboBox>( "toolStripComboBox_guideDistance" ).SelectedIndex = 0;
            ToolStripButton selectMode = control<ToolStripButton>( "toolStripButton_selectMode" );
            if( selectMode.Checked )
                selectMode.PerformClick();
            CScoreOperationMediator.GetInstance().resetData();
            call( "changeUserInputAfterSave", false );
        }

        public static T control<T>( string name )
        {
            return (T)typeof( CMainForm ).GetField( name, kPrivate ).GetValue( form );
        }

        public static object call( string method, params object[] args )
        {
            return typeof( CMainForm ).GetMethod( method, kPrivate ).Invoke( form, args );
        }

        /// <summary>openFile, which 開く, a dropped file and the start argument all call.</summary>
        public static void open( string path )
        {
            Assert.True( (bool)call( "openFile", path ) );
        }

        /// <summary>A mouse press and release on the score panel, as the panel raises them.</summary>
        public static void click( MouseButtons button, int x, int y )
        {
            drag( button, x, y, x, y );
        }

        public static void drag( MouseButtons button, int x, int y, int toX, int toY )
        {
            PictureBox panel = control<PictureBox>( "pictureBox_scorePanel" );
            raise( panel, "OnMouseMove", new MouseEventArgs( MouseButtons.None, 0, x, y, 0 ) );
            raise( panel, "OnMouseDown", new MouseEventArgs( button, 1, x, y, 0 ) );
            raise( panel, "OnMouseMove", new MouseEventArgs( button, 0, toX, toY, 0 ) );
            raise( panel, "OnMouseUp", new MouseEventArgs( button, 1, toX, toY, 0 ) );
        }

        /// <summary>A left click on a grid line of a lane: in write mode, a note placed there.</summary>
        public static void place( CLane.ELaneType lane, int barIndex, int grid )
        {
            click( MouseButtons.Left, laneX( lane ), gridY( barIndex, grid ) );
        }

        public static void menu( string name )
        {
            control<ToolStripMenuItem>( name ).PerformClick();
        }

        static void raise( Control control, string method, EventArgs e )
        {
            typeof( Control ).GetMethod( method, kPrivate ).Invoke( control, new object[] { e } );
        }

        /// <summary>Centre of the lane's column on the panel.</summary>
        public static int laneX( CLane.ELaneType lane )
        {
            int x = 0;
            CLaneManager.getInstance().getLaneLeftPositionX( lane, ref x );
            return x + 15;
        }

        /// <summary>Panel y of a grid line of a bar, where the score panel draws it now.</summary>
        public static int gridY( int barIndex, int grid )
        {
            int y = 0;
            CScreenBarManager.GetInstance().getPositionY( score.getBarId( barIndex ), grid, ref y );
            return y;
        }

        public static int barHeight( int barIndex )
        {
            return gridY( barIndex, 0 ) - gridY( barIndex + 1, 0 );
        }

        /// <summary>Panel y inside the note drawn on that grid line.</summary>
        public static int tipY( int barIndex, int grid )
        {
            return gridY( barIndex, grid ) - 5;
        }

        public static CTip tip( CLane.ELaneType lane, int barIndex, int grid )
        {
            return score.getTip( lane, score.getBarId( barIndex ), grid );
        }

        /// <summary>Type of the link from this note to the next one; none fails the test.</summary>
        public static CTipLink.ELinkType linkTypeAfter( CTip lowerTip )
        {
            Assert.NotEqual( -1, lowerTip.backLinkId );
            return score.getTipLink( lowerTip.backLinkId ).linkType;
        }

        public static string beat( int barIndex )
        {
            CBar bar = score.getBar( score.getBarId( barIndex ) );
            return bar.numeratorOfBeat + "/" + bar.denominatorOfBeat;
        }

        public static int numOfTips()
        {
            int num = 0;
            for( int i = 0; i < score.getNumOfBar(); i++ )
                num += score.getBar( score.getBarId( i ) ).getTipIdList().Count;
            return num;
        }

        static Form modalDialog()
        {
            foreach( Form open in Application.OpenForms )
            {
                if( open.Modal )
                    return open;
            }
            return null;
        }

        /// <summary>
        /// Runs answer on the next modal dialog once it is open: the dialog's own loop runs the timer.
        /// </summary>
        public static void onDialog( Action<Form> answer )
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form dialog = modalDialog();
                if( dialog != null )
                {
                    timer.Stop();
                    timer.Dispose();
                    answer( dialog );
                }
            };
            timer.Start();
        }

        /// <summary>Runs action and closes every modal box it opens, such as a MessageBox.</summary>
        public static void closeDialogsDuring( Action action )
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form dialog = modalDialog();
                if( dialog != null )
                    dialog.Close();
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>Fills the dialog's controls, given as name and text pairs, and presses the named button.</summary>
        public static void answer( Form dialog, string button, params string[] nameAndText )
        {
            for( int i = 0; i < nameAndText.Length; i += 2 )
                dialog.Controls[nameAndText[i]].Text = nameAndText[i + 1];
            ( (Button)dialog.Controls[button] ).PerformClick();
        }

        public static string dataFile( string name )
        {
            return System.IO.Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "data", name );
        }
    }
}

/*
 * Singleton that relays scroll-bar events: each method first lets CScrollBarManager update the
 * bars, then passes the resulting position to CScoreScreenUpdater. initialize must run first,
 * because the fields stay null until then.
 */
using RmsCreator.display;
using System.Windows.Forms;

namespace RmsCreator.mediator
{
    /// <summary>
    /// 楽譜部分のスクロールバーの操作に関するメディエータクラス
    /// </summary>
    class CScrollBarOperationMediator
    {
        private static CScrollBarOperationMediator myInstance = new CScrollBarOperationMediator();

        private CScoreScreenChecker fScreenChecker;
        private CScoreScreenUpdater fScreenUpdater;
        private CScrollBarManager fScrollBarManager;

        public static CScrollBarOperationMediator GetInstance()
        {
            return myInstance;
        }

        public void initialize(HScrollBar hScrollBar, VScrollBar vScrollBar, PictureBox pictureBox)
        {
            fScreenChecker = CScoreScreenChecker.GetInstance();
            fScreenUpdater = CScoreScreenUpdater.GetInstance();
            fScrollBarManager = CScrollBarManager.GetInstance();
            fScrollBarManager.initialize(hScrollBar, vScrollBar, pictureBox);
        }

        public void changeHScrollBar()
        {
            fScrollBarManager.changeHScrollBar();
            // The horizontal value is used directly as the left edge of the drawn score.
            fScreenUpdater.changeDrawLeftPosition(fScrollBarManager.hScrollBar.Value);
        }

        public void changeVScrollBar()
        {
            fScrollBarManager.changeVScrollBar();
            // The vertical bar is inverted, since the largest value a bar reaches is Maximum + 1 -
            // LargeChange. With Maximum 999 and LargeChange 100, Value 0 gives 900 and Value 900
            // gives 0, so the thumb at the bottom draws from position 0.
            fScreenUpdater.changeDrawFirstPosition(fScrollBarManager.vScrollBar.Maximum + 1 - fScrollBarManager.vScrollBar.LargeChange - fScrollBarManager.vScrollBar.Value);
        }

        public void moveVScrollBar(int moveAmount)
        {
            fScrollBarManager.moveVScrollBar(moveAmount);
            fScreenUpdater.changeDrawFirstPosition(fScrollBarManager.vScrollBar.Maximum + 1 - fScrollBarManager.vScrollBar.LargeChange - fScrollBarManager.vScrollBar.Value);
        }
    }
}

/*
 * Keeps the score screen's horizontal and vertical scroll bars in step with the picture box width
 * and the total height of all bars, as one shared instance. initialize must run first, because
 * every other method uses the controls and checker it stores. Vertical ranges come from the screen
 * checker: a page is the height of one 4/4 bar and a small step is a tenth of that. The chart's
 * start sits at the bottom, so the largest reachable value shows the beginning.
 */
using System.Windows.Forms;

namespace RmsCreator.display
{
    /// <summary>
    /// 譜面画面の縦/横スクロールバーを管理する
    /// </summary>
    class CScrollBarManager
    {
        private HScrollBar fHScrollBar;
        private VScrollBar fVScrollBar;
        private PictureBox fPictureBox;
        private CScoreScreenChecker fScreenChecker;
        private CScoreScreenUpdater fScreenUpdater;

        /// <summary>
        /// 縦スクロールバーを返す
        /// </summary>
        public VScrollBar vScrollBar
        {
            get { return fVScrollBar; }
        }

        /// <summary>
        /// 横スクロールバーを返す
        /// </summary>
        public HScrollBar hScrollBar
        {
            get { return fHScrollBar; }
        }

        /// <summary>
        /// シングルトンクラス
        /// </summary>
        /// <returns>シングルトンオブジェクト</returns>
        private static CScrollBarManager myInstance = new CScrollBarManager();
        public static CScrollBarManager GetInstance()
        {
            return myInstance;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void initialize(HScrollBar hScrollBar, VScrollBar vScrollBar, PictureBox pictureBox)
        {
            fScreenChecker = CScoreScreenChecker.GetInstance();
            fScreenUpdater = CScoreScreenUpdater.GetInstance();
            fHScrollBar = hScrollBar;
            fVScrollBar = vScrollBar;
            fPictureBox = pictureBox;

            // 横スクロールバーの設定
            fHScrollBar.Minimum = 0;
            // Maximum is the content width minus 1, and the bar is enabled only when that exceeds
            // LargeChange, the parent's client width.
            fHScrollBar.Maximum = fPictureBox.Width + fVScrollBar.Width - 1;
            fHScrollBar.SmallChange = 5;
            fHScrollBar.LargeChange = fHScrollBar.Parent.ClientSize.Width;
            fHScrollBar.Enabled = (fHScrollBar.Maximum > fHScrollBar.LargeChange);
            fHScrollBar.Value = 0;

            // 縦スクロールバーの設定
            fVScrollBar.Minimum = 0;
            // The range covers every pixel of all bars; for example, a total height of 5000 gives
            // Maximum 4999.
            fVScrollBar.Maximum = fScreenChecker.getSumOfAllBarHeight() - 1;
            fVScrollBar.SmallChange = getScrollSmallChange();
            fVScrollBar.LargeChange = getScrollLargeChange();
            fVScrollBar.Enabled = (fVScrollBar.Maximum > fVScrollBar.LargeChange);
            // The value is set only when the bar is enabled, and then to the largest reachable
            // value so the bottom page shows; for example, Maximum 4999 and LargeChange 400 give
            // 4600.
            if (fVScrollBar.Enabled)
            {
                // 譜面の先頭(一番下)を表示する
                fVScrollBar.Value = fVScrollBar.Maximum + 1 - fVScrollBar.LargeChange;
            }
        }

        /// <summary>
        /// 横スクロールバーの範囲を更新する
        /// </summary>
        public void changeHScrollBar()
        {
            fHScrollBar.Minimum = 0;
            fHScrollBar.Maximum = fPictureBox.Width + fVScrollBar.Width - 1;
            fHScrollBar.SmallChange = 5;
            fHScrollBar.LargeChange = fHScrollBar.Parent.ClientSize.Width;
            fHScrollBar.Enabled = (fHScrollBar.Maximum > fHScrollBar.LargeChange);
            if (false == fHScrollBar.Enabled)
            {
                return;
            }

            // 範囲外にはみ出さないように位置を補正する
            int value = fHScrollBar.Value;
            // Clamps the value so the page stays inside the range after the width changes; for
            // example, Maximum 999, LargeChange 800 and value 300 give 200.
            if (value + fHScrollBar.LargeChange > fHScrollBar.Maximum)
            {
                value = fHScrollBar.Maximum - fHScrollBar.LargeChange + 1;
            }
            fHScrollBar.Value = value;
        }

        /// <summary>
        /// 縦スクロールバーの範囲を更新する
        /// </summary>
        public void changeVScrollBar()
        {
            fVScrollBar.Minimum = 0;
            // Only the range is updated here; the current value is left unchanged.
            fVScrollBar.Maximum = fScreenChecker.getSumOfAllBarHeight() - 1;
            fVScrollBar.SmallChange = getScrollSmallChange();
            fVScrollBar.LargeChange = getScrollLargeChange();
            fVScrollBar.Enabled = (fVScrollBar.Maximum > fVScrollBar.LargeChange);
        }

        /// <summary>
        /// 縦スクロールバーの範囲と位置を描画位置に合わせて更新する
        /// </summary>
        public void changeVBarValue()
        {
            int maximum = fScreenChecker.getSumOfAllBarHeight() - 1;
            int smallChange = getScrollSmallChange();
            int largeChange = getScrollLargeChange();
            bool enabled = (maximum > largeChange);
            // A draw lower position of 0 maps to the bottom page, and each pixel it rises lowers
            // the value by one; for example, total 5000, page 400 and draw lower position 1000
            // give 4999 + 1 - 400 - 1000 = 3600.
            int value = maximum + 1 - largeChange - fScreenChecker.getDrawLowerPosition();
            // A chart shorter than one page has no room to scroll, so the bar stays at 0.
            if (value < 0)
            {
                value = 0;
            }

            fVScrollBar.Minimum = 0;
            fVScrollBar.Maximum = maximum;
            fVScrollBar.SmallChange = smallChange;
            fVScrollBar.LargeChange = largeChange;
            fVScrollBar.Enabled = enabled;
            fVScrollBar.Value = value;
        }

        /// <summary>
        /// 縦スクロールバーを指定量だけ動かす
        /// </summary>
        public void moveVScrollBar(int moveAmount)
        {
            // Moves are clamped to the reachable range; for example, Maximum 4999 and LargeChange
            // 400 cap the value at 4600.
            int value = fVScrollBar.Value + moveAmount;
            int minValue = fVScrollBar.Minimum;
            // Largest value the user can reach, since one page of LargeChange must still fit; a
            // chart shorter than one page leaves only the minimum.
            int maxValue = System.Math.Max(minValue, fVScrollBar.Maximum + 1 - fVScrollBar.LargeChange);

            if (value < minValue)
            {
                value = minValue;
            }
            else if (value > maxValue)
            {
                value = maxValue;
            }

            fVScrollBar.Value = value;
        }

        // 4/4拍子のバーの高さの1/10を小さいスクロール量とする
        private int getScrollSmallChange()
        {
            // Uses integer division, so a 4/4 bar height of 405 gives a step of 40.
            return fScreenChecker.getBarHeight(4, 4) / 10;
        }

        // 4/4拍子のバーの高さを大きいスクロール量とする
        private int getScrollLargeChange()
        {
            return fScreenChecker.getBarHeight(4, 4);
        }
    }
}

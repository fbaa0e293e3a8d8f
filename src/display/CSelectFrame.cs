/*
 * Holds the two corners of a drag selection in both score terms (bar id and grid index) and pixel
 * X and Y. It draws the rectangle between the pixel corners with a shared 2-pixel white pen.
 */
using System.Drawing;

namespace RmsCreator.display
{
    /// <summary>
    /// 範囲選択の枠を扱う
    /// </summary>
    class CSelectFrame
    {
        /// <summary>
        /// 選択開始位置
        /// </summary>
        public int startBarId { get; private set; }
        public int startGridIndexWithinBar { get; private set; }
        public int startX { get; set; }
        /// <summary>
        /// startY and endY are not set by the constructor or by the set...Position methods; they
        /// stay 0 until assigned directly.
        /// </summary>
        public int startY { get; set; }

        /// <summary>
        /// 選択終了位置
        /// </summary>
        public int endBarId { get; private set; }
        public int endGridIndexWithinBar { get; private set; }
        public int endX { get; set; }
        public int endY { get; set; }

        private static Pen selectFramePen = new Pen(Color.FromArgb(255, 255, 255, 255), 2);

        /// <summary>
        /// コンストラクタ
        /// 開始位置と終了位置を同じ位置で初期化する
        /// </summary>
        public CSelectFrame(int x, int barId, int gridIndexWithinBar)
        {
            // Start and end begin equal, so the frame has zero width until the end is moved.
            startBarId = barId;
            startGridIndexWithinBar = gridIndexWithinBar;
            startX = x;

            endBarId = barId;
            endGridIndexWithinBar = gridIndexWithinBar;
            endX = x;
        }

        /// <summary>
        /// 選択開始位置を設定する
        /// </summary>
        public void setStartBarPosition(int x, int barId, int gridIndexWithinBar)
        {
            startBarId = barId;
            startGridIndexWithinBar = gridIndexWithinBar;
            startX = x;
        }

        /// <summary>
        /// 選択終了位置を設定する
        /// </summary>
        public void setEndBarPosition(int x, int barId, int gridIndexWithinBar)
        {
            endBarId = barId;
            endGridIndexWithinBar = gridIndexWithinBar;
            endX = x;
        }

        /// <summary>
        /// 選択枠を描画する
        /// </summary>
        public void draw(Graphics graphic)
        {
            Rectangle rect = new Rectangle();

            // Corners are normalised so the frame draws the same whichever way the drag goes; for
            // example, start X 300 and end X 120 give X 120 and width 180. Only pixel values are
            // used here, not bar or grid indexes.
            if (startX < endX)
            {
                rect.X = startX;
                rect.Width = endX - startX;
            }
            else
            {
                rect.X = endX;
                rect.Width = startX - endX;
            }

            if (startY < endY)
            {
                rect.Y = startY;
                rect.Height = endY - startY;
            }
            else
            {
                rect.Y = endY;
                rect.Height = startY - endY;
            }

            graphic.DrawRectangle(selectFramePen, rect);
        }
    }
}

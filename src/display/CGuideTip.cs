/*
 * Draws a placement guide: a lane-coloured tip that holds its own lane and vertical flag instead
 * of looking them up in the score by tip id. It reuses the base class's size, position rules and
 * shared vertical brush, and draws nothing while its lane has no colour.
 */
using System.Drawing;
using RmsCreator.scoreManagement;

namespace RmsCreator.display
{
    /// <summary>
    /// ガイドTip
    /// </summary>
    class CGuideTip : CScreenTip
    {
        /// <summary>
        /// Overrides the base lookup, which reads the lane from the score by tip id; a guide has id
        /// -1, so its lane is stored here and must be set by the caller.
        /// </summary>
        public override CLane.ELaneType placeLane
        {
            get { return fPlaceLane; }
            set { fPlaceLane = value; }
        }
        CLane.ELaneType fPlaceLane = CLane.ELaneType.eNone;
        public bool isVertical { get; set; }

        /// <summary>
        /// ガイド用Tipのコンストラクタ
        /// </summary>
        public CGuideTip()
            : base(-1, 0)
        {
            // The base receives tip id -1 and Y 0; the guide starts on eNone, so draw returns
            // early until placeLane is given a lane that has a colour.
            placeLane = CLane.ELaneType.eNone;
            isVertical = false;
        }

        /// <summary>
        /// Tip描画する
        /// </summary>
        public override void draw(Graphics graphic)
        {
            // 色の取得
            Color c = new Color();
            if (false == fLaneManager.getLaneColor(placeLane, ref c))
            {
                return;
            }

            // Tipの描画
            Rectangle rect = new Rectangle(positionX + 1, positionY - kHeight, kWidth, kHeight);         // 長方形
            SolidBrush solidBrush = new SolidBrush(Color.FromArgb(200, c));                         // レーンの色で塗りつぶし
            SolidBrush laneBrush = solidBrush;
            // A vertical guide is filled with the shared orange brush instead, while laneBrush
            // keeps the brush made for this call so it can still be disposed.
            if (isVertical)
            {
                solidBrush = fVerticalTipBrush;
            }
            Pen pen = new Pen(Color.FromArgb(255, c));                                              // レーンの色で枠線を付ける
            Pen pen2 = new Pen(Color.FromArgb(70, c));                                              // レーンの色で枠線を付ける
            graphic.FillRectangle(solidBrush, rect);                                                // 描画
            graphic.DrawLine(pen, rect.X, rect.Y, rect.Right, rect.Y);                              // 描画
            graphic.DrawLine(pen, rect.X, rect.Y, rect.X, rect.Bottom);                             // 描画
            graphic.DrawLine(pen2, rect.Right, rect.Y, rect.Right, rect.Bottom);                    // 描画
            graphic.DrawLine(pen2, rect.X, rect.Bottom, rect.Right, rect.Bottom);                   // 描画
            // 描画ごとに作ったブラシとペンを解放する（共有の縦置き用ブラシは解放しない）
            laneBrush.Dispose();
            pen.Dispose();
            pen2.Dispose();
        }
    }
}

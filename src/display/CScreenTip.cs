/*
 * Draws a fixed-size tip on the score screen and tests whether a point or a rectangle hits it. A
 * tip stores only its id, its bottom Y and a selection flag. Its lane, and from that its X
 * position and colour, are looked up on each use through the score and lane managers, which the
 * static constructor fetches once together with the shared font, brushes and text format.
 * Subclasses override placeLane and positionX to supply these values themselves. When drawing, the
 * lane decides which text is shown: object count, tempo or speed.
 */
using System.Drawing;
using RmsCreator.scoreManagement;

namespace RmsCreator.display
{
    /// <summary>
    /// スクリーンに表示されるTipのクラス
    /// </summary>
    class CScreenTip
    {
        /// <summary>
        /// スクリーンTipのサイズ
        /// </summary>
        protected const int kWidth  = 29;
        protected const int kHeight = 10;                   // スクリーンTipの厚み

        /// <summary>
        /// ライン管理クラス
        /// スクリーンTip間のリンクの配置で使用する
        /// </summary>
        protected static CLaneManager fLaneManager;

        /// <summary>
        /// ノーツ管理クラス
        /// Tipのタイプで描画を変更するので、そのチェックで使用する
        /// </summary>
        private static CScoreManager fScoreManager;

        /// <summary>
        /// Tip Idを取得する
        /// </summary>
        private int fTipId;

        /// <summary>
        /// TipのY座標(下端)
        /// </summary>
        public int positionY { get; set; }

        /// <summary>
        /// Tipの描画に使う設定
        /// </summary>
        protected static Font fTipStringFont;
        protected static Brush fTipStringBrush;
        protected static StringFormat fTipStringFormat;
        /// <summary>
        /// Shared fill for vertical tips; the draw methods use it but never dispose it, because
        /// every tip reuses the same instance.
        /// </summary>
        protected static SolidBrush fVerticalTipBrush;

        /// <summary>
        /// Tipが選択されているか
        /// </summary>
        public bool isSelected { get; set; }


        /// <summary>
        /// 静的メンバの初期化
        /// </summary>
        static CScreenTip()
        {
            // Runs once before the class is first used, so every tip and subclass shares these
            // managers and drawing resources.
            fLaneManager = CLaneManager.getInstance();
            fScoreManager = CScoreManager.getInstance();

            fTipStringFont = new Font("Yuanti SC Light", 7, FontStyle.Bold);
            fTipStringBrush = new SolidBrush(Color.FromArgb(255, 224, 224, 224));
            fTipStringFormat = new StringFormat();
            fVerticalTipBrush = new SolidBrush(Color.FromArgb(200, 243, 152, 0));
            fTipStringFormat.LineAlignment = StringAlignment.Center;
            fTipStringFormat.Alignment = StringAlignment.Center;
        }

        /// <summary>
        /// コンストラクタ
        /// 通常のTipはここでIDを指定する
        /// </summary>
        public CScreenTip(int tipId, int firstPositionY)
        {
            fTipId = tipId;
            // positionY is the bottom edge; the tip occupies the kHeight pixels above it.
            this.positionY = firstPositionY;
            isSelected = false;
        }


        /// <summary>
        /// TipのIDを返す
        /// </summary>
        public int tipId
        {
            get { return fTipId; }
        }

        /// <summary>
        /// Tipの幅を返す
        /// </summary>
        public int width
        {
            get { return kWidth; }
        }

        /// <summary>
        /// Tipの高さを返す
        /// </summary>
        public int height
        {
            get { return kHeight; }
        }

        /// <summary>
        /// Tipの配置レーンを返す
        /// </summary>
        public virtual CLane.ELaneType placeLane
        {
            get
            {
                // Looks up the score tip on every read; an id with no score tip logs a warning and
                // yields eNone, for which draw then finds no colour.
                CTip tip = fScoreManager.getTip(fTipId);
                if (tip == null)
                {
                    CDebug.WARNLOG("CScreenTip.placeLane: Failed to get placeLane. tip is null.tipId:" + fTipId);
                    return CLane.ELaneType.eNone;
                }

                return tip.placeLane;
            }
            // The setter ignores its value, so subclasses that keep their own lane, such as the
            // guide tip, override both accessors.
            set
            {
                // なにもしない。継承クラスで上書きする。
            }
        }

        /// <summary>
        /// TipのX座標を返す
        /// </summary>
        public virtual int positionX
        {
            get
            {
                int laneLeftPositionX = 0;
                // The return value is ignored, so a lane that cannot be placed leaves X at 0.
                fLaneManager.getLaneLeftPositionX(placeLane, ref laneLeftPositionX);
                return laneLeftPositionX;
            }
        }

        /// <summary>
        /// Tip描画する
        /// </summary>
        public virtual void draw(Graphics graphic)
        {
            // 色の取得
            Color c = new Color();
            // Draw stops with a warning if the lane has no colour or the id has no score tip, so
            // nothing is drawn partially.
            if (false == fLaneManager.getLaneColor(placeLane, ref c))
            {
                CDebug.WARNMESSAGE("CScreenTip.draw", "err placeLane:" + (int)placeLane);
                return;
            }

            CTip tip = fScoreManager.getTip(tipId);
            if (tip == null)
            {
                CDebug.WARNLOG("CScreenTip.draw: not exist tipId:" + tipId);
                return;
            }

            // Tipの描画
            Rectangle rect = new Rectangle(positionX + 1, positionY - kHeight, kWidth, kHeight);        // 長方形
            // The rectangle starts one pixel right of the lane edge and spans kHeight above
            // positionY; for example, lane X 100 and Y 200 give a 29 by 10 box whose top-left
            // corner is (101, 190).
            SolidBrush solidBrush = new SolidBrush(Color.FromArgb(200, c));                 // レーンの色で塗りつぶし
            SolidBrush laneBrush = solidBrush;
            if (tip.isVertical)
            {
                solidBrush = fVerticalTipBrush;
            }
            // Top and left edges are fully opaque, while the right and bottom edges use alpha 70,
            // so the lower-right border is fainter.
            Pen pen = new Pen(Color.FromArgb(255, c));                                     // レーンの色で枠線を付ける
            Pen pen2 = new Pen(Color.FromArgb(70, c));                                     // レーンの色で枠線を付ける
            graphic.FillRectangle(solidBrush, rect);                                        // 描画
            graphic.DrawLine(pen, rect.X, rect.Y, rect.Right, rect.Y);                      // 描画
            graphic.DrawLine(pen, rect.X, rect.Y, rect.X, rect.Bottom);                     // 描画
            graphic.DrawLine(pen2, rect.Right, rect.Y, rect.Right, rect.Bottom);            // 描画
            graphic.DrawLine(pen2, rect.X, rect.Bottom, rect.Right, rect.Bottom);           // 描画

            // Text is drawn twice, both centred: first in black in a copy shifted one pixel down
            // and right, then in light grey in the original rectangle.
            Rectangle strRect = rect;            // 影付い
            strRect.X += 1;
            strRect.Y += 1;

            // Object lanes show the object count, eBpm shows the tempo and eSpeed shows the speed;
            // any other lane shows no text.
            if (tip.placeLane == CLane.ELaneType.eNoLinkBlueBarObj ||
                tip.placeLane == CLane.ELaneType.eNoLinkRedBarObj)
            {
                // オブジェの場合は配置個数を表示
                string numOfObj = tip.getNumOfObj().ToString();
                graphic.DrawString(numOfObj, fTipStringFont, System.Drawing.Brushes.Black, strRect, fTipStringFormat);
                graphic.DrawString(numOfObj, fTipStringFont, fTipStringBrush, rect, fTipStringFormat);
            }
            else if (tip.placeLane == CLane.ELaneType.eBpm)
            {
                // Bpmレーンの場合は、Bpm値を表示
                string bpm = tip.getBpm().ToString();
                graphic.DrawString(bpm, fTipStringFont, System.Drawing.Brushes.Black, strRect, fTipStringFormat);
                graphic.DrawString(bpm, fTipStringFont, fTipStringBrush, rect, fTipStringFormat);
            }
            else if (placeLane == CLane.ELaneType.eSpeed)
            {
                // 速度レーンの場合は、速度値を表示
                string speed = tip.getSpeed().ToString();
                graphic.DrawString(speed, fTipStringFont, System.Drawing.Brushes.Black, strRect, fTipStringFormat);
                graphic.DrawString(speed, fTipStringFont, fTipStringBrush, rect, fTipStringFormat);
            }

            // 選択状態の場合は枠線で囲んで描画を行う
            if (isSelected)
            {
                // The selection frame is a 2-pixel white line one pixel outside the top and left
                // edges and two pixels outside the right and bottom edges.
                Pen selectFramePen = new Pen(Color.FromArgb(255, 255, 255, 255), 2);
                graphic.DrawLine(selectFramePen, rect.X - 1, rect.Y -1, rect.Right + 2, rect.Y - 1);
                graphic.DrawLine(selectFramePen, rect.X - 1, rect.Y - 1, rect.X - 1, rect.Bottom + 2);
                graphic.DrawLine(selectFramePen, rect.Right + 2, rect.Y - 1, rect.Right + 2, rect.Bottom + 2);
                graphic.DrawLine(selectFramePen, rect.X - 1, rect.Bottom + 2 , rect.Right + 2, rect.Bottom + 2);
                selectFramePen.Dispose();
            }
            // 描画ごとに作ったブラシとペンを解放する（共有の縦置き用ブラシは解放しない）
            laneBrush.Dispose();
            pen.Dispose();
            pen2.Dispose();
        }


        /// <summary>
        /// 指定した範囲(矩形範囲)にTipが存在するか
        /// </summary>
        public bool isExist(int x, int y, int rangeWidth, int rangeHeight)
        {
            // Rectangle test for frame selection, with the same edges as the point test below.
            if ((x < this.positionX + this.width) &&                    // カーソルの左端 <  TIPの右端
                (x + rangeWidth >= this.positionX) &&                   // カーソルの右端 >= TIPの左端
                (y <= this.positionY) &&                                // カーソルの上端 <= TIPの下端
                (y + rangeHeight > this.positionY - this.height))       // カーソルの下端 >  TIPの上端
            {
                // Reached when the range overlaps the tip. A range whose right edge equals
                // positionX still counts, while one starting at positionX + width does not.
                return true;
            }

            return false;
        }


        /// <summary>
        /// 指定した座標にTipが存在するか
        /// </summary>
        public bool isExist(int x, int y)
        {
            // The hit area is half-open: X runs from positionX up to but not including positionX +
            // 29, and Y runs from just below positionY - 10 down to positionY inclusive. For
            // example, a tip at X 100, Y 200 is hit for X 100 to 128 and Y 191 to 200.
            if ((x < this.positionX + this.width) &&      // ポインタ位置X < Tipの右端
                (x >= this.positionX) &&                  // ポインタ位置X >= Tipの左端
                (y <= this.positionY) &&                  // ポインタ位置Y <= Tipの下端
                (y > this.positionY - this.height))       // ポインタ位置Y > Tipの上端
            {
                return true;
            }

            return false;
        }
    }
}

/*
 * Holds every bar of one score, both by id and in score order, and keeps them in step. fBarList
 * maps a bar id to its CBar, while fBarIdListOrderIndex maps a position in the score to a bar id.
 * getBarId and getBarIndex convert between the two. Beat changes notify registered observers with
 * before and after clones, and CScoreManager reports tip placement and removal so each bar's tip
 * list stays current. New bars take the current default time signature.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RmsCreator.scoreManagement {
    /// <summary>
    /// 1つの楽譜の持つ小節の情報を管理するクラス
    /// </summary>
    internal class CBarManager : CBarChangeNotification {

        /// <summary>
        /// Grid resolution of a full bar in a 4/4 signature. Other signatures scale it: 3/4 gives
        /// 192*3/4 = 144 grids.
        /// </summary>
        private const int kGridNumPerBar = 192;
        /// <summary>
        /// The shared instance returned by getInstance. The constructor is public, so a separately
        /// constructed manager holds its own bars.
        /// </summary>
        private static CBarManager myInstance = new CBarManager();

        private const int kFirstNumOfBar = 10;

        public static CBarManager getInstance() {
            return myInstance;
        }


        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public CBarManager() {
        }

        /// <summary>
        /// 小節の情報を楽譜にセットする準備を行う関数。
        /// </summary>
        public void initialize() {

            // Appends ten bars to whatever already exists; unlike reset, it clears nothing first.
            for(int i = 0; i < kFirstNumOfBar; ++i) {

                // Add returns the id it assigned, and the bar is then given that id so the two
                // match.
                var newBarId = fBarList.Add(new CBar(fDefaultNumeratorOfBeat, fDefaultDenominatorOfBeat));
                var bar = fBarList[newBarId];
                bar.barId = newBarId;

                // 小節のリストに小節を追加
                fBarIdListOrderIndex.Add(newBarId);
            }
        }

        /// <summary>
        /// 小節の情報をリセットする関数。（座標管理の情報は含まない）
        /// </summary>
        public void reset() {
            // The defaults go back to 4/4 before the ten bars are re-created, so a default set
            // earlier through setDefaultBeat does not apply to them.
            fDefaultNumeratorOfBeat = 4;
            fDefaultDenominatorOfBeat = 4;
            fBarList.Clear();
            fBarIdListOrderIndex.Clear();

            for(int i = 0; i < kFirstNumOfBar; ++i) {

                var newBarId = fBarList.Add(new CBar(fDefaultNumeratorOfBeat, fDefaultDenominatorOfBeat));
                var bar = fBarList[newBarId];
                bar.barId = newBarId;

                // 小節のリストに小節を追加
                fBarIdListOrderIndex.Add(newBarId);
            }
        }

        /// <summary>
        /// 小節を楽譜に追加する関数。
        /// </summary>
        public void addBar() {
            //小節を新しく作成
            var newBarId = fBarList.Add(new CBar(fDefaultNumeratorOfBeat, fDefaultDenominatorOfBeat));
            // The new bar goes to the end of the score order and takes the current default time
            // signature.
            var bar = fBarList[newBarId];
            bar.barId = newBarId;

            // 小節のリストに小節を追加
            fBarIdListOrderIndex.Add(newBarId);
        }

        /// <summary>
        /// 指定した小節の拍子情報を変更する関数。
        /// </summary>
        /// <param name="barId">対象とする小節</param>
        /// <param name="numerator">新しい拍子の分子</param>
        /// <param name="denominator">新しい拍子の分母</param>
        public void setBeat(int barId, int numerator, int denominator) {

            // An unknown id is logged and nothing changes, so observers are not notified.
            if(!fBarList.ContainsId(barId)) {
                CDebug.WARNLOG("CBarManager#setBeat", "not found Bar Instance. barId:" + barId.ToString());
                return;
            }


            var changeBar = fBarList[barId];

            // The clones taken before and after the change mean observers get snapshots that later
            // edits to the bar do not alter.
            var prevClone = changeBar.clone();


            changeBar.setBeat(numerator, denominator);

            var changedBarClone = changeBar.clone();


            notifyChangeBar(prevClone, changedBarClone);
        }

        /// <summary>
        /// 新しく追加する小節の拍子情報を変更する関数。
        /// </summary>
        /// <param name="numerator">新しい拍子の分子</param>
        /// <param name="denominator">新しい拍子の分母</param>
        public void setDefaultBeat(int numerator, int denominator) {
            // Affects only bars created later by addBar or initialize. reset overwrites it with
            // 4/4.
            fDefaultNumeratorOfBeat = numerator;
            fDefaultDenominatorOfBeat = denominator;
        }

        /// <summary>
        /// 小節にノートが設置されたときの操作。（CScoreManagerから呼び出される。）
        /// </summary>
        /// <param name="barId">ノートが設置された小節</param>
        /// <param name="addTipId">設置されたノートのID</param>
        /// <returns>操作成功可否</returns>
        public bool notifyTipPlaced(int barId, int addTipId) {

            if(!fBarList.ContainsId(barId)) {
                CDebug.WARNLOG("CBarManager#notifyTipPlaced", "not found Bar Instance. barId:" + barId.ToString());
                return false;
            }
            var bar = fBarList[barId];
            bar.addCreateTip(addTipId);
            return true;
        }

        /// <summary>
        /// 小節からノートが削除されたときの操作。（CScoreManagerから呼び出される。）
        /// </summary>
        /// <param name="barId">ノートが削除された小節</param>
        /// <param name="removeTipId">削除されるノートのID</param>
        /// <returns>操作成功可否</returns>
        public bool notifyTipRemoved(int barId, int removeTipId) {

            if(!fBarList.ContainsId(barId)) {
                CDebug.WARNLOG("CBarManager#notifyTipRemoved", "not found Bar Instance. barId:" + barId.ToString());
                return false;
            }
            var bar = fBarList[barId];
            bar.removeTip(removeTipId);
            return true;
        }


        /// <summary>
        /// 小節を取得する
        /// </summary>
        /// <param name="barId">取得する小節のID</param>
        /// <returns>取得成功：小節インスタンス、　取得失敗：null</returns>
        public CBar getBar(int barId) {
            if(!fBarList.ContainsId(barId)) {
                CDebug.WARNLOG("CBarManager#getBar", "not found Bar Instance. barId:" + barId.ToString());
                return null;
            }
            return fBarList[barId];
        }

        /// <summary>
        /// 小節のIDを取得する（IDとは、0～楽譜に含まれる小節数-1までの数字）
        /// </summary>
        /// <param name="barIndex">取得したい小節のIDを取得したい小節</param>
        /// <returns>小節のID</returns>
        public int getBarId(int barIndex) {

            // Indexes at or past the bar count are logged and return -1. With ten bars, index 10
            // returns -1.
            if(fBarIdListOrderIndex.Count <= barIndex) {
                CDebug.WARNLOG("CBarManager#getBarId", "fBarIdListOrderIndex.Count:" + fBarIdListOrderIndex.Count.ToString()
                    + " <= barIndex:" + barIndex.ToString());
                return -1;
            }
            return fBarIdListOrderIndex[barIndex];
        }


        /// <summary>
        /// 小節のListIndexを取得する。
        /// </summary>
        public int getBarIndex(int barId) {

            // Linear search of the score order. An id that is not in the order gives -1, so
            // getBarId(getBarIndex(id)) recovers the id only for bars that are listed.
            for(int i = 0; i < fBarIdListOrderIndex.Count; ++i) {
                if(fBarIdListOrderIndex.ElementAt(i) == barId) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 小節数を取得する。
        /// </summary>
        /// <returns>小節数</returns>
        public int getNumOfBar() {
            // Counts the bars in the id list rather than the order list; in the code shown, bars
            // are always added to both together.
            return fBarList.Count;
        }

        /// <summary>
        /// 小節1つあたりのグリッドの数を取得する（譜割りの分解能）（楽譜毎に異なる値にできるが、今は固定値。)
        /// </summary>
        /// <returns>譜割り分解能</returns>
        public int getGridNumPerBar() {
            return kGridNumPerBar;
        }


        public int getSumOfAllBarGridNum() {
            int sumOfGrid = 0;

            foreach(var bar in fBarList) {
                // Multiplication comes before integer division: 5/8 gives 960/8 = 120 grids, and
                // 7/16 gives 1344/16 = 84.
                sumOfGrid += kGridNumPerBar * bar.numeratorOfBeat / bar.denominatorOfBeat;
            }
            return sumOfGrid;
        }



        public bool isLastBar(int barId) {
            // Needs at least one bar in the order list, because Last throws
            // InvalidOperationException on an empty list.
            return fBarIdListOrderIndex.Last() == barId;
        }


        public bool getBeat(int barId, out int numerator, out int denominator) {
            // Set to 1/1 first, so on failure the out values are 1 and 1 along with a false
            // result.
            numerator = 1;
            denominator = 1;

            if(!fBarList.ContainsId(barId)) {
                CDebug.WARNLOG("CBarManager#getBeat", "not found Bar Instance. barId:" + barId.ToString());
                return false;
            }

            var bar = fBarList[barId];
            numerator = bar.numeratorOfBeat;
            denominator = bar.denominatorOfBeat;
            return true;
        }


        private CIdAssignmentList<CBar> fBarList = new CIdAssignmentList<CBar>();

        /// <summary>
        /// Position in the score to bar id: element i is the id of the (i+1)th bar.
        /// </summary>
        private List<int> fBarIdListOrderIndex = new List<int>();

        private int fDefaultNumeratorOfBeat = 4;
        private int fDefaultDenominatorOfBeat = 4;

    }
}

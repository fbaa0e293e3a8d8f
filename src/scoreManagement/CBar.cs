/*
 * Represents one bar of the score: its time signature as a numerator and denominator, and the ids
 * of the tips placed in it. CBarManager assigns barId after construction and keeps the tip list up
 * to date. clone gives independent snapshots for change notifications.
 */
using System.Collections.Generic;

namespace RmsCreator.scoreManagement {
    /// <summary>
    /// 小節クラス
    /// 拍のデータと、どのノートを配置しているかの情報を管理する。
    /// </summary>
    public class CBar {
        public int barId {
            get;
            set;
        }

        // 分子
        private int fNumeratorOfBeat = 4;

        // 分母
        private int fDenominatorOfBeat = 4;


        /// <summary>
        /// Ids of the tips in this bar, in the order they were added. Duplicates are not prevented.
        /// </summary>
        private List<int> fTipIdList = new List<int>();


        private CBar() {
        }
        public CBar(int numerator, int denominator) {
            fNumeratorOfBeat = numerator;
            fDenominatorOfBeat = denominator;
        }

        public CBar clone() {
            var cloneBar = new CBar(this.fNumeratorOfBeat, this.fDenominatorOfBeat);
            // The tip list is copied into a new list, so later placements in this bar do not show
            // up in the clone.
            cloneBar.fTipIdList = new List<int>(this.fTipIdList);
            cloneBar.barId = this.barId;
            return cloneBar;
        }
        /// <summary>
        /// Copies only the time signature; barId and the tip list are left unchanged.
        /// </summary>
        public void copyBarSpecialValue(CBar copiedBar) {
            fNumeratorOfBeat = copiedBar.fNumeratorOfBeat;
            fDenominatorOfBeat = copiedBar.fDenominatorOfBeat;
        }




        public void setBeat(int numerator, int denominator) {
            fNumeratorOfBeat = numerator;
            fDenominatorOfBeat = denominator;
        }

        public int numeratorOfBeat {
            get { return fNumeratorOfBeat; }
        }

        public int denominatorOfBeat {
            get { return fDenominatorOfBeat; }
        }


        public void addCreateTip(int tipId) {
            fTipIdList.Add(tipId);
        }
        public void removeTip(int tipId) {
            // List.Remove removes only the first match and does nothing if the id is absent.
            fTipIdList.Remove(tipId);
        }
        public List<int> getTipIdList() {
            // Returns the live list, so callers that change it change the bar.
            return fTipIdList;
        }
    }
}

/*
 * Lets observers register callbacks that receive clones of a bar from before and after a change;
 * subclasses call notifyChangeBar to invoke them all.
 */
using System.Collections.Generic;

namespace RmsCreator.scoreManagement {
    /// <summary>
    /// 小節のデータを変更した時に発生する処理を記述する通知パターンクラス
    /// </summary>
    internal class CBarChangeNotification {

        public delegate void changeBarOperation(CBar prevBarClone, CBar changedBarClone);
        private List<changeBarOperation> changeBarOperationFuncList = new List<changeBarOperation>();
        /// <summary>
        /// Callbacks are appended and never removed; registering the same callback twice makes it
        /// run twice.
        /// </summary>
        public void setChangeBarOperationObserver(changeBarOperation func) {
            changeBarOperationFuncList.Add(func);
        }
        protected void notifyChangeBar(CBar prevBarClone, CBar changedBarClone) {
            // Callbacks run in registration order, and each gets the same two clone instances.
            foreach(var func in changeBarOperationFuncList) {
                func(prevBarClone, changedBarClone);
            }
        }

    }
}

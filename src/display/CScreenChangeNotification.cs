/*
 * Base class for objects that announce the creation of a movable tip to registered callbacks. The
 * callbacks run in registration order whenever a subclass calls notifyCreateMovableTip.
 */
using System.Collections.Generic;
using RmsCreator.display;

namespace RmsCreator.display
{
    /// <summary>
    /// スクリーンの内容の変更を通知する
    /// </summary>
    abstract class CScreenChangeNotification
    {
        // Observerが持つメソッドのシグネチャを宣言
        public delegate void createMovableTipOperation();

        // Observerのメソッドを登録するためのリスト
        private List<createMovableTipOperation> createMovableTipOperationFuncList = new List<createMovableTipOperation>();


        /// <summary>
        /// 可動ObjのTipの生成通知を受け取る関数オブジェクトを登録する
        /// </summary>
        public void setCreateMovableTipOperationObserver(createMovableTipOperation func)
        {
            // There is no duplicate check: a callback registered twice runs twice per
            // notification, and no method removes one.
            createMovableTipOperationFuncList.Add(func);
        }

        /// <summary>
        /// 登録されているすべての関数オブジェクトに対して通知を行う
        /// </summary>
        protected void notifyCreateMovableTip()
        {
            foreach(createMovableTipOperation func in createMovableTipOperationFuncList)
            {
                func(); // funcは関数オブジェクト。funcの後ろに()で引数を渡す。
            }
        }
    }
}

/*
 * Keeps a single shared history of edit operations as two stacks of grouped steps, one for undo
 * and one for redo, with the last element of each list as its top. addOperation pushes a new undo
 * step and clears the redo stack, except that an operation arriving within 100 ms of the previous
 * one joins the current top step. undo reverses the operations of the top undo step in reverse
 * order and moves the step to the redo stack; redo replays a redo step in forward order and moves
 * it back. A step containing a create-movable-tip operation is handled together with its
 * neighbouring step, so one undo or redo call can move two steps. While an undo or redo runs,
 * fInRedoUndoOperation makes addOperation ignore anything it is given.
 */
using System.Collections.Generic;
using System.Linq;
using System;

namespace RmsCreator.operationRecord {
    internal class CRedoUndoManager {
        /// <summary>
        /// Caps the undo stack at 100 steps: a new separate step pushed onto a full stack drops the
        /// oldest step at index 0, while grouped operations never change the count.
        /// </summary>
        private const int kMaxOperation = 100;
        private static CRedoUndoManager myInstance = new CRedoUndoManager();
        /// <summary>
        /// One undo step, made of the operations undone or redone together by a single call.
        /// </summary>
        private class redoUndoOperation {
            public List<COperation> operationList = new List<COperation>();
        }

        private List<redoUndoOperation> fRedoOperationList = new List<redoUndoOperation>();
        private List<redoUndoOperation> fUndoOperationList = new List<redoUndoOperation>();
        /// <summary>
        /// Set for the duration of undo and redo; it makes addOperation return at once and makes
        /// nested undo and redo calls return true without doing anything.
        /// </summary>
        private bool fInRedoUndoOperation = false;

        private DateTime fLatestAddOperationTime = DateTime.MinValue;
        /// <summary>
        /// Grouping window in milliseconds, measured from the previous recorded add. For example,
        /// adds at 0, 80 and 170 ms all join one step because each gap is under 100 ms. The first
        /// add always starts a new step, since the gap from DateTime.MinValue is huge.
        /// </summary>
        private double kPackageOperationInterval = 100;


        private CRedoUndoManager() {
        }
        public static CRedoUndoManager getInstance() {
            return myInstance;
        }
        /// <summary>
        /// Clears both stacks but leaves the last add time as it is, so an add made within 100 ms
        /// after a reset takes the grouping branch while the undo stack is empty.
        /// </summary>
        public void reset() {
            fRedoOperationList.Clear();
            fUndoOperationList.Clear();
        }
        public void addOperation(COperation operation) {
            if(fInRedoUndoOperation) {
                return;
            }
            try {
                bool packageOperationFlag = (DateTime.Now - fLatestAddOperationTime).TotalMilliseconds < kPackageOperationInterval;

                if(packageOperationFlag) {
                    // The undo stack can be empty inside the window after reset, or after undo has
                    // emptied it, so a fresh step is created and a warning is logged.
                    if(fUndoOperationList.Count == 0) {
                        var redoUndoOpe = new redoUndoOperation();
                        redoUndoOpe.operationList.Add(operation);
                        fUndoOperationList.Add(redoUndoOpe);
                        CDebug.WARNLOG("RedoUndoMa#addOperation", "UndoOperationList.Count == 0");
                    } else {
                        var latestRedoUndoOperation = fUndoOperationList.Last();
                        latestRedoUndoOperation.operationList.Add(operation);
                    }
                }else{
                    var redoUndoOpe = new redoUndoOperation();
                    redoUndoOpe.operationList.Add(operation);
                    fUndoOperationList.Add(redoUndoOpe);
                    if(fUndoOperationList.Count > kMaxOperation) {
                        fUndoOperationList.RemoveAt(0);
                    }
                }
            } catch {
                CDebug.WARNMESSAGE("redoUndoMa#addOperation", "Exception occurred!");
            }

            // リドゥ情報をリセットする
            fRedoOperationList.Clear();
            // Updated after every recorded add, including grouped ones, so the window slides
            // forward from the latest add rather than from the first operation of the step.
            fLatestAddOperationTime = DateTime.Now;
        }
        /// <summary>
        /// Returns false only when an operation refuses to reverse or throws; the entry then stays
        /// on the undo stack, and any steps already reversed are not re-applied. An empty stack or a
        /// re-entrant call counts as success.
        /// </summary>
        public bool undo() {
            if(fInRedoUndoOperation) {
                return true;
            } else if(fUndoOperationList.Count == 0) {
                return true;
            }
            fInRedoUndoOperation = true;

            try {
                var undoOperation = fUndoOperationList.Last();
                // The step is reversed in the opposite order to how it was applied, so each
                // operation is undone against the state its own later operations left behind.
                foreach(var operation in Enumerable.Reverse(undoOperation.operationList)) {
                    if(false == operation.reverveOperation()) {
                        fInRedoUndoOperation = false;
                        return false;
                    }
                }

                fRedoOperationList.Add(undoOperation);
                fUndoOperationList.RemoveAt(fUndoOperationList.Count - 1);


                // If the step now on top contains a create-movable-tip operation, it is undone in
                // the same call and pushed onto the redo stack above the first step. redo relies
                // on that order.
                if(fUndoOperationList.Count > 0
                && containsCreateMovableTipOperation(fUndoOperationList.Last())) {
                    var replacementUndoOperation = fUndoOperationList.Last();

                    foreach(var operation in Enumerable.Reverse(replacementUndoOperation.operationList)) {
                        if(false == operation.reverveOperation()) {
                            fInRedoUndoOperation = false;
                            return false;
                        }
                    }
                    fRedoOperationList.Add(replacementUndoOperation);
                    fUndoOperationList.RemoveAt(fUndoOperationList.Count - 1);
                }


            } catch {
                CDebug.WARNMESSAGE("redoUndoMa#undo", "Exception occurred!");
                fInRedoUndoOperation = false;
                return false;
            }
            fInRedoUndoOperation = false;
            return true;
        }
        public bool redo() {
            if(fInRedoUndoOperation) {
                return true;
            } else if(fRedoOperationList.Count == 0) {
                return true;
            }

            // Checked on the top redo step before anything moves. After an undo of two steps, that
            // top step is the create-movable-tip step.
            var isCreateMovableTipOperation = containsCreateMovableTipOperation(fRedoOperationList.Last());


            // When the create-movable-tip step is the only redo step, nothing is replayed and true
            // is returned.
            if(fRedoOperationList.Count == 1) {
                if(isCreateMovableTipOperation) {
                    // 移動可能ノート生成操作は表に出さない。
                    // ですので、やり直しもしない。
                    return true;
                }
            }


            fInRedoUndoOperation = true;

            try {

                var redoOperation = fRedoOperationList.Last();
                foreach(var operation in redoOperation.operationList) {
                    if(false == operation.reOperation()) {
                        fInRedoUndoOperation = false;
                        return false;
                    }
                }

                fUndoOperationList.Add(redoOperation);
                fRedoOperationList.RemoveAt(fRedoOperationList.Count - 1);

                // The create-movable-tip step has just been redone, so the step undone with it,
                // which lies next on the redo stack, is redone as well. At least one step remains
                // here, because the one-step case returned earlier. If this second replay fails,
                // the first step stays on the undo stack.
                if(isCreateMovableTipOperation) {

                    var replacementRedoOperation = fRedoOperationList.Last();
                    foreach(var operation in replacementRedoOperation.operationList) {
                        if(false == operation.reOperation()) {
                            fInRedoUndoOperation = false;
                            return false;
                        }
                    }

                    fUndoOperationList.Add(replacementRedoOperation);
                    fRedoOperationList.RemoveAt(fRedoOperationList.Count - 1);
                }
            } catch {
                CDebug.WARNMESSAGE("redoUndoMa#redo", "Exception occurred!");
                fInRedoUndoOperation = false;
                return false;
            }

            fInRedoUndoOperation = false;
            return true;

        }

        /// <summary>
        /// Reports whether any operation in the step is a create-movable-tip operation. An
        /// exception while checking is logged and treated as false.
        /// </summary>
        private bool containsCreateMovableTipOperation(redoUndoOperation redoOperation) {
            try {
                foreach(var operation in redoOperation.operationList) {
                    if(operation.isCreateMovableTipOperation()) {
                        return true;
                    }
                }
            } catch {
                CDebug.WARNMESSAGE("redoUndoMa#containsCreateMovableTipOperation", "Exception occurred!");
            }

            return false;
        }



        /// <summary>
        /// Lists the redo steps from the bottom of the stack to the top, one operation log per
        /// line, with a dashed separator after each step.
        /// </summary>
        public string getRedoOperationLog() {
            string log = "";
            foreach(var redoUndoOperation in fRedoOperationList) {
                foreach(var operation in redoUndoOperation.operationList) {
                    log += operation.getLog() + "\r\n";
                }
                log += "-------------------------\r\n";
            }

            return log;
        }
        /// <summary>
        /// Same format as the redo log, oldest undo step first.
        /// </summary>
        public string getUndoOperationLog() {
            string log = "";
            foreach(var redoUndoOperation in fUndoOperationList) {
                foreach(var operation in redoUndoOperation.operationList) {
                    log += operation.getLog() + "\r\n";
                }
                log += "-------------------------\r\n";
            }

            return log;
        }
    }
}

/*
 * Sets out the mouse handling an input mode supplies: setup on a picture box, a notice when the
 * mode changes, and pointer events with coordinates, where the right-button release also gets the
 * context menu.
 */
using System.Windows.Forms;

namespace RmsCreator.mediator.mouseAction
{
    /// <summary>
    /// CMouseOperationMediatorが入力モードごとに切り替えるマウス操作処理
    /// </summary>
    interface IMouseActionMediator
    {
        void initialize(PictureBox pictureBox);
        void notifyChangeMode();
        void mouseEnter();
        void mouseLeave();
        void moveAction(int x, int y);
        void leftDownAction(int x, int y);
        void leftUpAction(int x, int y);
        void rightDownAction(int x, int y);
        void rightUpAction(int x, int y, ContextMenuStrip rightClickMenu);
    }
}

/*
 * Singleton that routes mouse events from a picture box to the active mode handler, select or
 * write. After each call it records positions in the shared mouse state, which other mediators
 * read. initialize must run before any mouse event, because it initializes both handlers and sets
 * the active one. Each handler is called before the shared state is updated, so during the call
 * the state still holds the previous positions.
 */
using System.Windows.Forms;
using System.Drawing;

namespace RmsCreator.mediator {
	class CMouseOperationMediator {
		private static CMouseOperationMediator myInstance = new CMouseOperationMediator();

		/// <summary>
		/// Every mouse event is forwarded to this handler. initialize and clickSelectModeButton
		/// keep it in step with fInputMode.
		/// </summary>
		private mediator.mouseAction.IMouseActionMediator fEnableMediator;

		private mediator.mouseAction.IMouseActionMediator fSelectModeMediator = new mediator.mouseAction.CMouseActionSelectModeMediator();
		private mediator.mouseAction.IMouseActionMediator fWriteModeMediator = new mediator.mouseAction.CMouseActionWriteModeMediator();

		/// <summary>
		/// 入力モード
		/// </summary>
		private EInputMode fInputMode;

		/// <summary>
		/// マウス動作状態
		/// </summary>
		private mouseAction.CMouseOperationState fMouseActionState = mouseAction.CMouseOperationState.getInstance();

		/// <summary>
		/// 入力モードの種類
		/// </summary>
		public enum EInputMode {
			eSelectMode,
			eWriteMode
		}

		private CMouseOperationMediator() {

		}

		public EInputMode getInputMode() {
			return this.fInputMode;
		}

		/// <summary>
		/// マウス状態の初期化
		/// </summary>
		/// <param name="pictureBox"></param>
		public void initialize(PictureBox pictureBox) {
			this.fSelectModeMediator.initialize(pictureBox);
			this.fWriteModeMediator.initialize(pictureBox);
			// The write-mode handler is the active one after initialize, and the input mode says so.
			this.fInputMode = EInputMode.eWriteMode;
			this.fEnableMediator = this.fWriteModeMediator;
		}

		public static CMouseOperationMediator getInstance() {
			return myInstance;
		}

		/// <summary>
		/// セレクトモードボタンがクリックされたときの処理
		/// </summary>
		/// <param name="isButtonChecked"></param>
		public void clickSelectModeButton( bool isButtonChecked ) {
			// Checked switches to select mode and unchecked falls back to write mode. The new
			// handler is notified before it starts to receive events.
			if( isButtonChecked ) {
				this.fInputMode = EInputMode.eSelectMode;
				this.fSelectModeMediator.notifyChangeMode();
				this.fEnableMediator = this.fSelectModeMediator;
			}
			else {
				this.fInputMode = EInputMode.eWriteMode;
				this.fWriteModeMediator.notifyChangeMode();
				this.fEnableMediator = this.fWriteModeMediator;
			}
		}

		public void mouseEnter() {
			this.fEnableMediator.mouseEnter();
		}

		public void mouseLeave() {
			this.fEnableMediator.mouseLeave();
		}

		public void moveAction(int x, int y) {
			this.fEnableMediator.moveAction(x, y);
			this.fMouseActionState.lastPosition = new Point(x, y);
		}

		public void leftDownAction(int x, int y) {
			this.fEnableMediator.leftDownAction(x, y);
			// isLeftDown stays true until leftUpAction clears it.
			this.fMouseActionState.isLeftDown = true;
			this.fMouseActionState.lastLeftDownPoint = new Point(x, y);
			this.fMouseActionState.lastPosition = new Point(x, y);
		}

		public void leftUpAction(int x, int y) {
			this.fEnableMediator.leftUpAction(x, y);
			this.fMouseActionState.isLeftDown = false;
			this.fMouseActionState.lastPosition = new Point(x, y);
		}

		public void rightDownAction(int x, int y) {
			this.fEnableMediator.rightDownAction(x, y);
			this.fMouseActionState.lastPosition = new Point(x, y);
		}

		public void rightUpAction(int x, int y, ContextMenuStrip rightClickMenu) {
			this.fEnableMediator.rightUpAction(x, y, rightClickMenu);
			// Only the right-button release point is kept here. The bar-length command in the
			// button mediator reads it to find the clicked bar.
			this.fMouseActionState.lastRightUpPoint = new Point(x, y);
			this.fMouseActionState.lastPosition = new Point(x, y);
		}
	}
}

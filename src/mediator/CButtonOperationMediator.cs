/*
 * Singleton that forwards button commands to the score mediator, the operation recorder and the
 * user-request dialogs. The bar-length command finds its bar from the last right-button release
 * stored in the shared mouse state, so it depends on a right click having been recorded. Clipboard
 * commands act only in select mode. Undo and redo redraw the screen only when the recorder reports
 * success.
 */
using RmsCreator.display;

namespace RmsCreator.mediator {
	class CButtonOperationMediator {
		/// <summary>
		/// Created once when the class loads; the private constructor means getInstance is the only
		/// way to reach it.
		/// </summary>
		private static CButtonOperationMediator myInstance = new CButtonOperationMediator();

		private CScoreOperationMediator fScoreOperationMediator = CScoreOperationMediator.GetInstance();

		private mediator.mouseAction.CMouseOperationState fMouseActionState = mediator.mouseAction.CMouseOperationState.getInstance();

		private operationRecord.COperationRecorder fOperationRecorder = operationRecord.COperationRecorder.getInstance();

		private CButtonOperationMediator() {
		}

		public static CButtonOperationMediator getInstance() {
			return myInstance;
		}

		public void changeBarLengthClick() {
			int clickedBarId = 0;
			// Maps the Y of the last right-button release to a bar ID. If no bar lies there, the
			// user is not asked. Otherwise the dialog supplies the beat, and setBeat applies it
			// only if the user confirmed.
			bool results = this.fScoreOperationMediator.getBarId( this.fMouseActionState.lastRightUpPoint.Y, ref clickedBarId );
			if( !results ) {
				return;
			}

			bool isOK;
			int numeratorOfBeat, denominatorOfBeat;
			bool changeBarsAfterThisBar;
			// A false result is logged as a failed request, while a successful request with isOK
			// false leaves the bar unchanged.
			results = CRequesterToUser.requestBarLength( clickedBarId, out isOK, out numeratorOfBeat, out denominatorOfBeat, out changeBarsAfterThisBar );
			if( !results ) {
				CDebug.WARNLOG( "ButtonOperation#changeBarLengthClick", "Failed to requestBarLength" );
				return;
			}
			if( isOK ) {
				this.fScoreOperationMediator.setBeat( clickedBarId, numeratorOfBeat, denominatorOfBeat, changeBarsAfterThisBar );
			}
		}

		public void copySelectedTips() {
			// Copy, cut and paste are ignored unless the mouse mediator is in select mode.
			if( CMouseOperationMediator.getInstance().getInputMode() != CMouseOperationMediator.EInputMode.eSelectMode ) {
				return;
			}
			this.fScoreOperationMediator.copySelectedTip();
		}

		public void cutTips() {
			if( CMouseOperationMediator.getInstance().getInputMode() != CMouseOperationMediator.EInputMode.eSelectMode ) {
				return;
			}
			this.fScoreOperationMediator.cutTip();
		}

		public void pasteTips() {
			if( CMouseOperationMediator.getInstance().getInputMode() != CMouseOperationMediator.EInputMode.eSelectMode ) {
				return;
			}
			this.fScoreOperationMediator.pasteCopiedTip();
		}

		// スコアの倍率変更
		public void changeScoreMagnification( int magnification ) {
			this.fScoreOperationMediator.changeScoreMagnification( magnification );
		}

		// ガイドの間隔変更
		public void changeGuideDistance( int denominatorOfDist, bool isGuideEnable ) {
			this.fScoreOperationMediator.changeGuideDistance( denominatorOfDist, isGuideEnable );
		}

		public void notifyChangeScoreVisibleSize( int width, int height ) {
			this.fScoreOperationMediator.setScoreVisibleSize( width, height );
		}

		public void changeSide( bool changeToRedSide ) {
			this.fScoreOperationMediator.changeSide( changeToRedSide );
		}

		public void copyRedScoreToBlueScore() {
			this.fScoreOperationMediator.copyRedScoreToBlueScore();
		}

		/// <summary>
		/// オブジェクト設置状況をウインドウに表示する
		/// </summary>
		public void displayObjInfo() {
			bool results = CRequesterToUser.confirmObjInfo();
			if( !results ) {
				CDebug.WARNLOG( "ButtonOperation#displayObjInfo", "Failed to displayObjInfo" );
			}
		}

		// undo/redo
		public void undo() {
			// Only a successful undo redraws the score; on failure a warning is raised and the
			// screen is left as it was.
			bool result = this.fOperationRecorder.undo();
			if (!result) {
				CDebug.WARNMESSAGE("ButtonOperation#undo", "Failed to undo");
				return;
			}
			this.fScoreOperationMediator.updateScreen();
		}

		public void redo() {
			bool result = this.fOperationRecorder.redo();
			if (!result) {
				CDebug.WARNMESSAGE("ButtonOperation#redo", "Failed to redo");
				return;
			}
			this.fScoreOperationMediator.updateScreen();
		}
	}
}

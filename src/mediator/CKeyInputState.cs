/*
 * Singleton for the Shift, Ctrl and Alt keys. downKey and upKey record each key in a table and
 * switch the score's vertical guide on and off when Ctrl changes. getKeyState ignores that table
 * and reads the live modifier state from Windows Forms.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace RmsCreator.mediator {
	class CKeyInputState {
		public enum EKeyType {
			eShift,
			eCtrl,
			eAlt
		}

		private static CKeyInputState myInstance = new CKeyInputState();

		private CScoreOperationMediator fScoreOperationMediator = CScoreOperationMediator.GetInstance();

		private Dictionary<EKeyType, bool> fKeyState = new Dictionary<EKeyType, bool>();

		private CKeyInputState() {
			foreach( EKeyType keyType in Enum.GetValues( typeof( EKeyType ) ) ) {
				this.fKeyState.Add( keyType, false );
			}
		}

		public static CKeyInputState getInstance() {
			return myInstance;
		}

		/// <summary>
		/// キーダウン
		/// </summary>
		/// <param name="keyType"></param>
		public void downKey( EKeyType keyType ) {
			this.fKeyState[keyType] = true;

			if (keyType == EKeyType.eCtrl) {
				this.fScoreOperationMediator.changeGuideVerticalState(true);
			}
		}

		/// <summary>
		/// キーアップ
		/// </summary>
		/// <param name="keyType"></param>
		public void upKey( EKeyType keyType ) {
			this.fKeyState[keyType] = false;

			if (keyType == EKeyType.eCtrl) {
				this.fScoreOperationMediator.changeGuideVerticalState(false);
			}
		}
		
		/// <summary>
		/// キーが現在押されているかチェック
		/// </summary>
		/// <param name="keyType"></param>
		/// <returns></returns>
		public bool getKeyState( EKeyType keyType ) {
			// The default branch is reached only by an out-of-range value cast to EKeyType, and it
			// returns false.
			Keys modifierKey = Keys.Shift;
			switch( keyType ) {
				case EKeyType.eShift:
					modifierKey = Keys.Shift;
					break;
				case EKeyType.eCtrl:
					modifierKey = Keys.Control;
					break;
				case EKeyType.eAlt:
					modifierKey = Keys.Alt;
					break;
				default:
					return false;
			}
			// The live flags are masked, so with Ctrl+Shift held the flags are Shift|Control, and
			// the Control mask still matches.
			if( ( Control.ModifierKeys & modifierKey ) == modifierKey ) {
				return true;
			}
			return false;
		}
	}
}

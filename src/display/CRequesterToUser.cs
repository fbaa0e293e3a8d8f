/*
 * Opens modal dialogs that ask the user for a tempo value, a speed value, movable-object
 * conditions or a bar's beat, and hands the entered values back through out parameters. Each
 * method returns false only when an exception occurs or, for the bar length, when the current beat
 * cannot be read. Whether the user actually supplied a value is reported separately through the
 * Enable and isRequired flags.
 */
using System;
using RmsCreator.display.form;
using RmsCreator.scoreManagement;

namespace RmsCreator.display
{
    /// <summary>
    /// ユーザに対して問い合わせをする、クラス
    /// </summary>
    class CRequesterToUser
    {
        /// <summary>
        /// BPM変更要求
        /// </summary>
        public static bool requestBpmValue(out bool inputValueEnable, out float bpm)
        {
            try
            {
                // BPM入力ダイアログの表示
                CBpmInputForm bpmInputForm = new CBpmInputForm();
                // ShowDialog blocks until the dialog closes, and its result properties are read
                // before Dispose.
                bpmInputForm.ShowDialog();

                // 結果の取得
                inputValueEnable = bpmInputForm.bpmValueEnable;
                bpm = bpmInputForm.bpm;
                bpmInputForm.Dispose();
            }
            catch (System.Exception e)
            {
                // On an exception the outputs are set to disabled and 0, so callers get defined
                // values even when false is returned.
                CDebug.WARNMESSAGE("requestBpmValue", "Exception:" + e.Message);
                inputValueEnable = false;
                bpm = 0;
                return false;
            }

            return true;
        }

        /// <summary>
        /// スピード変更要求
        /// </summary>
        public static bool requestSpeedValue(out bool inputValueEnable, out int speed)
        {
            try
            {
                // スピード入力ダイアログの表示
                CSpeedInputForm speedInputForm = new CSpeedInputForm();
                speedInputForm.ShowDialog();

                // 結果の取得
                inputValueEnable = speedInputForm.speedValueEnable;
                speed = speedInputForm.speed;
                speedInputForm.Dispose();
            }
            catch (System.Exception e)
            {
                CDebug.WARNMESSAGE("requestSpeedValue", "Exception:" + e.Message);
                inputValueEnable = false;
                speed = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 可動ObjのTipの生成/変更時のダイアログ
        /// </summary>
        public static bool confirmObjInfo()
        {
            try
            {
                // 可動Obj情報入力ダイアログの表示
                CObjConditionForm objConditionForm = new CObjConditionForm();
                // Nothing is read back from this dialog; the return value only reports whether
                // showing it threw.
                objConditionForm.ShowDialog();
                objConditionForm.Dispose();
            }
            catch (System.Exception e)
            {
                CDebug.WARNMESSAGE("confirmObjInfo", "Exception:" + e.Message);
                return false;
            }
            return true;
        }

        public static bool requestBarLength(int changeBarId, out bool isRequiredChangeBarLength, out int numeratorOfBeat, out int denominatorOfBeat, out bool isRequiredChangeBarsAfterThisBar)
        {
            try
            {
                // 対象のバーの小節情報を取得
                int barNumeratorOfBeat = 1;
                int barDenominatorOfBeat = 1;
                // The bar's current beat is read first so that the dialog opens showing those
                // values.
                if (CScoreManager.getInstance().getBeat(changeBarId, out barNumeratorOfBeat, out barDenominatorOfBeat) == false)
                {
                    // When the beat cannot be read, no dialog is shown and the outputs fall back
                    // to a 1/1 beat with no change requested.
                    isRequiredChangeBarLength = false;
                    numeratorOfBeat = 1;
                    denominatorOfBeat = 1;
                    isRequiredChangeBarsAfterThisBar = false;
                    CDebug.WARNLOG("requestBarLength", "Failed to getBeat changeBarId:" + changeBarId);
                    return false;
                }

                // 小節情報変更ダイアログの表示
                CChangeBarLengthForm changeBarLengthForm = new CChangeBarLengthForm(barNumeratorOfBeat, barDenominatorOfBeat);
                changeBarLengthForm.ShowDialog();

                // 結果の取得
                isRequiredChangeBarLength = changeBarLengthForm.changeBarLength;
                numeratorOfBeat = changeBarLengthForm.numerator;
                denominatorOfBeat = changeBarLengthForm.denominator;
                isRequiredChangeBarsAfterThisBar = changeBarLengthForm.changeBarsAfterThisBar;
                changeBarLengthForm.Dispose();
            }
            catch (System.Exception e)
            {
                // Uses the same 1/1 defaults as the failed beat lookup, so both failure paths give
                // identical outputs.
                isRequiredChangeBarLength = false;
                numeratorOfBeat = 1;
                denominatorOfBeat = 1;
                isRequiredChangeBarsAfterThisBar = false;
                CDebug.WARNMESSAGE("requestBarLength", "Exception:" + e.Message);
                return false;
            }

            return true;
        }
    }
}

/*
 * Asks for a time signature, with the boxes filled in from the current numerator and denominator,
 * and asks whether the following bars change too. After the form closes, callers check
 * changeBarLength before they read numerator, denominator and changeBarsAfterThisBar.
 */
using System;
using System.Windows.Forms;

namespace RmsCreator.display.form {
	public partial class CChangeBarLengthForm : Form {
		private bool fChangeBarLength;
		public bool changeBarLength {
			get {
				return this.fChangeBarLength;
			}
		}

		private int fNumerator;
		public int numerator {
			get {
				return this.fNumerator;
			}
		}

		private int fDenominator;
		public int denominator {
			get {
				return this.fDenominator;
			}
		}

		private bool fChangeBarsAfterThisBar;
		public bool changeBarsAfterThisBar {
			get {
				return this.fChangeBarsAfterThisBar;
			}
		}

		/// <param name="numerator">現在の拍子の分子</param>
		/// <param name="denominator">現在の拍子の分母</param>
		public CChangeBarLengthForm(int numerator, int denominator) {
			InitializeComponent();
			this.textBox_numerator.Text = numerator.ToString();
			this.textBox_denominator.Text = denominator.ToString();
		}

		private void button_decide_Click(object sender, EventArgs e) {
			// 分子・分母とも正の整数のときだけ有効
			this.fChangeBarLength = int.TryParse(this.textBox_numerator.Text, out this.fNumerator)
				& int.TryParse(this.textBox_denominator.Text, out this.fDenominator);
			// The non-short-circuit & runs both parses, so both fields are always assigned, and a
			// failed parse leaves 0, which this check also rejects. For example, "x" over "4"
			// gives 0 over 4 and no change, and "2" over "0" fails here even though both parses
			// succeed.
			if( (this.fNumerator <= 0) || (this.fDenominator <= 0) ) {
				this.fChangeBarLength = false;
			}
			this.fChangeBarsAfterThisBar = this.checkBox_changeBarsAfterThisBar.Checked;
			this.Close();
		}

		private void button_cancel_Click(object sender, EventArgs e) {
			this.fChangeBarLength = false;
			this.Close();
		}
	}
}

/*
 * Reads a BPM from the text box when the decide button is pressed, then closes. Callers read
 * bpmValueEnable and bpm after the form closes. Only text that parses as a number above zero
 * counts as valid; cancel always clears the flag.
 */
using System;
using System.Windows.Forms;

namespace RmsCreator.display.form {
	public partial class CBpmInputForm : Form {
		private bool fBpmValueEnable;
		public bool bpmValueEnable {
			get {
				return this.fBpmValueEnable;
			}
		}

		private float fBpm;
		public float bpm {
			get {
				return this.fBpm;
			}
		}

		public CBpmInputForm() {
			InitializeComponent();
		}

		private void button_decide_Click(object sender, EventArgs e) {
			// 数値でない、または正の数でない場合は無効
			this.fBpmValueEnable = float.TryParse(this.textBox_bpm.Text, out this.fBpm);
			if( this.fBpm <= 0 ) {
				this.fBpmValueEnable = false;
			}
			this.Close();
		}

		private void button_cancel_Click(object sender, EventArgs e) {
			this.fBpmValueEnable = false;
			this.Close();
		}
	}
}

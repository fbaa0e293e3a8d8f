/*
 * Reads a speed from the text box: decide accepts only whole numbers from 1 to 100, cancel rejects
 * the input, and both buttons close the form.
 */
using System;
using System.Windows.Forms;

namespace RmsCreator.display.form {
	public partial class CSpeedInputForm : Form {
		private bool fSpeedValueEnable;
		public bool speedValueEnable {
			get {
				return this.fSpeedValueEnable;
			}
		}

		private int fSpeed = 10;
		public int speed {
			get {
				return this.fSpeed;
			}
		}

		public CSpeedInputForm() {
			InitializeComponent();
		}

		private void button_decide_Click(object sender, EventArgs e) {
			// A failed parse sets speed to 0, not its starting 10, so callers should read
			// speedValueEnable before speed.
			this.fSpeedValueEnable = int.TryParse(this.textBox_speed.Text, out this.fSpeed);
			if( (this.fSpeed <= 0) || (this.fSpeed > 100 ) ) {
				this.fSpeedValueEnable = false;
			}
			this.Close();
		}

		private void button_cancel_Click(object sender, EventArgs e) {
			this.fSpeedValueEnable = false;
			this.Close();
		}
	}
}

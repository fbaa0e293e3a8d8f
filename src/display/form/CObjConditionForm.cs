/*
 * Shows the red and blue object counts from the score manager, read once while the form is built,
 * so they do not refresh while it stays open; OK only closes it.
 */
using System;
using System.Windows.Forms;
using RmsCreator.scoreManagement;

namespace RmsCreator.display.form {
	public partial class CObjConditionForm : Form {
		public CObjConditionForm() {
			InitializeComponent();
			// 譜面のオブジェ数をサイドごとに表示
			CScoreManager scoreManager = CScoreManager.getInstance();
			this.label_numOfRedObj.Text = "赤サイド オブジェ数：" + scoreManager.getNumOfRedObj();
			this.label_numOfBlueObj.Text = "青サイド オブジェ数：" + scoreManager.getNumOfBlueObj();
		}

		private void button_ok_Click(object sender, EventArgs e) {
			this.Close();
		}
	}
}

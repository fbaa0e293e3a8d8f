namespace RmsCreator.display.form {
	partial class CChangeBarLengthForm {
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.button_decide = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_numerator = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_denominator = new System.Windows.Forms.TextBox();
			this.checkBox_changeBarsAfterThisBar = new System.Windows.Forms.CheckBox();
			this.button_cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button_decide
			// 
			this.button_decide.Location = new System.Drawing.Point(50, 90);
			this.button_decide.Name = "button_decide";
			this.button_decide.Size = new System.Drawing.Size(75, 23);
			this.button_decide.TabIndex = 3;
			this.button_decide.Text = "決定";
			this.button_decide.UseVisualStyleBackColor = true;
			this.button_decide.Click += new System.EventHandler(this.button_decide_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(149, 12);
			this.label1.TabIndex = 5;
			this.label1.Text = "小節の拍子を入力してください。";
			// 
			// textBox_numerator
			// 
			this.textBox_numerator.Location = new System.Drawing.Point(14, 38);
			this.textBox_numerator.Name = "textBox_numerator";
			this.textBox_numerator.Size = new System.Drawing.Size(80, 19);
			this.textBox_numerator.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(105, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(11, 12);
			this.label2.TabIndex = 6;
			this.label2.Text = "/";
			// 
			// textBox_denominator
			// 
			this.textBox_denominator.Location = new System.Drawing.Point(126, 38);
			this.textBox_denominator.Name = "textBox_denominator";
			this.textBox_denominator.Size = new System.Drawing.Size(80, 19);
			this.textBox_denominator.TabIndex = 1;
			// 
			// checkBox_changeBarsAfterThisBar
			// 
			this.checkBox_changeBarsAfterThisBar.AutoSize = true;
			this.checkBox_changeBarsAfterThisBar.Location = new System.Drawing.Point(14, 66);
			this.checkBox_changeBarsAfterThisBar.Name = "checkBox_changeBarsAfterThisBar";
			this.checkBox_changeBarsAfterThisBar.Size = new System.Drawing.Size(160, 16);
			this.checkBox_changeBarsAfterThisBar.TabIndex = 2;
			this.checkBox_changeBarsAfterThisBar.Text = "この小節以降もすべて変更する";
			this.checkBox_changeBarsAfterThisBar.UseVisualStyleBackColor = true;
			// 
			// button_cancel
			// 
			this.button_cancel.Location = new System.Drawing.Point(131, 90);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(75, 23);
			this.button_cancel.TabIndex = 4;
			this.button_cancel.Text = "キャンセル";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// CChangeBarLengthForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(218, 125);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.checkBox_changeBarsAfterThisBar);
			this.Controls.Add(this.textBox_denominator);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_numerator);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_decide);
			this.Name = "CChangeBarLengthForm";
			this.Text = "小節長の変更";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button button_decide;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_numerator;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_denominator;
		private System.Windows.Forms.CheckBox checkBox_changeBarsAfterThisBar;
		private System.Windows.Forms.Button button_cancel;
	}
}

namespace RmsCreator.display.form {
	partial class CBpmInputForm {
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
			this.textBox_bpm = new System.Windows.Forms.TextBox();
			this.button_cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button_decide
			// 
			this.button_decide.Location = new System.Drawing.Point(50, 83);
			this.button_decide.Name = "button_decide";
			this.button_decide.Size = new System.Drawing.Size(75, 23);
			this.button_decide.TabIndex = 1;
			this.button_decide.Text = "決定";
			this.button_decide.UseVisualStyleBackColor = true;
			this.button_decide.Click += new System.EventHandler(this.button_decide_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(132, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "BPM値を入力してください。";
			// 
			// textBox_bpm
			// 
			this.textBox_bpm.Location = new System.Drawing.Point(14, 58);
			this.textBox_bpm.Name = "textBox_bpm";
			this.textBox_bpm.Size = new System.Drawing.Size(192, 19);
			this.textBox_bpm.TabIndex = 0;
			// 
			// button_cancel
			// 
			this.button_cancel.Location = new System.Drawing.Point(131, 83);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(75, 23);
			this.button_cancel.TabIndex = 2;
			this.button_cancel.Text = "キャンセル";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// CBpmInputForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(218, 118);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.textBox_bpm);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_decide);
			this.Name = "CBpmInputForm";
			this.Text = "BPM入力";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button button_decide;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_bpm;
		private System.Windows.Forms.Button button_cancel;
	}
}

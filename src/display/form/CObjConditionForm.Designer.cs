namespace RmsCreator.display.form {
	partial class CObjConditionForm {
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
			this.label_numOfRedObj = new System.Windows.Forms.Label();
			this.label_numOfBlueObj = new System.Windows.Forms.Label();
			this.button_ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_numOfRedObj
			// 
			this.label_numOfRedObj.AutoSize = true;
			this.label_numOfRedObj.Location = new System.Drawing.Point(12, 14);
			this.label_numOfRedObj.Name = "label_numOfRedObj";
			this.label_numOfRedObj.Size = new System.Drawing.Size(120, 12);
			this.label_numOfRedObj.TabIndex = 1;
			// 
			// label_numOfBlueObj
			// 
			this.label_numOfBlueObj.AutoSize = true;
			this.label_numOfBlueObj.Location = new System.Drawing.Point(12, 38);
			this.label_numOfBlueObj.Name = "label_numOfBlueObj";
			this.label_numOfBlueObj.Size = new System.Drawing.Size(120, 12);
			this.label_numOfBlueObj.TabIndex = 2;
			// 
			// button_ok
			// 
			this.button_ok.Location = new System.Drawing.Point(131, 83);
			this.button_ok.Name = "button_ok";
			this.button_ok.Size = new System.Drawing.Size(75, 23);
			this.button_ok.TabIndex = 0;
			this.button_ok.Text = "OK";
			this.button_ok.UseVisualStyleBackColor = true;
			this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
			// 
			// CObjConditionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(218, 118);
			this.Controls.Add(this.button_ok);
			this.Controls.Add(this.label_numOfBlueObj);
			this.Controls.Add(this.label_numOfRedObj);
			this.Name = "CObjConditionForm";
			this.Text = "オブジェ状態確認";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label_numOfRedObj;
		private System.Windows.Forms.Label label_numOfBlueObj;
		private System.Windows.Forms.Button button_ok;
	}
}

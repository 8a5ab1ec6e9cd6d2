namespace check_dupli
{
	partial class frmEula
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.chk_Agree = new System.Windows.Forms.CheckBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.txt_EULA = new System.Windows.Forms.TextBox();
			this.lbl_Title = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// chk_Agree
			// 
			this.chk_Agree.AutoSize = true;
			this.chk_Agree.Checked = true;
			this.chk_Agree.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chk_Agree.Location = new System.Drawing.Point(529, 342);
			this.chk_Agree.Name = "chk_Agree";
			this.chk_Agree.Size = new System.Drawing.Size(78, 17);
			this.chk_Agree.TabIndex = 101;
			this.chk_Agree.Text = "chk_Agree";
			this.chk_Agree.UseVisualStyleBackColor = true;
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdOK.Location = new System.Drawing.Point(680, 338);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 102;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// txt_EULA
			// 
			this.txt_EULA.AcceptsReturn = true;
			this.txt_EULA.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txt_EULA.Location = new System.Drawing.Point(16, 45);
			this.txt_EULA.Multiline = true;
			this.txt_EULA.Name = "txt_EULA";
			this.txt_EULA.ReadOnly = true;
			this.txt_EULA.Size = new System.Drawing.Size(739, 281);
			this.txt_EULA.TabIndex = 103;
			// 
			// lbl_Title
			// 
			this.lbl_Title.AutoSize = true;
			this.lbl_Title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_Title.Location = new System.Drawing.Point(18, 18);
			this.lbl_Title.Name = "lbl_Title";
			this.lbl_Title.Size = new System.Drawing.Size(67, 18);
			this.lbl_Title.TabIndex = 100;
			this.lbl_Title.Text = "lbl_Title*";
			// 
			// frmEula
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(775, 381);
			this.Controls.Add(this.chk_Agree);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.txt_EULA);
			this.Controls.Add(this.lbl_Title);
			this.Name = "frmEula";
			this.Text = "frmEula";
			this.Load += new System.EventHandler(this.frmEula_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		internal System.Windows.Forms.CheckBox chk_Agree;
		internal System.Windows.Forms.Button cmdOK;
		internal System.Windows.Forms.TextBox txt_EULA;
		internal System.Windows.Forms.Label lbl_Title;
	}
}

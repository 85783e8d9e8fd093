namespace Vector.MOST.FCatExplorer
{
  internal partial class ArrayIndexDialog : global::System.Windows.Forms.Form
  {
    private void InitializeComponent()
    {
      this.mButtonCancel = new global::System.Windows.Forms.Button();
      this.mButtonOK = new global::System.Windows.Forms.Button();
      this.mTextBoxIndex = new global::System.Windows.Forms.TextBox();
      this.mLabelArrayName = new global::System.Windows.Forms.Label();
      base.SuspendLayout();
      this.mButtonCancel.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
      this.mButtonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
      this.mButtonCancel.Location = new global::System.Drawing.Point(257, 44);
      this.mButtonCancel.Name = "mButtonCancel";
      this.mButtonCancel.Size = new global::System.Drawing.Size(75, 23);
      this.mButtonCancel.TabIndex = 2;
      this.mButtonCancel.Text = "Cancel";
      this.mButtonCancel.UseVisualStyleBackColor = true;
      this.mButtonOK.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
      this.mButtonOK.Location = new global::System.Drawing.Point(176, 44);
      this.mButtonOK.Name = "mButtonOK";
      this.mButtonOK.Size = new global::System.Drawing.Size(75, 23);
      this.mButtonOK.TabIndex = 3;
      this.mButtonOK.Text = "OK";
      this.mButtonOK.UseVisualStyleBackColor = true;
      this.mButtonOK.Click += new global::System.EventHandler(this.ButtonOK_Click);
      this.mTextBoxIndex.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
      this.mTextBoxIndex.Location = new global::System.Drawing.Point(257, 12);
      this.mTextBoxIndex.Name = "mTextBoxIndex";
      this.mTextBoxIndex.Size = new global::System.Drawing.Size(75, 20);
      this.mTextBoxIndex.TabIndex = 1;
      this.mTextBoxIndex.TextChanged += new global::System.EventHandler(this.TextBoxIndex_TextChanged);
      this.mLabelArrayName.AutoSize = true;
      this.mLabelArrayName.Location = new global::System.Drawing.Point(12, 15);
      this.mLabelArrayName.Name = "mLabelArrayName";
      this.mLabelArrayName.Size = new global::System.Drawing.Size(59, 13);
      this.mLabelArrayName.TabIndex = 0;
      this.mLabelArrayName.Text = "array name";
      base.AcceptButton = this.mButtonOK;
      this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      base.CancelButton = this.mButtonCancel;
      base.ClientSize = new global::System.Drawing.Size(344, 79);
      base.Controls.Add(this.mLabelArrayName);
      base.Controls.Add(this.mTextBoxIndex);
      base.Controls.Add(this.mButtonOK);
      base.Controls.Add(this.mButtonCancel);
      base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
      base.MaximizeBox = false;
      base.MinimizeBox = false;
      base.Name = "ArrayIndexDialog";
      base.ShowIcon = false;
      base.ShowInTaskbar = false;
      base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Array Index";
      base.ResumeLayout(false);
      base.PerformLayout();
    }

    private global::System.ComponentModel.IContainer components = null;

    private global::System.Windows.Forms.Button mButtonCancel;

    private global::System.Windows.Forms.Button mButtonOK;

    private global::System.Windows.Forms.TextBox mTextBoxIndex;

    private global::System.Windows.Forms.Label mLabelArrayName;
  }
}

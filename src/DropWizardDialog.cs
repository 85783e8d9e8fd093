/*
 * A dialog for editing a dropped FCat element before it is used: its name, instance, MOST channel
 * and, for non-signal elements, the array index inside its parametric address. The constructor
 * builds the controls, casts the drop object and then copies its values into the controls. The
 * index control's ValueChanged handler rewrites the read-only Param text, and also the name if the
 * name matched it. OK writes the control values back into the same drop object, and both buttons
 * set DialogResult and hide the form.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Vector.MOST.FCatExplorer
{
    class DropWizardDialog : Form
    {
        /// <summary>
        /// Null when the object passed in is not a MostDropObjectFCatElem, because the cast uses
        /// 'as'. In that case InitControls returns at once and the controls stay unfilled.
        /// </summary>
        private readonly MostDropObjectFCatElem mDropObject;

        private System.ComponentModel.IContainer components = null;
        private GroupBox mQualifiersGroupBox;
        private SplitContainer mSplitContainer1;
        private Label mInstanceLabel;
        private ComboBox mChannelComboBox;
        private Label mChannelLabel;
        private GroupBox mCurrentSelectionGroupBox;
        private TextBox mParamAddrTextBox;
        private TextBox mNameTextBox;
        private Label mParamAddrLabel;
        private Label mNameLabel;
        private Button mCancelButton;
        private Button mOkButton;
        private Label label1;
        private NumericUpDown mIndexNumericUpDown;
        private TextBox mInstanceTextBox;

        public DropWizardDialog(IMostDropObject dropObject, int noOfMostChannels)
        {
            InitializeComponent();

            mDropObject = dropObject as MostDropObjectFCatElem;

            InitControls(noOfMostChannels);
        }

        private void InitControls(int noOfMostChannels)
        {
            if (null == mDropObject)
            {
                return;
            }

            if (false == mDropObject.IsSignal)
            {
                // Only functions and properties get "MOST All", so for them it sits at combo index
                // 0. For signals the "MOST n" items start at index 0 instead, which OkButton_Click
                // makes up for.
                mChannelComboBox.Items.Add(Properties.Resources.ChannelItem_MOSTAll);

                mInstanceTextBox.Text = mDropObject.Instance;
                mParamAddrTextBox.Text = mDropObject.Param;

                if ( mDropObject.Param.Length > 0 )
                {
                    // The index of the array has to be extracted from the Param text by a regular expression.
                    Regex lRex = new Regex(@"\[(?<index>\d+)\]");
                    Match lMatch = lRex.Match(mDropObject.Param);
                    if (true == lMatch.Success)
                    {
                        // The control's range is 1 to 1000, and a value outside it throws, so
                        // an index outside that range leaves the control disabled.
                        var lIndex = lMatch.Result("${index}");
                        int lIntIndex;
                        // Only the first bracketed number is read. For example, Param
                        // "CarAccessMirror[3].Adjust" gives "3", which lies in 1..1000, so the
                        // control is enabled and set to 3.
                        if (int.TryParse(lIndex, out lIntIndex) && lIntIndex >= mIndexNumericUpDown.Minimum && lIntIndex <= mIndexNumericUpDown.Maximum)
                        {
                            //Enable the numeric up/down control to set the index of the Func or Prop
                            mIndexNumericUpDown.Enabled = true;
                            // Setting Value also raises ValueChanged, which rewrites the Param
                            // text with this same index.
                            mIndexNumericUpDown.Value = lIntIndex;
                        }
                    }
                }
            }
            else
            {
                // No additional parameters required for Signals.
                mInstanceTextBox.Enabled = false;
                mNameTextBox.Enabled = false;
            }

            // Channel items follow the optional "MOST All" entry. A count of zero or less adds
            // none.
            for (int lChannel = 1; lChannel <= noOfMostChannels; ++lChannel)
            {
                mChannelComboBox.Items.Add("MOST " + lChannel);
            }

            mNameTextBox.Text = mDropObject.Name;

            // FindStringExact returns -1 when no item matches the stored channel, which leaves the
            // combo with no selection.
            mChannelComboBox.SelectedIndex = 
                ("*" == mDropObject.Channel) ? 0 : mChannelComboBox.FindStringExact("MOST " + mDropObject.Channel);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            mDropObject.Name = mNameTextBox.Text;
            mDropObject.Instance = mInstanceTextBox.Text;

            // Example for a signal: "MOST 2" sits at index 1, the increment makes it 2, and the
            // channel becomes "2".
            int lSelectedIndex = mChannelComboBox.SelectedIndex;
            if (true == mDropObject.IsSignal)
            {
                ++lSelectedIndex; // adapt because of MOSTx
            }

            // For functions and properties, index 0 is the "MOST All" item and maps to "*". Index
            // n maps to channel n. With nothing selected the channel is kept.
            if (mChannelComboBox.SelectedIndex >= 0)
                mDropObject.Channel = (0 == lSelectedIndex) ? "*" : lSelectedIndex.ToString();
            mDropObject.Param = mParamAddrTextBox.Text;

            DialogResult = DialogResult.OK;
            Hide();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Hide();
        }

        /// <summary>
        /// This event handler will be used if the index numeric control is enabled, to apply the
        /// new index value to the Param property that is shown.
        /// </summary>
        private void IndexNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // remember if the name and the parametric address are identical,
            // in that case the name is changed as well.
            var lNameAndParamIdentical = (mNameTextBox.Text == mParamAddrTextBox.Text);

            //build the new parametric index inside the Param
            var lIndexStr = "[" + mIndexNumericUpDown.Value + "]";
            // Here the digits are not captured by a named group, because the whole bracketed match
            // is replaced as text.
            Regex lRex = new Regex(@"\[(\d+)\]");
            
            //Param looks typically sth. like CarAccessMirror[1].Adjust
            var lParts = mParamAddrTextBox.Text.Split('.');
            // Makes sure only the first dotted part containing a bracketed number gets the new
            // index. For example, "A[1].B[2]" with value 5 becomes "A[5].B[2]".
            bool lIndexApplied = false;

            for (int lCount = 0; lCount < lParts.Length; ++lCount)
            {
                string lPartToAdd;
                Match lMatch = lRex.Match(lParts[lCount]);
                if ((true == lMatch.Success) && (false == lIndexApplied))
                {
                    //replace the original index value with the new selection
                    lPartToAdd = lParts[lCount].Replace(lMatch.Value, lIndexStr);
                    lIndexApplied = true;
                }
                else
                {
                    lPartToAdd = lParts[lCount];
                }
                // The text box is rebuilt in place: the first part clears it, and each later part
                // is appended after a '.'. Splitting and rejoining on '.' therefore keeps every
                // original dot, including those around empty parts.
                if (lCount > 0)
                    mParamAddrTextBox.Text += '.';
                else
                    mParamAddrTextBox.Text = "";

                mParamAddrTextBox.Text += lPartToAdd;
            }
            
            //apply also the same to the name, if that was identical with the param original
            if (true == lNameAndParamIdentical)
            {
                // The name follows the new Param only when the two were equal before this change,
                // so a name the user edited is left as it is.
                mNameTextBox.Text = mParamAddrTextBox.Text;
            }
        }

        /// <summary>
        /// When disposing managed resources, the designer components container is released before
        /// the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control texts and layout come from the form's resources. The index control gets its
        /// 1..1000 range and initial value of 1 before its ValueChanged handler is attached, so
        /// that first assignment does not rewrite Param. The Param box is read-only, so it changes
        /// only through the index control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DropWizardDialog));
            this.mSplitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mInstanceTextBox = new System.Windows.Forms.TextBox();
            this.mInstanceLabel = new System.Windows.Forms.Label();
            this.mChannelComboBox = new System.Windows.Forms.ComboBox();
            this.mChannelLabel = new System.Windows.Forms.Label();
            this.mQualifiersGroupBox = new System.Windows.Forms.GroupBox();
            this.mCurrentSelectionGroupBox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.mParamAddrTextBox = new System.Windows.Forms.TextBox();
            this.mNameTextBox = new System.Windows.Forms.TextBox();
            this.mParamAddrLabel = new System.Windows.Forms.Label();
            this.mNameLabel = new System.Windows.Forms.Label();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mOkButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainer1)).BeginInit();
            this.mSplitContainer1.Panel1.SuspendLayout();
            this.mSplitContainer1.Panel2.SuspendLayout();
            this.mSplitContainer1.SuspendLayout();
            this.mQualifiersGroupBox.SuspendLayout();
            this.mCurrentSelectionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIndexNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // mSplitContainer1
            // 
            resources.ApplyResources(this.mSplitContainer1, "mSplitContainer1");
            this.mSplitContainer1.Name = "mSplitContainer1";
            // 
            // mSplitContainer1.Panel1
            // 
            this.mSplitContainer1.Panel1.Controls.Add(this.mInstanceTextBox);
            this.mSplitContainer1.Panel1.Controls.Add(this.mInstanceLabel);
            // 
            // mSplitContainer1.Panel2
            // 
            this.mSplitContainer1.Panel2.Controls.Add(this.mChannelComboBox);
            this.mSplitContainer1.Panel2.Controls.Add(this.mChannelLabel);
            this.mSplitContainer1.TabStop = false;
            // 
            // mInstanceTextBox
            // 
            resources.ApplyResources(this.mInstanceTextBox, "mInstanceTextBox");
            this.mInstanceTextBox.Name = "mInstanceTextBox";
            // 
            // mInstanceLabel
            // 
            resources.ApplyResources(this.mInstanceLabel, "mInstanceLabel");
            this.mInstanceLabel.Name = "mInstanceLabel";
            // 
            // mChannelComboBox
            // 
            resources.ApplyResources(this.mChannelComboBox, "mChannelComboBox");
            this.mChannelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mChannelComboBox.FormattingEnabled = true;
            this.mChannelComboBox.Name = "mChannelComboBox";
            // 
            // mChannelLabel
            // 
            resources.ApplyResources(this.mChannelLabel, "mChannelLabel");
            this.mChannelLabel.Name = "mChannelLabel";
            // 
            // mQualifiersGroupBox
            // 
            resources.ApplyResources(this.mQualifiersGroupBox, "mQualifiersGroupBox");
            this.mQualifiersGroupBox.Controls.Add(this.mSplitContainer1);
            this.mQualifiersGroupBox.Name = "mQualifiersGroupBox";
            this.mQualifiersGroupBox.TabStop = false;
            // 
            // mCurrentSelectionGroupBox
            // 
            resources.ApplyResources(this.mCurrentSelectionGroupBox, "mCurrentSelectionGroupBox");
            this.mCurrentSelectionGroupBox.Controls.Add(this.label1);
            this.mCurrentSelectionGroupBox.Controls.Add(this.mIndexNumericUpDown);
            this.mCurrentSelectionGroupBox.Controls.Add(this.mParamAddrTextBox);
            this.mCurrentSelectionGroupBox.Controls.Add(this.mNameTextBox);
            this.mCurrentSelectionGroupBox.Controls.Add(this.mParamAddrLabel);
            this.mCurrentSelectionGroupBox.Controls.Add(this.mNameLabel);
            this.mCurrentSelectionGroupBox.Name = "mCurrentSelectionGroupBox";
            this.mCurrentSelectionGroupBox.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mIndexNumericUpDown
            // 
            resources.ApplyResources(this.mIndexNumericUpDown, "mIndexNumericUpDown");
            this.mIndexNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.mIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mIndexNumericUpDown.Name = "mIndexNumericUpDown";
            this.mIndexNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mIndexNumericUpDown.ValueChanged += new System.EventHandler(this.IndexNumericUpDown_ValueChanged);
            // 
            // mParamAddrTextBox
            // 
            resources.ApplyResources(this.mParamAddrTextBox, "mParamAddrTextBox");
            this.mParamAddrTextBox.Name = "mParamAddrTextBox";
            this.mParamAddrTextBox.ReadOnly = true;
            this.mParamAddrTextBox.TabStop = false;
            // 
            // mNameTextBox
            // 
            resources.ApplyResources(this.mNameTextBox, "mNameTextBox");
            this.mNameTextBox.Name = "mNameTextBox";
            // 
            // mParamAddrLabel
            // 
            resources.ApplyResources(this.mParamAddrLabel, "mParamAddrLabel");
            this.mParamAddrLabel.Name = "mParamAddrLabel";
            // 
            // mNameLabel
            // 
            resources.ApplyResources(this.mNameLabel, "mNameLabel");
            this.mNameLabel.Name = "mNameLabel";
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            this.mCancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // mOkButton
            // 
            resources.ApplyResources(this.mOkButton, "mOkButton");
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.UseVisualStyleBackColor = true;
            this.mOkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // DropWizardDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mOkButton);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mQualifiersGroupBox);
            this.Controls.Add(this.mCurrentSelectionGroupBox);
            this.Name = "DropWizardDialog";
            this.mSplitContainer1.Panel1.ResumeLayout(false);
            this.mSplitContainer1.Panel1.PerformLayout();
            this.mSplitContainer1.Panel2.ResumeLayout(false);
            this.mSplitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainer1)).EndInit();
            this.mSplitContainer1.ResumeLayout(false);
            this.mQualifiersGroupBox.ResumeLayout(false);
            this.mCurrentSelectionGroupBox.ResumeLayout(false);
            this.mCurrentSelectionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIndexNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

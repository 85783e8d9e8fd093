namespace Vector.MOST.FCatExplorer
{
    partial class FCatExplorerDialog
    {
        /// <summary>
        ///  Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribes this dialog's own event handlers before the designer components and the
            // base form are released, so no handler runs on a control that is being torn down.
            OnDispose(disposing);

            // The components container stays null when the designer has created no components that
            // need it, so the null check cannot be dropped.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base form is disposed last, after the event handlers and the components have
            // been released.
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        ///  Erforderliche Methode für die Designerunterstützung.
        ///  Der Inhalt der Methode darf mit dem Code-Editor nicht geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FCatExplorerDialog));
            this.mButtonHelp = new System.Windows.Forms.Button();
            this.mButtonApply = new System.Windows.Forms.Button();
            this.mButtonCancel = new System.Windows.Forms.Button();
            this.mButtonOk = new System.Windows.Forms.Button();
            this.mPanelFCatExplorer = new System.Windows.Forms.Panel();
            this.mPanelSignalSettings = new System.Windows.Forms.Panel();
            this.mTitledGroupCurrentSelection = new Vector.Common.Forms.TitledGroup();
            this.mTextBoxSelectionDataType = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mButtonSelectionIndex = new System.Windows.Forms.Button();
            this.mTextBoxSelectionName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mTitledGroupMessageQualifiers = new Vector.Common.Forms.TitledGroup();
            this.mComboBoxMessageChannels = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.mTextBoxMessageInstance = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.mPanelMessageSettings = new System.Windows.Forms.Panel();
            this.mPanelSignalSettings.SuspendLayout();
            this.mTitledGroupCurrentSelection.SuspendLayout();
            this.mTitledGroupMessageQualifiers.SuspendLayout();
            this.mPanelMessageSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // mButtonHelp
            // 
            resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
            this.mButtonHelp.Name = "mButtonHelp";
            this.mButtonHelp.UseVisualStyleBackColor = true;
            this.mButtonHelp.Click += new System.EventHandler(this.ButtonHelp_Click);
            // 
            // mButtonApply
            // 
            resources.ApplyResources(this.mButtonApply, "mButtonApply");
            this.mButtonApply.Name = "mButtonApply";
            this.mButtonApply.UseVisualStyleBackColor = true;
            this.mButtonApply.Click += new System.EventHandler(this.ButtonApply_Click);
            // 
            // mButtonCancel
            // 
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.UseVisualStyleBackColor = true;
            // 
            // mButtonOk
            // 
            resources.ApplyResources(this.mButtonOk, "mButtonOk");
            this.mButtonOk.Name = "mButtonOk";
            this.mButtonOk.UseVisualStyleBackColor = true;
            this.mButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // mPanelFCatExplorer
            // 
            resources.ApplyResources(this.mPanelFCatExplorer, "mPanelFCatExplorer");
            this.mPanelFCatExplorer.Name = "mPanelFCatExplorer";
            // 
            // mPanelSignalSettings
            // 
            resources.ApplyResources(this.mPanelSignalSettings, "mPanelSignalSettings");
            this.mPanelSignalSettings.Controls.Add(this.mTitledGroupCurrentSelection);
            this.mPanelSignalSettings.Name = "mPanelSignalSettings";
            // 
            // mTitledGroupCurrentSelection
            // 
            this.mTitledGroupCurrentSelection.AllowDrop = true;
            this.mTitledGroupCurrentSelection.AutoSizeGroup = true;
            this.mTitledGroupCurrentSelection.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroupCurrentSelection.Controls.Add(this.mTextBoxSelectionDataType);
            this.mTitledGroupCurrentSelection.Controls.Add(this.label2);
            this.mTitledGroupCurrentSelection.Controls.Add(this.mButtonSelectionIndex);
            this.mTitledGroupCurrentSelection.Controls.Add(this.mTextBoxSelectionName);
            this.mTitledGroupCurrentSelection.Controls.Add(this.label1);
            resources.ApplyResources(this.mTitledGroupCurrentSelection, "mTitledGroupCurrentSelection");
            this.mTitledGroupCurrentSelection.Image = null;
            this.mTitledGroupCurrentSelection.Name = "mTitledGroupCurrentSelection";
            // 
            // mTextBoxSelectionDataType
            // 
            resources.ApplyResources(this.mTextBoxSelectionDataType, "mTextBoxSelectionDataType");
            this.mTextBoxSelectionDataType.Name = "mTextBoxSelectionDataType";
            this.mTextBoxSelectionDataType.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mButtonSelectionIndex
            // 
            resources.ApplyResources(this.mButtonSelectionIndex, "mButtonSelectionIndex");
            this.mButtonSelectionIndex.Name = "mButtonSelectionIndex";
            this.mButtonSelectionIndex.UseVisualStyleBackColor = true;
            this.mButtonSelectionIndex.Click += new System.EventHandler(this.ButtonSelectionIndex_Click);
            // 
            // mTextBoxSelectionName
            // 
            resources.ApplyResources(this.mTextBoxSelectionName, "mTextBoxSelectionName");
            this.mTextBoxSelectionName.Name = "mTextBoxSelectionName";
            this.mTextBoxSelectionName.ReadOnly = true;
            this.mTextBoxSelectionName.Leave += new System.EventHandler(this.TextBoxSelectionName_Leave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mTitledGroupMessageQualifiers
            // 
            this.mTitledGroupMessageQualifiers.AllowDrop = true;
            this.mTitledGroupMessageQualifiers.AutoSizeGroup = true;
            this.mTitledGroupMessageQualifiers.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroupMessageQualifiers.Controls.Add(this.mComboBoxMessageChannels);
            this.mTitledGroupMessageQualifiers.Controls.Add(this.label4);
            this.mTitledGroupMessageQualifiers.Controls.Add(this.mTextBoxMessageInstance);
            this.mTitledGroupMessageQualifiers.Controls.Add(this.label3);
            resources.ApplyResources(this.mTitledGroupMessageQualifiers, "mTitledGroupMessageQualifiers");
            this.mTitledGroupMessageQualifiers.Image = null;
            this.mTitledGroupMessageQualifiers.Name = "mTitledGroupMessageQualifiers";
            // 
            // mComboBoxMessageChannels
            // 
            this.mComboBoxMessageChannels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComboBoxMessageChannels.FormattingEnabled = true;
            resources.ApplyResources(this.mComboBoxMessageChannels, "mComboBoxMessageChannels");
            this.mComboBoxMessageChannels.Name = "mComboBoxMessageChannels";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // mTextBoxMessageInstance
            // 
            resources.ApplyResources(this.mTextBoxMessageInstance, "mTextBoxMessageInstance");
            this.mTextBoxMessageInstance.Name = "mTextBoxMessageInstance";
            this.mTextBoxMessageInstance.ReadOnly = true;
            this.mTextBoxMessageInstance.Leave += new System.EventHandler(this.TextBoxMessageInstance_Leave);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mPanelMessageSettings
            // 
            resources.ApplyResources(this.mPanelMessageSettings, "mPanelMessageSettings");
            this.mPanelMessageSettings.Controls.Add(this.mTitledGroupMessageQualifiers);
            this.mPanelMessageSettings.Name = "mPanelMessageSettings";
            // 
            // FCatExplorerDialog
            // 
            this.AcceptButton = this.mButtonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.mPanelFCatExplorer);
            this.Controls.Add(this.mPanelMessageSettings);
            this.Controls.Add(this.mPanelSignalSettings);
            this.Controls.Add(this.mButtonOk);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonApply);
            this.Controls.Add(this.mButtonHelp);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FCatExplorerDialog";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.FCatExplorerDialog_Shown);
            this.mPanelSignalSettings.ResumeLayout(false);
            this.mTitledGroupCurrentSelection.ResumeLayout(false);
            this.mTitledGroupCurrentSelection.PerformLayout();
            this.mTitledGroupMessageQualifiers.ResumeLayout(false);
            this.mTitledGroupMessageQualifiers.PerformLayout();
            this.mPanelMessageSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button mButtonHelp;
        private System.Windows.Forms.Button mButtonApply;
        private System.Windows.Forms.Button mButtonCancel;
        private System.Windows.Forms.Button mButtonOk;
        private System.Windows.Forms.Panel mPanelFCatExplorer;
        private System.Windows.Forms.Panel mPanelSignalSettings;
        /// <summary>
        /// The two titled groups hold the instance and channel fields and the name, index and data
        /// type fields; each sits in its own panel so it can be hidden as a unit.
        /// </summary>
        private Vector.Common.Forms.TitledGroup mTitledGroupMessageQualifiers;
        private Vector.Common.Forms.TitledGroup mTitledGroupCurrentSelection;
        private System.Windows.Forms.TextBox mTextBoxSelectionDataType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button mButtonSelectionIndex;
        private System.Windows.Forms.TextBox mTextBoxSelectionName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox mComboBoxMessageChannels;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox mTextBoxMessageInstance;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel mPanelMessageSettings;
    }
}

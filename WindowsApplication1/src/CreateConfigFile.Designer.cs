namespace WindowsApplication1
{
    partial class CreateConfigFile
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox dirTextBox;
        private System.Windows.Forms.Label resultLabel;
        private System.Windows.Forms.Button createConfigButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label dirHintLabel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Label errorLabel;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolTip deleteRegToolTip;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.Label lblSaveRequired;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle nameCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle valueCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dirTextBox = new System.Windows.Forms.TextBox();
            this.resultLabel = new System.Windows.Forms.Label();
            this.createConfigButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dirHintLabel = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.Button();
            this.errorLabel = new System.Windows.Forms.Label();
            this.refreshButton = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deleteRegToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblSaveRequired = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dirTextBox
            // 
            this.dirTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dirTextBox.Location = new System.Drawing.Point(68, 546);
            this.dirTextBox.Name = "dirTextBox";
            this.dirTextBox.Size = new System.Drawing.Size(570, 20);
            this.dirTextBox.TabIndex = 47;
            this.dirTextBox.TextChanged += new System.EventHandler(this.dirTextBox_TextChanged);
            // 
            // resultLabel
            // 
            this.resultLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.resultLabel.AutoSize = true;
            this.resultLabel.ForeColor = System.Drawing.Color.RoyalBlue;
            this.resultLabel.Location = new System.Drawing.Point(66, 590);
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.Size = new System.Drawing.Size(37, 13);
            this.resultLabel.TabIndex = 13;
            this.resultLabel.Text = "results";
            // 
            // createConfigButton
            // 
            this.createConfigButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.createConfigButton.Location = new System.Drawing.Point(327, 610);
            this.createConfigButton.Name = "createConfigButton";
            this.createConfigButton.Size = new System.Drawing.Size(147, 27);
            this.createConfigButton.TabIndex = 51;
            this.createConfigButton.Text = "Create config file";
            this.createConfigButton.UseVisualStyleBackColor = true;
            this.createConfigButton.Click += new System.EventHandler(this.createConfigButton_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 549);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Directory:";
            // 
            // dirHintLabel
            // 
            this.dirHintLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dirHintLabel.AutoSize = true;
            this.dirHintLabel.Location = new System.Drawing.Point(65, 569);
            this.dirHintLabel.Name = "dirHintLabel";
            this.dirHintLabel.Size = new System.Drawing.Size(215, 13);
            this.dirHintLabel.TabIndex = 12;
            this.dirHintLabel.Text = "(This is where renvivik.xml will be created)";
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(561, 609);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 27);
            this.closeButton.TabIndex = 55;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // errorLabel
            // 
            this.errorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.errorLabel.AutoSize = true;
            this.errorLabel.ForeColor = System.Drawing.Color.Red;
            this.errorLabel.Location = new System.Drawing.Point(67, 590);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new System.Drawing.Size(35, 13);
            this.errorLabel.TabIndex = 19;
            this.errorLabel.Text = "label6";
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.refreshButton.Location = new System.Drawing.Point(480, 610);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(75, 27);
            this.refreshButton.TabIndex = 53;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Location = new System.Drawing.Point(12, 12);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.ShowEditingIcon = false;
            this.dataGridView1.Size = new System.Drawing.Size(624, 528);
            this.dataGridView1.TabIndex = 80;
            this.dataGridView1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Name";
            nameCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            nameCellStyle.BackColor = System.Drawing.Color.LightGray;
            this.Column1.DefaultCellStyle = nameCellStyle;
            this.Column1.FillWeight = 5.076141F;
            this.Column1.HeaderText = "Name";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.ToolTipText = "XML Name (Read Only)";
            this.Column1.Width = 190;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.DataPropertyName = "Value";
            valueCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column2.DefaultCellStyle = valueCellStyle;
            this.Column2.FillWeight = 194.9239F;
            this.Column2.HeaderText = "Value";
            this.Column2.Name = "Column2";
            this.Column2.ToolTipText = "XML Value (Editable)";
            // 
            // deleteRegToolTip
            // 
            this.deleteRegToolTip.IsBalloon = true;
            // 
            // lblSaveRequired
            // 
            this.lblSaveRequired.AutoSize = true;
            this.lblSaveRequired.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.lblSaveRequired.Location = new System.Drawing.Point(121, 617);
            this.lblSaveRequired.MinimumSize = new System.Drawing.Size(200, 15);
            this.lblSaveRequired.Name = "lblSaveRequired";
            this.lblSaveRequired.Size = new System.Drawing.Size(200, 15);
            this.lblSaveRequired.TabIndex = 87;
            this.lblSaveRequired.Text = "You have unsaved changes.";
            this.lblSaveRequired.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblSaveRequired.Visible = false;
            // 
            // CreateConfigFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 645);
            this.Controls.Add(this.lblSaveRequired);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.errorLabel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.dirTextBox);
            this.Controls.Add(this.resultLabel);
            this.Controls.Add(this.createConfigButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dirHintLabel);
            this.Name = "CreateConfigFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create or Update Pelnovio Config file";
            this.Load += new System.EventHandler(this.CreateConfigFile_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

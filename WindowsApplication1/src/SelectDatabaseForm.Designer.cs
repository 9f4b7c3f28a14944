namespace WindowsApplication1
{
    partial class SelectDatabaseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbxServerSelection = new System.Windows.Forms.GroupBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.checkBoxWindowsAuth = new System.Windows.Forms.CheckBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.textBoxServerName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblServerName = new System.Windows.Forms.Label();
            this.gbxDatabaseList = new System.Windows.Forms.GroupBox();
            this.dataGridViewSelectDatabase = new System.Windows.Forms.DataGridView();
            this.lblUpgradeNotice = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SelectColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.DBName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Version = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblStatusMessage = new System.Windows.Forms.Label();
            this.gbxServerSelection.SuspendLayout();
            this.gbxDatabaseList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectDatabase)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxServerSelection
            // 
            this.gbxServerSelection.Controls.Add(this.btnConnect);
            this.gbxServerSelection.Controls.Add(this.checkBoxWindowsAuth);
            this.gbxServerSelection.Controls.Add(this.textBoxPassword);
            this.gbxServerSelection.Controls.Add(this.textBoxUsername);
            this.gbxServerSelection.Controls.Add(this.textBoxServerName);
            this.gbxServerSelection.Controls.Add(this.lblPassword);
            this.gbxServerSelection.Controls.Add(this.lblUsername);
            this.gbxServerSelection.Controls.Add(this.lblServerName);
            this.gbxServerSelection.Location = new System.Drawing.Point(17, 50);
            this.gbxServerSelection.Name = "gbxServerSelection";
            this.gbxServerSelection.Size = new System.Drawing.Size(600, 153);
            this.gbxServerSelection.TabIndex = 15;
            this.gbxServerSelection.TabStop = false;
            this.gbxServerSelection.Text = "Select the SQL Server";
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(324, 118);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(101, 23);
            this.btnConnect.TabIndex = 7;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // checkBoxWindowsAuth
            // 
            this.checkBoxWindowsAuth.AutoSize = true;
            this.checkBoxWindowsAuth.Location = new System.Drawing.Point(154, 122);
            this.checkBoxWindowsAuth.Name = "checkBoxWindowsAuth";
            this.checkBoxWindowsAuth.Size = new System.Drawing.Size(141, 17);
            this.checkBoxWindowsAuth.TabIndex = 6;
            this.checkBoxWindowsAuth.Text = "Windows Authentication";
            this.checkBoxWindowsAuth.UseVisualStyleBackColor = true;
            this.checkBoxWindowsAuth.CheckedChanged += new System.EventHandler(this.checkBoxWindowsAuth_CheckedChanged);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(154, 92);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(270, 20);
            this.textBoxPassword.TabIndex = 5;
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Location = new System.Drawing.Point(154, 62);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(270, 20);
            this.textBoxUsername.TabIndex = 4;
            // 
            // textBoxServerName
            // 
            this.textBoxServerName.Location = new System.Drawing.Point(154, 32);
            this.textBoxServerName.Name = "textBoxServerName";
            this.textBoxServerName.Size = new System.Drawing.Size(271, 20);
            this.textBoxServerName.TabIndex = 3;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(92, 95);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Password:";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(90, 65);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(58, 13);
            this.lblUsername.TabIndex = 1;
            this.lblUsername.Text = "Username:";
            this.lblUsername.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblServerName
            // 
            this.lblServerName.AutoSize = true;
            this.lblServerName.Location = new System.Drawing.Point(76, 35);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(72, 13);
            this.lblServerName.TabIndex = 0;
            this.lblServerName.Text = "Server Name:";
            this.lblServerName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gbxDatabaseList
            // 
            this.gbxDatabaseList.Controls.Add(this.dataGridViewSelectDatabase);
            this.gbxDatabaseList.Enabled = false;
            this.gbxDatabaseList.Location = new System.Drawing.Point(17, 237);
            this.gbxDatabaseList.Name = "gbxDatabaseList";
            this.gbxDatabaseList.Size = new System.Drawing.Size(600, 276);
            this.gbxDatabaseList.TabIndex = 16;
            this.gbxDatabaseList.TabStop = false;
            this.gbxDatabaseList.Text = "Select the Database to Use";
            // 
            // dataGridViewSelectDatabase
            // 
            this.dataGridViewSelectDatabase.AllowUserToAddRows = false;
            this.dataGridViewSelectDatabase.AllowUserToDeleteRows = false;
            this.dataGridViewSelectDatabase.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridViewSelectDatabase.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewSelectDatabase.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewSelectDatabase.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Azure;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSelectDatabase.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewSelectDatabase.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSelectDatabase.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SelectColumn,
            this.DBName,
            this.Version});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(5);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSelectDatabase.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewSelectDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSelectDatabase.EnableHeadersVisualStyles = false;
            this.dataGridViewSelectDatabase.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewSelectDatabase.MultiSelect = false;
            this.dataGridViewSelectDatabase.Name = "dataGridViewSelectDatabase";
            this.dataGridViewSelectDatabase.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Azure;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSelectDatabase.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewSelectDatabase.RowHeadersVisible = false;
            this.dataGridViewSelectDatabase.RowHeadersWidth = 20;
            this.dataGridViewSelectDatabase.RowTemplate.Height = 30;
            this.dataGridViewSelectDatabase.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.dataGridViewSelectDatabase.ShowEditingIcon = false;
            this.dataGridViewSelectDatabase.Size = new System.Drawing.Size(594, 257);
            this.dataGridViewSelectDatabase.TabIndex = 19;
            this.dataGridViewSelectDatabase.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSelectDatabase_CellContentClick);
            // 
            // lblUpgradeNotice
            // 
            this.lblUpgradeNotice.AutoSize = true;
            this.lblUpgradeNotice.Location = new System.Drawing.Point(20, 9);
            this.lblUpgradeNotice.MaximumSize = new System.Drawing.Size(600, 0);
            this.lblUpgradeNotice.Name = "lblUpgradeNotice";
            this.lblUpgradeNotice.Size = new System.Drawing.Size(380, 13);
            this.lblUpgradeNotice.TabIndex = 17;
            this.lblUpgradeNotice.Text = "Please connect to your Renvivik SQL server and select your single database.";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(539, 529);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SelectColumn
            // 
            this.SelectColumn.FillWeight = 80F;
            this.SelectColumn.Frozen = true;
            this.SelectColumn.HeaderText = "";
            this.SelectColumn.MinimumWidth = 100;
            this.SelectColumn.Name = "SelectColumn";
            this.SelectColumn.ReadOnly = true;
            this.SelectColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SelectColumn.Text = "Select";
            this.SelectColumn.UseColumnTextForButtonValue = true;
            // 
            // DBName
            // 
            this.DBName.DataPropertyName = "DatabaseName";
            this.DBName.FillWeight = 199.4732F;
            this.DBName.HeaderText = "Database";
            this.DBName.MinimumWidth = 340;
            this.DBName.Name = "DBName";
            this.DBName.ReadOnly = true;
            this.DBName.Width = 340;
            // 
            // Version
            // 
            this.Version.DataPropertyName = "DatabaseVersion";
            this.Version.FillWeight = 77.92208F;
            this.Version.HeaderText = "Version";
            this.Version.MinimumWidth = 150;
            this.Version.Name = "Version";
            this.Version.ReadOnly = true;
            this.Version.Width = 150;
            // 
            // lblStatusMessage
            // 
            this.lblStatusMessage.AutoSize = true;
            this.lblStatusMessage.Location = new System.Drawing.Point(20, 529);
            this.lblStatusMessage.Name = "lblStatusMessage";
            this.lblStatusMessage.Size = new System.Drawing.Size(0, 13);
            this.lblStatusMessage.TabIndex = 19;
            this.lblStatusMessage.Visible = false;
            // 
            // SelectDatabaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 576);
            this.Controls.Add(this.lblStatusMessage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblUpgradeNotice);
            this.Controls.Add(this.gbxDatabaseList);
            this.Controls.Add(this.gbxServerSelection);
            this.Name = "SelectDatabaseForm";
            this.Text = "Database Selection Wizard";
            this.gbxServerSelection.ResumeLayout(false);
            this.gbxServerSelection.PerformLayout();
            this.gbxDatabaseList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectDatabase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxServerSelection;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.CheckBox checkBoxWindowsAuth;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.TextBox textBoxServerName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.GroupBox gbxDatabaseList;
        private System.Windows.Forms.DataGridView dataGridViewSelectDatabase;
        private System.Windows.Forms.Label lblUpgradeNotice;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewButtonColumn SelectColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DBName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Version;
        private System.Windows.Forms.Label lblStatusMessage;
    }
}

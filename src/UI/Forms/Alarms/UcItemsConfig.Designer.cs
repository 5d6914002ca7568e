namespace Garretor.Dispenser.UI.Forms.Alarms
{
    partial class UcItemsConfig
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcItemsConfig));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.SaveConfigButton = new System.Windows.Forms.Button();
            this.DgvMain = new System.Windows.Forms.DataGridView();
            this.LoadDatabaseButton = new System.Windows.Forms.Button();
            this.LoadConfigButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.SetConfigButton = new System.Windows.Forms.Button();
            this.ColRowNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColPorgramNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSubIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAlarmId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAlarmCN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAlarmEN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DgvMain)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // SaveConfigButton
            // 
            resources.ApplyResources(this.SaveConfigButton, "SaveConfigButton");
            this.SaveConfigButton.Name = "SaveConfigButton";
            this.SaveConfigButton.UseVisualStyleBackColor = true;
            this.SaveConfigButton.Click += new System.EventHandler(this.SaveConfigButton_Click);
            // 
            // DgvMain
            // 
            resources.ApplyResources(this.DgvMain, "DgvMain");
            this.DgvMain.AllowUserToAddRows = false;
            this.DgvMain.AllowUserToResizeRows = false;
            this.DgvMain.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvMain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DgvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DgvMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColRowNum,
            this.ColCategory,
            this.ColType,
            this.ColPorgramNum,
            this.ColSubIndex,
            this.ColAlarmId,
            this.ColAlarmCN,
            this.ColAlarmEN});
            this.DgvMain.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DgvMain.MultiSelect = false;
            this.DgvMain.Name = "DgvMain";
            this.DgvMain.RowHeadersVisible = false;
            this.DgvMain.RowTemplate.Height = 23;
            this.DgvMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.DgvMain.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DgvMain_DataError);
            // 
            // LoadDatabaseButton
            // 
            resources.ApplyResources(this.LoadDatabaseButton, "LoadDatabaseButton");
            this.LoadDatabaseButton.Name = "LoadDatabaseButton";
            this.LoadDatabaseButton.UseVisualStyleBackColor = true;
            this.LoadDatabaseButton.Click += new System.EventHandler(this.LoadDatabaseButton_Click);
            // 
            // LoadConfigButton
            // 
            resources.ApplyResources(this.LoadConfigButton, "LoadConfigButton");
            this.LoadConfigButton.Name = "LoadConfigButton";
            this.LoadConfigButton.UseVisualStyleBackColor = true;
            this.LoadConfigButton.Click += new System.EventHandler(this.LoadConfigButton_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.LoadConfigButton);
            this.panel1.Controls.Add(this.LoadDatabaseButton);
            this.panel1.Controls.Add(this.SaveConfigButton);
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.DgvMain);
            this.panel2.Name = "panel2";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.SetConfigButton);
            this.panel3.Name = "panel3";
            // 
            // SetConfigButton
            // 
            resources.ApplyResources(this.SetConfigButton, "SetConfigButton");
            this.SetConfigButton.Name = "SetConfigButton";
            this.SetConfigButton.UseVisualStyleBackColor = true;
            this.SetConfigButton.Click += new System.EventHandler(this.SetConfigButton_Click);
            // 
            // ColRowNum
            // 
            this.ColRowNum.DataPropertyName = "RowNum";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColRowNum.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.ColRowNum, "ColRowNum");
            this.ColRowNum.Name = "ColRowNum";
            this.ColRowNum.ReadOnly = true;
            this.ColRowNum.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColCategory
            // 
            this.ColCategory.DataPropertyName = "Category";
            resources.ApplyResources(this.ColCategory, "ColCategory");
            this.ColCategory.Name = "ColCategory";
            // 
            // ColType
            // 
            this.ColType.DataPropertyName = "Type";
            resources.ApplyResources(this.ColType, "ColType");
            this.ColType.Name = "ColType";
            this.ColType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColPorgramNum
            // 
            this.ColPorgramNum.DataPropertyName = "PorgramNum";
            resources.ApplyResources(this.ColPorgramNum, "ColPorgramNum");
            this.ColPorgramNum.Name = "ColPorgramNum";
            // 
            // ColSubIndex
            // 
            this.ColSubIndex.DataPropertyName = "SubIndex";
            resources.ApplyResources(this.ColSubIndex, "ColSubIndex");
            this.ColSubIndex.Name = "ColSubIndex";
            // 
            // ColAlarmId
            // 
            this.ColAlarmId.DataPropertyName = "AlarmId";
            resources.ApplyResources(this.ColAlarmId, "ColAlarmId");
            this.ColAlarmId.Name = "ColAlarmId";
            // 
            // ColAlarmCN
            // 
            this.ColAlarmCN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColAlarmCN.DataPropertyName = "TitleCN";
            resources.ApplyResources(this.ColAlarmCN, "ColAlarmCN");
            this.ColAlarmCN.Name = "ColAlarmCN";
            // 
            // ColAlarmEN
            // 
            this.ColAlarmEN.DataPropertyName = "TitleEN";
            resources.ApplyResources(this.ColAlarmEN, "ColAlarmEN");
            this.ColAlarmEN.Name = "ColAlarmEN";
            // 
            // UcItemsConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "UcItemsConfig";
            this.Load += new System.EventHandler(this.UcItemsConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DgvMain)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button SaveConfigButton;
        private System.Windows.Forms.DataGridView DgvMain;
        private System.Windows.Forms.Button LoadDatabaseButton;
        private System.Windows.Forms.Button LoadConfigButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button SetConfigButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRowNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCategory;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPorgramNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSubIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAlarmId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAlarmCN;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAlarmEN;
    }
}

namespace Garretor.Dispenser.UI.UserControls.Alarms
{
    partial class UcAlarmReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcAlarmReport));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.LoadDatabaseButton = new System.Windows.Forms.Button();
            this.ItemsConfigButton = new System.Windows.Forms.Button();
            this.ExportButton = new System.Windows.Forms.Button();
            this.LblRange = new System.Windows.Forms.Label();
            this.DgvStatistics = new System.Windows.Forms.DataGridView();
            this.DgvSummary = new System.Windows.Forms.DataGridView();
            this.ColRowNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAlarmId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPorgramNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSubIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRatio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCreationTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DgvStatistics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvSummary)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.LoadDatabaseButton);
            this.panel1.Controls.Add(this.ItemsConfigButton);
            this.panel1.Controls.Add(this.ExportButton);
            this.panel1.Controls.Add(this.LblRange);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // LoadDatabaseButton
            // 
            resources.ApplyResources(this.LoadDatabaseButton, "LoadDatabaseButton");
            this.LoadDatabaseButton.Name = "LoadDatabaseButton";
            this.LoadDatabaseButton.UseVisualStyleBackColor = true;
            this.LoadDatabaseButton.Click += new System.EventHandler(this.LoadDatabaseButton_Click);
            // 
            // ItemsConfigButton
            // 
            resources.ApplyResources(this.ItemsConfigButton, "ItemsConfigButton");
            this.ItemsConfigButton.Name = "ItemsConfigButton";
            this.ItemsConfigButton.UseVisualStyleBackColor = true;
            this.ItemsConfigButton.Click += new System.EventHandler(this.ItemsConfigButton_Click);
            // 
            // ExportButton
            // 
            resources.ApplyResources(this.ExportButton, "ExportButton");
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.UseVisualStyleBackColor = true;
            this.ExportButton.Click += new System.EventHandler(this.ExportButton_Click);
            // 
            // LblRange
            // 
            resources.ApplyResources(this.LblRange, "LblRange");
            this.LblRange.Name = "LblRange";
            // 
            // DgvStatistics
            // 
            this.DgvStatistics.AllowUserToAddRows = false;
            this.DgvStatistics.AllowUserToDeleteRows = false;
            this.DgvStatistics.AllowUserToResizeRows = false;
            this.DgvStatistics.BackgroundColor = System.Drawing.SystemColors.Control;
            this.DgvStatistics.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.DgvStatistics, "DgvStatistics");
            this.DgvStatistics.Name = "DgvStatistics";
            this.DgvStatistics.ReadOnly = true;
            this.DgvStatistics.RowHeadersVisible = false;
            this.DgvStatistics.RowTemplate.Height = 23;
            this.DgvStatistics.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColRowNum,
            this.ColCategory,
            this.ColAlarmId,
            this.ColLevel,
            this.ColTitle,
            this.ColType,
            this.ColPorgramNum,
            this.ColSubIndex,
            this.ColCount,
            this.ColRatio,
            this.ColCost,
            this.ColCreationTime});
            this.DgvStatistics.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DgvStatistics_DataBindingComplete);
            // 
            // DgvSummary
            // 
            this.DgvSummary.AllowUserToAddRows = false;
            this.DgvSummary.AllowUserToDeleteRows = false;
            this.DgvSummary.AllowUserToResizeRows = false;
            this.DgvSummary.BackgroundColor = System.Drawing.SystemColors.Control;
            this.DgvSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.DgvSummary, "DgvSummary");
            this.DgvSummary.Name = "DgvSummary";
            this.DgvSummary.ReadOnly = true;
            this.DgvSummary.RowHeadersVisible = false;
            this.DgvSummary.RowTemplate.Height = 23;
            // 
            // ColRowNum
            // 
            this.ColRowNum.DataPropertyName = "RowNum";
            resources.ApplyResources(this.ColRowNum, "ColRowNum");
            this.ColRowNum.Name = "ColRowNum";
            // 
            // ColCategory
            // 
            this.ColCategory.DataPropertyName = "Category";
            resources.ApplyResources(this.ColCategory, "ColCategory");
            this.ColCategory.Name = "ColCategory";
            // 
            // ColAlarmId
            // 
            this.ColAlarmId.DataPropertyName = "AlarmId";
            resources.ApplyResources(this.ColAlarmId, "ColAlarmId");
            this.ColAlarmId.Name = "ColAlarmId";
            // 
            // ColLevel
            // 
            this.ColLevel.DataPropertyName = "Level";
            resources.ApplyResources(this.ColLevel, "ColLevel");
            this.ColLevel.Name = "ColLevel";
            // 
            // ColTitle
            // 
            this.ColTitle.DataPropertyName = "Title";
            this.ColTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColTitle, "ColTitle");
            this.ColTitle.Name = "ColTitle";
            // 
            // ColType
            // 
            this.ColType.DataPropertyName = "Type";
            resources.ApplyResources(this.ColType, "ColType");
            this.ColType.Name = "ColType";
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
            // ColCount
            // 
            this.ColCount.DataPropertyName = "Count";
            resources.ApplyResources(this.ColCount, "ColCount");
            this.ColCount.Name = "ColCount";
            // 
            // ColRatio
            // 
            this.ColRatio.DataPropertyName = "Ratio";
            dataGridViewCellStyle1.Format = "P2";
            this.ColRatio.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.ColRatio, "ColRatio");
            this.ColRatio.Name = "ColRatio";
            // 
            // ColCost
            // 
            this.ColCost.DataPropertyName = "Cost";
            resources.ApplyResources(this.ColCost, "ColCost");
            this.ColCost.Name = "ColCost";
            // 
            // ColCreationTime
            // 
            this.ColCreationTime.DataPropertyName = "CreationTime";
            resources.ApplyResources(this.ColCreationTime, "ColCreationTime");
            this.ColCreationTime.Name = "ColCreationTime";
            // 
            // UcAlarmReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DgvStatistics);
            this.Controls.Add(this.DgvSummary);
            this.Controls.Add(this.panel1);
            this.Name = "UcAlarmReport";
            this.Load += new System.EventHandler(this.UcAlarmReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DgvStatistics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvSummary)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button LoadDatabaseButton;
        private System.Windows.Forms.Button ItemsConfigButton;
        private System.Windows.Forms.Button ExportButton;
        private System.Windows.Forms.Label LblRange;
        private System.Windows.Forms.DataGridView DgvStatistics;
        private System.Windows.Forms.DataGridView DgvSummary;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRowNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCategory;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAlarmId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPorgramNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSubIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRatio;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCost;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCreationTime;
    }
}

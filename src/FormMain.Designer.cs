namespace CYNOLOR
{
    partial class FormMain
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.timerDiscover = new System.Windows.Forms.Timer(this.components);
            this.dataTreeListView1 = new BrightIdeasSoftware.DataTreeListView();
            this.olvColumn10 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn9 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn8 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn3 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn4 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn5 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn6 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn7 = new BrightIdeasSoftware.OLVColumn();
            this.ipSortColumn = new BrightIdeasSoftware.OLVColumn();
            this.btnClearList = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataTreeListView1)).BeginInit();
            this.SuspendLayout();
            // 
            // timerDiscover
            // 
            this.timerDiscover.Enabled = true;
            this.timerDiscover.Interval = 5000;
            this.timerDiscover.Tick += new System.EventHandler(this.timerDiscover_Tick);
            // 
            // dataTreeListView1
            // 
            this.dataTreeListView1.AllColumns.Add(this.olvColumn10);
            this.dataTreeListView1.AllColumns.Add(this.olvColumn9);
            this.dataTreeListView1.AllColumns.Add(this.olvColumn1);
            this.dataTreeListView1.AllColumns.Add(this.olvColumn8);
            this.dataTreeListView1.AllColumns.Add(this.olvColumn2);
            this.dataTreeListView1.AllColumns.Add(this.olvColumn3);
            this.dataTreeListView1.AllColumns.Add(this.olvColumn4);
            this.dataTreeListView1.AllColumns.Add(this.olvColumn5);
            this.dataTreeListView1.AllColumns.Add(this.olvColumn6);
            this.dataTreeListView1.AllColumns.Add(this.olvColumn7);
            this.dataTreeListView1.AllColumns.Add(this.ipSortColumn);
            this.dataTreeListView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataTreeListView1.AutoGenerateColumns = false;
            this.dataTreeListView1.CellEditUseWholeCell = false;
            this.dataTreeListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn10,
            this.olvColumn9,
            this.olvColumn1,
            this.olvColumn8,
            this.olvColumn2,
            this.olvColumn3,
            this.olvColumn4,
            this.olvColumn5,
            this.olvColumn6,
            this.olvColumn7});
            this.dataTreeListView1.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataTreeListView1.DataSource = null;
            this.dataTreeListView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dataTreeListView1.FullRowSelect = true;
            this.dataTreeListView1.HideSelection = false;
            this.dataTreeListView1.KeyAspectName = "ObjectId";
            this.dataTreeListView1.Location = new System.Drawing.Point(20, 12);
            this.dataTreeListView1.MultiSelect = false;
            this.dataTreeListView1.Name = "dataTreeListView1";
            this.dataTreeListView1.ParentKeyAspectName = "ParentObjectId";
            this.dataTreeListView1.RootKeyValueString = "none";
            this.dataTreeListView1.RowHeight = 25;
            this.dataTreeListView1.SelectColumnsOnRightClick = false;
            this.dataTreeListView1.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this.dataTreeListView1.ShowFilterMenuOnRightClick = false;
            this.dataTreeListView1.ShowGroups = false;
            this.dataTreeListView1.Size = new System.Drawing.Size(988, 448);
            this.dataTreeListView1.TabIndex = 10;
            this.dataTreeListView1.UseCompatibleStateImageBehavior = false;
            this.dataTreeListView1.View = System.Windows.Forms.View.Details;
            this.dataTreeListView1.VirtualMode = true;
            this.dataTreeListView1.BeforeSorting += new System.EventHandler<BrightIdeasSoftware.BeforeSortingEventArgs>(this.dataTreeListView1_BeforeSorting);
            this.dataTreeListView1.ItemActivate += new System.EventHandler(this.dataTreeListView1_ItemActivate);
            this.dataTreeListView1.Resize += new System.EventHandler(this.dataTreeListView1_Resize);
            // 
            // olvColumn10
            // 
            this.olvColumn10.Groupable = false;
            this.olvColumn10.Hideable = false;
            this.olvColumn10.ImageAspectName = "Image";
            this.olvColumn10.IsEditable = false;
            this.olvColumn10.Text = "";
            this.olvColumn10.Width = 64;
            // 
            // olvColumn9
            // 
            this.olvColumn9.AspectName = "SerialNumber";
            this.olvColumn9.Groupable = false;
            this.olvColumn9.Hideable = false;
            this.olvColumn9.IsEditable = false;
            this.olvColumn9.Text = "Serial Number";
            this.olvColumn9.Width = 134;
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "Model";
            this.olvColumn1.Groupable = false;
            this.olvColumn1.Hideable = false;
            this.olvColumn1.IsEditable = false;
            this.olvColumn1.Text = "Model";
            // 
            // olvColumn8
            // 
            this.olvColumn8.AspectName = "PartNumber";
            this.olvColumn8.Groupable = false;
            this.olvColumn8.Hideable = false;
            this.olvColumn8.IsEditable = false;
            this.olvColumn8.Text = "Part Number";
            this.olvColumn8.Width = 125;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "ConfigurationMode";
            this.olvColumn2.Groupable = false;
            this.olvColumn2.Hideable = false;
            this.olvColumn2.IsEditable = false;
            this.olvColumn2.Text = "Mode";
            this.olvColumn2.Width = 68;
            // 
            // olvColumn3
            // 
            this.olvColumn3.AspectName = "Ip";
            this.olvColumn3.Groupable = false;
            this.olvColumn3.Hideable = false;
            this.olvColumn3.IsEditable = false;
            this.olvColumn3.Text = "IP Address";
            this.olvColumn3.Width = 92;
            // 
            // olvColumn4
            // 
            this.olvColumn4.AspectName = "Mask";
            this.olvColumn4.Groupable = false;
            this.olvColumn4.Hideable = false;
            this.olvColumn4.IsEditable = false;
            this.olvColumn4.Text = "SubnetMask";
            this.olvColumn4.Width = 85;
            // 
            // olvColumn5
            // 
            this.olvColumn5.AspectName = "Gateway";
            this.olvColumn5.Groupable = false;
            this.olvColumn5.Hideable = false;
            this.olvColumn5.IsEditable = false;
            this.olvColumn5.Text = "Default Gateway";
            this.olvColumn5.Width = 104;
            // 
            // olvColumn6
            // 
            this.olvColumn6.AspectName = "FirmwareVersion";
            this.olvColumn6.Groupable = false;
            this.olvColumn6.Hideable = false;
            this.olvColumn6.IsEditable = false;
            this.olvColumn6.Text = "Firmware Version";
            this.olvColumn6.Width = 104;
            // 
            // olvColumn7
            // 
            this.olvColumn7.AspectName = "Mac";
            this.olvColumn7.Groupable = false;
            this.olvColumn7.Hideable = false;
            this.olvColumn7.IsEditable = false;
            this.olvColumn7.Text = "MAC Address";
            this.olvColumn7.Width = 120;
            // 
            // ipSortColumn
            // 
            this.ipSortColumn.AspectName = "IpAddress";
            this.ipSortColumn.DisplayIndex = 10;
            this.ipSortColumn.Groupable = false;
            this.ipSortColumn.Hideable = false;
            this.ipSortColumn.IsEditable = false;
            this.ipSortColumn.IsVisible = false;
            // 
            // btnClearList
            // 
            this.btnClearList.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnClearList.Location = new System.Drawing.Point(436, 466);
            this.btnClearList.Name = "btnClearList";
            this.btnClearList.Size = new System.Drawing.Size(75, 23);
            this.btnClearList.TabIndex = 11;
            this.btnClearList.Text = "Clear List";
            this.btnClearList.UseVisualStyleBackColor = true;
            this.btnClearList.Click += new System.EventHandler(this.btnClearList_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1020, 500);
            this.Controls.Add(this.btnClearList);
            this.Controls.Add(this.dataTreeListView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(757, 338);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CyteLio 6.0.3";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataTreeListView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timerDiscover;
        private BrightIdeasSoftware.DataTreeListView dataTreeListView1;
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        private BrightIdeasSoftware.OLVColumn olvColumn4;
        private BrightIdeasSoftware.OLVColumn olvColumn5;
        private BrightIdeasSoftware.OLVColumn olvColumn6;
        private BrightIdeasSoftware.OLVColumn olvColumn7;
        private BrightIdeasSoftware.OLVColumn olvColumn8;
        private BrightIdeasSoftware.OLVColumn olvColumn9;
        private BrightIdeasSoftware.OLVColumn olvColumn10;
        private BrightIdeasSoftware.OLVColumn ipSortColumn;
        private System.Windows.Forms.Button btnClearList;
    }
}

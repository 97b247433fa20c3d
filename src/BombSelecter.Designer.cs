namespace cyteVik
{
    partial class BombSelecter
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            this.commandPanel = new System.Windows.Forms.Panel();
            this.findTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPreFire = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDuration = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderInformation = new System.Windows.Forms.ColumnHeader();
            this.bombListView = new System.Windows.Forms.ListView();
            this.fileSystemWatcherDataBase = new System.IO.FileSystemWatcher();
            this.commandPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherDataBase)).BeginInit();
            this.SuspendLayout();
            // 
            // commandPanel
            // 
            this.commandPanel.Controls.Add(this.findTextBox);
            this.commandPanel.Controls.Add(this.label1);
            this.commandPanel.Controls.Add(this.cancelButton);
            this.commandPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.commandPanel.Location = new System.Drawing.Point(0, 355);
            this.commandPanel.Name = "commandPanel";
            this.commandPanel.Size = new System.Drawing.Size(559, 20);
            this.commandPanel.TabIndex = 2;
            // 
            // findTextBox
            // 
            this.findTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.findTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.findTextBox.Location = new System.Drawing.Point(31, 0);
            this.findTextBox.Name = "findTextBox";
            this.findTextBox.Size = new System.Drawing.Size(434, 20);
            this.findTextBox.TabIndex = 1;
            this.findTextBox.TextChanged += new System.EventHandler(this.findTextBox_TextChanged);
            this.findTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.findTextBox_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Ctrl-F";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.cancelButton.Location = new System.Drawing.Point(465, 0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(94, 20);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "button1";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "_Name_";
            this.columnHeaderName.Width = 128;
            // 
            // columnHeaderPreFire
            // 
            this.columnHeaderPreFire.Text = "_pre_fire_";
            this.columnHeaderPreFire.Width = 100;
            // 
            // columnHeaderDuration
            // 
            this.columnHeaderDuration.Text = "_duration_";
            this.columnHeaderDuration.Width = 100;
            // 
            // columnHeaderInformation
            // 
            this.columnHeaderInformation.Text = "_information_";
            this.columnHeaderInformation.Width = 168;
            // 
            // bombListView
            // 
            this.bombListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.bombListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderPreFire,
            this.columnHeaderDuration,
            this.columnHeaderInformation});
            this.bombListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bombListView.FullRowSelect = true;
            listViewGroup1.Header = "ListViewGroup";
            listViewGroup1.Name = "listViewGroup1";
            listViewGroup2.Header = "ListViewGroup";
            listViewGroup2.Name = "listViewGroup2";
            this.bombListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.bombListView.HideSelection = false;
            this.bombListView.Location = new System.Drawing.Point(0, 0);
            this.bombListView.MultiSelect = false;
            this.bombListView.Name = "bombListView";
            this.bombListView.Size = new System.Drawing.Size(559, 355);
            this.bombListView.TabIndex = 1;
            this.bombListView.UseCompatibleStateImageBehavior = false;
            this.bombListView.View = System.Windows.Forms.View.Details;
            this.bombListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.bombListView_ColumnClick);
            this.bombListView.SelectedIndexChanged += new System.EventHandler(this.bombListView_SelectedIndexChanged);
            this.bombListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bombListView_KeyDown);
            this.bombListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.bombListView_MouseDoubleClick);
            // 
            // fileSystemWatcherDataBase
            // 
            this.fileSystemWatcherDataBase.EnableRaisingEvents = true;
            this.fileSystemWatcherDataBase.SynchronizingObject = this;
            this.fileSystemWatcherDataBase.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcherDataBase_Changed);
            // 
            // BombSelecter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559, 375);
            this.Controls.Add(this.bombListView);
            this.Controls.Add(this.commandPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "BombSelecter";
            this.Text = "BombSelecter";
            this.Shown += new System.EventHandler(this.BombSelecter_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BombSelecter_KeyDown);
            this.commandPanel.ResumeLayout(false);
            this.commandPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherDataBase)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel commandPanel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderPreFire;
        private System.Windows.Forms.ColumnHeader columnHeaderDuration;
        private System.Windows.Forms.ColumnHeader columnHeaderInformation;
        private System.Windows.Forms.ListView bombListView;
        private System.Windows.Forms.TextBox findTextBox;
        private System.Windows.Forms.Label label1;
        private System.IO.FileSystemWatcher fileSystemWatcherDataBase;
    }
}

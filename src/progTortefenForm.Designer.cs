namespace cyteVik
{
    partial class progTortefenForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.RadioButton prog1RadioButton;
        private System.Windows.Forms.RadioButton prog2RadioButton;
        private System.Windows.Forms.RadioButton prog3RadioButton;
        private System.Windows.Forms.RadioButton prog4RadioButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.GroupBox nameGroupBox;
        private System.Windows.Forms.GroupBox programGroupBox;
        private System.Windows.Forms.GroupBox secoursGroupBox;
        private System.Windows.Forms.NumericUpDown sos4numericUpDown;
        private System.Windows.Forms.NumericUpDown sos3numericUpDown;
        private System.Windows.Forms.NumericUpDown sos2numericUpDown;
        private System.Windows.Forms.NumericUpDown sos1numericUpDown;

        private int [] emergency = new int[4];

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

        public int[] Emergency { get { return emergency; } set { emergency = value; } }
        private string progname;
        public string ProgName
        {
            get { return progname; }
            set { progname = value; }
        }
        private int prognum;
        public int ProgNum
        {
            get { return prognum; }
            set { prognum = value; }
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.prog1RadioButton = new System.Windows.Forms.RadioButton();
            this.prog2RadioButton = new System.Windows.Forms.RadioButton();
            this.prog3RadioButton = new System.Windows.Forms.RadioButton();
            this.prog4RadioButton = new System.Windows.Forms.RadioButton();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.nameGroupBox = new System.Windows.Forms.GroupBox();
            this.programGroupBox = new System.Windows.Forms.GroupBox();
            this.secoursGroupBox = new System.Windows.Forms.GroupBox();
            this.sos1numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.sos2numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.sos3numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.sos4numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.nameGroupBox.SuspendLayout();
            this.programGroupBox.SuspendLayout();
            this.secoursGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sos1numericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sos2numericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sos3numericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sos4numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(26, 19);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(333, 20);
            this.nameTextBox.TabIndex = 0;
            // 
            // prog1RadioButton
            // 
            this.prog1RadioButton.AutoSize = true;
            this.prog1RadioButton.Location = new System.Drawing.Point(26, 17);
            this.prog1RadioButton.Name = "prog1RadioButton";
            this.prog1RadioButton.Size = new System.Drawing.Size(85, 17);
            this.prog1RadioButton.TabIndex = 1;
            this.prog1RadioButton.TabStop = true;
            this.prog1RadioButton.Text = "radioButton1";
            this.prog1RadioButton.UseVisualStyleBackColor = true;
            // 
            // prog2RadioButton
            // 
            this.prog2RadioButton.AutoSize = true;
            this.prog2RadioButton.Location = new System.Drawing.Point(26, 40);
            this.prog2RadioButton.Name = "prog2RadioButton";
            this.prog2RadioButton.Size = new System.Drawing.Size(85, 17);
            this.prog2RadioButton.TabIndex = 2;
            this.prog2RadioButton.TabStop = true;
            this.prog2RadioButton.Text = "radioButton2";
            this.prog2RadioButton.UseVisualStyleBackColor = true;
            // 
            // prog3RadioButton
            // 
            this.prog3RadioButton.AutoSize = true;
            this.prog3RadioButton.Location = new System.Drawing.Point(26, 63);
            this.prog3RadioButton.Name = "prog3RadioButton";
            this.prog3RadioButton.Size = new System.Drawing.Size(85, 17);
            this.prog3RadioButton.TabIndex = 3;
            this.prog3RadioButton.TabStop = true;
            this.prog3RadioButton.Text = "radioButton3";
            this.prog3RadioButton.UseVisualStyleBackColor = true;
            // 
            // prog4RadioButton
            // 
            this.prog4RadioButton.AutoSize = true;
            this.prog4RadioButton.Location = new System.Drawing.Point(26, 86);
            this.prog4RadioButton.Name = "prog4RadioButton";
            this.prog4RadioButton.Size = new System.Drawing.Size(85, 17);
            this.prog4RadioButton.TabIndex = 4;
            this.prog4RadioButton.TabStop = true;
            this.prog4RadioButton.Text = "radioButton4";
            this.prog4RadioButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(296, 136);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "_cancel_";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(296, 107);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 7;
            this.okButton.Text = "_ok_";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // nameGroupBox
            // 
            this.nameGroupBox.Controls.Add(this.nameTextBox);
            this.nameGroupBox.Location = new System.Drawing.Point(12, 12);
            this.nameGroupBox.Name = "nameGroupBox";
            this.nameGroupBox.Size = new System.Drawing.Size(375, 55);
            this.nameGroupBox.TabIndex = 9;
            this.nameGroupBox.TabStop = false;
            this.nameGroupBox.Text = "_name_";
            // 
            // programGroupBox
            // 
            this.programGroupBox.Controls.Add(this.prog4RadioButton);
            this.programGroupBox.Controls.Add(this.prog1RadioButton);
            this.programGroupBox.Controls.Add(this.prog2RadioButton);
            this.programGroupBox.Controls.Add(this.prog3RadioButton);
            this.programGroupBox.Location = new System.Drawing.Point(12, 73);
            this.programGroupBox.Name = "programGroupBox";
            this.programGroupBox.Size = new System.Drawing.Size(122, 122);
            this.programGroupBox.TabIndex = 10;
            this.programGroupBox.TabStop = false;
            this.programGroupBox.Text = "_programme_";
            // 
            // secoursGroupBox
            // 
            this.secoursGroupBox.Controls.Add(this.sos4numericUpDown);
            this.secoursGroupBox.Controls.Add(this.sos3numericUpDown);
            this.secoursGroupBox.Controls.Add(this.sos2numericUpDown);
            this.secoursGroupBox.Controls.Add(this.sos1numericUpDown);
            this.secoursGroupBox.Location = new System.Drawing.Point(140, 73);
            this.secoursGroupBox.Name = "secoursGroupBox";
            this.secoursGroupBox.Size = new System.Drawing.Size(122, 122);
            this.secoursGroupBox.TabIndex = 11;
            this.secoursGroupBox.TabStop = false;
            this.secoursGroupBox.Text = "_secours_";
            // 
            // sos1numericUpDown
            // 
            this.sos1numericUpDown.Location = new System.Drawing.Point(6, 19);
            this.sos1numericUpDown.Maximum = new decimal(new int[] {
            599,
            0,
            0,
            0});
            this.sos1numericUpDown.Name = "sos1numericUpDown";
            this.sos1numericUpDown.Size = new System.Drawing.Size(110, 20);
            this.sos1numericUpDown.TabIndex = 0;
            this.sos1numericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // sos2numericUpDown
            // 
            this.sos2numericUpDown.Location = new System.Drawing.Point(6, 44);
            this.sos2numericUpDown.Maximum = new decimal(new int[] {
            599,
            0,
            0,
            0});
            this.sos2numericUpDown.Name = "sos2numericUpDown";
            this.sos2numericUpDown.Size = new System.Drawing.Size(110, 20);
            this.sos2numericUpDown.TabIndex = 1;
            this.sos2numericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // sos3numericUpDown
            // 
            this.sos3numericUpDown.Location = new System.Drawing.Point(6, 69);
            this.sos3numericUpDown.Maximum = new decimal(new int[] {
            599,
            0,
            0,
            0});
            this.sos3numericUpDown.Name = "sos3numericUpDown";
            this.sos3numericUpDown.Size = new System.Drawing.Size(110, 20);
            this.sos3numericUpDown.TabIndex = 2;
            this.sos3numericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // sos4numericUpDown
            // 
            this.sos4numericUpDown.Location = new System.Drawing.Point(6, 94);
            this.sos4numericUpDown.Maximum = new decimal(new int[] {
            599,
            0,
            0,
            0});
            this.sos4numericUpDown.Name = "sos4numericUpDown";
            this.sos4numericUpDown.Size = new System.Drawing.Size(110, 20);
            this.sos4numericUpDown.TabIndex = 3;
            this.sos4numericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // progTortefenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(397, 205);
            this.Controls.Add(this.secoursGroupBox);
            this.Controls.Add(this.programGroupBox);
            this.Controls.Add(this.nameGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "progTortefenForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "progTortefenForm";
            this.nameGroupBox.ResumeLayout(false);
            this.nameGroupBox.PerformLayout();
            this.programGroupBox.ResumeLayout(false);
            this.programGroupBox.PerformLayout();
            this.secoursGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sos1numericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sos2numericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sos3numericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sos4numericUpDown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

namespace PerfoCheck
{
    partial class PerforationSearch
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelYear = new System.Windows.Forms.Label();
            this.textBoxYear = new System.Windows.Forms.TextBox();
            this.labelMonth = new System.Windows.Forms.Label();
            this.textBoxMonth = new System.Windows.Forms.TextBox();
            this.buttonSearchByDate = new System.Windows.Forms.Button();
            this.labelStation = new System.Windows.Forms.Label();
            this.textBoxStation = new System.Windows.Forms.TextBox();
            this.buttonSearchByStation = new System.Windows.Forms.Button();
            this.listViewResult = new System.Windows.Forms.ListView();
            this.columnType = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnStationNumber = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnStationName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnYear = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnMonth = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnSaveDate = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelYear
            // 
            this.labelYear.AutoSize = true;
            this.labelYear.Location = new System.Drawing.Point(12, 15);
            this.labelYear.Name = "labelYear";
            this.labelYear.Size = new System.Drawing.Size(28, 13);
            this.labelYear.TabIndex = 0;
            this.labelYear.Text = "Год:";
            // 
            // textBoxYear
            // 
            this.textBoxYear.Location = new System.Drawing.Point(112, 12);
            this.textBoxYear.MaxLength = 4;
            this.textBoxYear.Name = "textBoxYear";
            this.textBoxYear.Size = new System.Drawing.Size(50, 20);
            this.textBoxYear.TabIndex = 1;
            // 
            // labelMonth
            // 
            this.labelMonth.AutoSize = true;
            this.labelMonth.Location = new System.Drawing.Point(176, 15);
            this.labelMonth.Name = "labelMonth";
            this.labelMonth.Size = new System.Drawing.Size(43, 13);
            this.labelMonth.TabIndex = 2;
            this.labelMonth.Text = "Месяц:";
            // 
            // textBoxMonth
            // 
            this.textBoxMonth.Location = new System.Drawing.Point(225, 12);
            this.textBoxMonth.MaxLength = 2;
            this.textBoxMonth.Name = "textBoxMonth";
            this.textBoxMonth.Size = new System.Drawing.Size(40, 20);
            this.textBoxMonth.TabIndex = 3;
            // 
            // buttonSearchByDate
            // 
            this.buttonSearchByDate.Location = new System.Drawing.Point(280, 10);
            this.buttonSearchByDate.Name = "buttonSearchByDate";
            this.buttonSearchByDate.Size = new System.Drawing.Size(130, 23);
            this.buttonSearchByDate.TabIndex = 4;
            this.buttonSearchByDate.Text = "Найти по дате";
            this.buttonSearchByDate.UseVisualStyleBackColor = true;
            this.buttonSearchByDate.Click += new System.EventHandler(this.buttonSearchByDate_Click);
            // 
            // labelStation
            // 
            this.labelStation.AutoSize = true;
            this.labelStation.Location = new System.Drawing.Point(12, 44);
            this.labelStation.Name = "labelStation";
            this.labelStation.Size = new System.Drawing.Size(88, 13);
            this.labelStation.TabIndex = 5;
            this.labelStation.Text = "Номер станции:";
            // 
            // textBoxStation
            // 
            this.textBoxStation.Location = new System.Drawing.Point(112, 41);
            this.textBoxStation.MaxLength = 5;
            this.textBoxStation.Name = "textBoxStation";
            this.textBoxStation.Size = new System.Drawing.Size(153, 20);
            this.textBoxStation.TabIndex = 6;
            // 
            // buttonSearchByStation
            // 
            this.buttonSearchByStation.Location = new System.Drawing.Point(280, 39);
            this.buttonSearchByStation.Name = "buttonSearchByStation";
            this.buttonSearchByStation.Size = new System.Drawing.Size(130, 23);
            this.buttonSearchByStation.TabIndex = 7;
            this.buttonSearchByStation.Text = "Найти по станции";
            this.buttonSearchByStation.UseVisualStyleBackColor = true;
            this.buttonSearchByStation.Click += new System.EventHandler(this.buttonSearchByStation_Click);
            // 
            // listViewResult
            // 
            this.listViewResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnType,
            this.columnStationNumber,
            this.columnStationName,
            this.columnYear,
            this.columnMonth,
            this.columnSaveDate});
            this.listViewResult.FullRowSelect = true;
            this.listViewResult.HideSelection = false;
            this.listViewResult.Location = new System.Drawing.Point(12, 70);
            this.listViewResult.MultiSelect = false;
            this.listViewResult.Name = "listViewResult";
            this.listViewResult.Size = new System.Drawing.Size(610, 230);
            this.listViewResult.TabIndex = 8;
            this.listViewResult.UseCompatibleStateImageBehavior = false;
            this.listViewResult.View = System.Windows.Forms.View.Details;
            this.listViewResult.SelectedIndexChanged += new System.EventHandler(this.listViewResult_SelectedIndexChanged);
            this.listViewResult.DoubleClick += new System.EventHandler(this.listViewResult_DoubleClick);
            // 
            // columnType
            // 
            this.columnType.Text = "Тип";
            this.columnType.Width = 130;
            // 
            // columnStationNumber
            // 
            this.columnStationNumber.Text = "Номер станции";
            this.columnStationNumber.Width = 105;
            // 
            // columnStationName
            // 
            this.columnStationName.Text = "Станция";
            this.columnStationName.Width = 120;
            // 
            // columnYear
            // 
            this.columnYear.Text = "Год";
            this.columnYear.Width = 50;
            // 
            // columnMonth
            // 
            this.columnMonth.Text = "Месяц";
            this.columnMonth.Width = 50;
            // 
            // columnSaveDate
            // 
            this.columnSaveDate.Text = "Дата сохранения";
            this.columnSaveDate.Width = 150;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Enabled = false;
            this.buttonOk.Location = new System.Drawing.Point(466, 306);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 9;
            this.buttonOk.Text = "Открыть";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(547, 306);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Отмена";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // PerforationSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(634, 341);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.listViewResult);
            this.Controls.Add(this.buttonSearchByStation);
            this.Controls.Add(this.textBoxStation);
            this.Controls.Add(this.labelStation);
            this.Controls.Add(this.buttonSearchByDate);
            this.Controls.Add(this.textBoxMonth);
            this.Controls.Add(this.labelMonth);
            this.Controls.Add(this.textBoxYear);
            this.Controls.Add(this.labelYear);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PerforationSearch";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Поиск перфорации в базе данных";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelYear;
        private System.Windows.Forms.TextBox textBoxYear;
        private System.Windows.Forms.Label labelMonth;
        private System.Windows.Forms.TextBox textBoxMonth;
        private System.Windows.Forms.Button buttonSearchByDate;
        private System.Windows.Forms.Label labelStation;
        private System.Windows.Forms.TextBox textBoxStation;
        private System.Windows.Forms.Button buttonSearchByStation;
        private System.Windows.Forms.ListView listViewResult;
        private System.Windows.Forms.ColumnHeader columnType;
        private System.Windows.Forms.ColumnHeader columnStationNumber;
        private System.Windows.Forms.ColumnHeader columnStationName;
        private System.Windows.Forms.ColumnHeader columnYear;
        private System.Windows.Forms.ColumnHeader columnMonth;
        private System.Windows.Forms.ColumnHeader columnSaveDate;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
    }
}

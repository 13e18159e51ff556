using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PerfoCheck.DataAccess.Models;

namespace PerfoCheck
{
    /// <summary>
    /// Offers the report read from a file together with the versions of the same station and
    /// month already saved in the database; the one chosen is handed back as SelectedItem.
    /// </summary>
    public partial class PerforationListViewForm : Form
    {
        public PerforationListViewForm(PerfoInfo fileInfo, IList<PerfoInfo> savedInfos)
        {
            InitializeComponent();

            // The report from the file is not saved, so its date column says so.
            AddItem(fileInfo, "не сохранена (файл)");
            foreach (PerfoInfo info in savedInfos)
            {
                AddItem(info, info.SaveDate.ToString("dd.MM.yyyy HH:mm:ss"));
            }
            listViewPerfo.Items[0].Selected = true;
        }

        /// <summary>
        /// The version chosen; null until the user confirms a choice.
        /// </summary>
        public PerfoInfo SelectedItem { get; private set; }

        private void AddItem(PerfoInfo info, string saveDate)
        {
            var item = new ListViewItem(info.TypeDescription);
            item.SubItems.Add(String.Format("{0} {1}", info.StationNumber, info.StationName));
            item.SubItems.Add(saveDate);
            item.Tag = info;
            listViewPerfo.Items.Add(item);
        }

        private void Choose()
        {
            if (listViewPerfo.SelectedItems.Count == 0)
                return;
            SelectedItem = (PerfoInfo)listViewPerfo.SelectedItems[0].Tag;
            DialogResult = DialogResult.OK;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Choose();
        }

        private void listViewPerfo_DoubleClick(object sender, EventArgs e)
        {
            Choose();
        }

        private void listViewPerfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonOk.Enabled = listViewPerfo.SelectedItems.Count > 0;
        }
    }
}

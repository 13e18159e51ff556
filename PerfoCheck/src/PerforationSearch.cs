/*
 * Search dialog for picking one saved report from the database. Each search button parses its text
 * field, opens an NHibernate session for that one query and passes the result to ShowResult, which
 * fills the list and stores each record in its row's Tag. Selecting a row enables Open. Open or a
 * double-click goes through Choose, which copies the row's record to SelectedItem and closes the
 * dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PerfoCheck.DataAccess;
using PerfoCheck.DataAccess.Models;

namespace PerfoCheck
{
    /// <summary>
    /// Finds saved reports by year and month or by station number; the one chosen is handed back
    /// as SelectedItem.
    /// </summary>
    public partial class PerforationSearch : Form
    {
        public PerforationSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The record chosen; null until the user confirms a choice.
        /// </summary>
        public PerfoInfo SelectedItem { get; private set; }

        private void buttonSearchByDate_Click(object sender, EventArgs e)
        {
            // Both fields must parse. The month is parsed only when the year did, because the
            // second TryParse is skipped once the first fails.
            int year, month;
            // An empty field or one that is not a number is reported, and no query is run.
            if (!int.TryParse(textBoxYear.Text.Trim(), out year) || !int.TryParse(textBoxMonth.Text.Trim(), out month))
            {
                MessageBox.Show("Введите год и месяц числами.", "Поиск перфорации", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // ShowResult runs inside the using, so the returned list is walked while the session
            // is still open.
            using (var session = Configurator.SessionFactory.OpenSession())
            {
                ShowResult(new PerfoInfoDao(session).GetByDate(year, month));
            }
        }

        private void buttonSearchByStation_Click(object sender, EventArgs e)
        {
            int stationNumber;
            if (!int.TryParse(textBoxStation.Text.Trim(), out stationNumber))
            {
                MessageBox.Show("Введите номер станции числом.", "Поиск перфорации", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            using (var session = Configurator.SessionFactory.OpenSession())
            {
                ShowResult(new PerfoInfoDao(session).GetByStationNumber(stationNumber));
            }
        }

        private void ShowResult(IList<PerfoInfo> infos)
        {
            listViewResult.BeginUpdate();
            // Each search replaces all rows; an empty result leaves the list empty.
            listViewResult.Items.Clear();
            foreach (PerfoInfo info in infos)
            {
                var item = new ListViewItem(info.TypeDescription);
                item.SubItems.Add(info.StationNumber.ToString());
                item.SubItems.Add(info.StationName);
                item.SubItems.Add(info.Year.ToString());
                // The month always gets two digits, so 3 shows as "03".
                item.SubItems.Add(info.Month.ToString("00"));
                item.SubItems.Add(info.SaveDate.ToString("dd.MM.yyyy HH:mm:ss"));
                // The Tag carries the record itself, and Choose reads that back rather than the
                // cell texts.
                item.Tag = info;
                listViewResult.Items.Add(item);
            }
            listViewResult.EndUpdate();
            // The new rows start unselected, so Open stays off until SelectedIndexChanged turns it
            // on.
            buttonOk.Enabled = false;
        }

        private void Choose()
        {
            // With no row selected nothing happens and SelectedItem keeps its value.
            if (listViewResult.SelectedItems.Count == 0)
                return;
            SelectedItem = (PerfoInfo)listViewResult.SelectedItems[0].Tag;
            // Setting DialogResult on a modal form closes it and returns OK from ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Choose();
        }

        private void listViewResult_DoubleClick(object sender, EventArgs e)
        {
            Choose();
        }

        private void listViewResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonOk.Enabled = listViewResult.SelectedItems.Count > 0;
        }
    }
}

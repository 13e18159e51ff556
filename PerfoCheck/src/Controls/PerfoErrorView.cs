using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PerfoDataModel;

namespace PerfoCheck.Controls
{
    /// <summary>
    /// Lists the errors of the last check, one row each: the line and the message.
    /// </summary>
    public partial class PerfoErrorView : UserControl
    {
        private List<PerfoError> errors = new List<PerfoError>();

        public PerfoErrorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised when the user clicks an error; DomainObjectId is the error's line.
        /// </summary>
        public event EventHandler<DomainObjectIdEventArgs> PerfoErrorClicked;

        /// <summary>
        /// The errors shown now, in the order they are listed.
        /// </summary>
        public List<PerfoError> Errors
        {
            get { return errors; }
        }

        /// <summary>
        /// Replaces the list with these errors; an empty list clears it.
        /// </summary>
        public void ShowErrors(List<PerfoError> errors)
        {
            this.errors = errors ?? new List<PerfoError>();
            listViewErrors.BeginUpdate();
            listViewErrors.Items.Clear();
            foreach (PerfoError error in this.errors)
            {
                var item = new ListViewItem(error.DomainObjectId.ToString());
                item.SubItems.Add(error.Message);
                item.Tag = error;
                listViewErrors.Items.Add(item);
            }
            listViewErrors.EndUpdate();
        }

        private void listViewErrors_Click(object sender, EventArgs e)
        {
            if (listViewErrors.SelectedItems.Count == 0)
                return;
            var error = (PerfoError)listViewErrors.SelectedItems[0].Tag;
            PerfoErrorClicked?.Invoke(this, new DomainObjectIdEventArgs(error.DomainObjectId));
        }
    }
}

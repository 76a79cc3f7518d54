using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XenAdmin.Actions;

namespace XenAdmin.Controls
{
    /// <summary>
    /// The Logs tab: every action started in the program, newest first, with its title,
    /// description, state and start time, kept up to date while it runs.
    /// </summary>
    public partial class HistoryPanel : UserControl
    {
        private readonly Dictionary<AsyncAction, ListViewItem> rows = new Dictionary<AsyncAction, ListViewItem>();

        public HistoryPanel()
        {
            InitializeComponent();
            AsyncAction.NewAction += AsyncAction_NewAction;
            Disposed += delegate { AsyncAction.NewAction -= AsyncAction_NewAction; };
        }

        /// <summary>
        /// Raised on the thread that started the action, normally the UI thread.
        /// </summary>
        private void AsyncAction_NewAction(object sender, EventArgs e)
        {
            AsyncAction action = (AsyncAction)sender;
            Program.Invoke(this, new MethodInvoker(delegate
            {
                ListViewItem row = new ListViewItem(new string[] { "", "", "", "" });
                row.Tag = action;
                rows[action] = row;
                HistoryListView.Items.Insert(0, row);
                UpdateRow(action);
            }));
            action.Changed += action_Changed;
        }

        /// <summary>
        /// Raised on the action's worker thread.
        /// </summary>
        private void action_Changed(object sender, EventArgs e)
        {
            AsyncAction action = (AsyncAction)sender;
            if (IsDisposed)
            {
                action.Changed -= action_Changed;
                return;
            }
            Program.Invoke(this, new MethodInvoker(delegate { UpdateRow(action); }));
        }

        private void UpdateRow(AsyncAction action)
        {
            ListViewItem row;
            if (!rows.TryGetValue(action, out row))
                return;
            row.SubItems[0].Text = action.Title;
            row.SubItems[1].Text = action.Description;
            row.SubItems[2].Text = !action.IsCompleted ? ConnectionErrorMessages.HISTORY_IN_PROGRESS
                : action.Succeeded ? ConnectionErrorMessages.HISTORY_DONE : ConnectionErrorMessages.LABEL_FAILED;
            row.SubItems[3].Text = action.Started.ToString();
        }
    }
}

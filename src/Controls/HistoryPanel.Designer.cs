namespace XenAdmin.Controls
{
    partial class HistoryPanel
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
            this.HistoryListView = new System.Windows.Forms.ListView();
            this.TitleColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.DescriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.StateColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.TimeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // HistoryListView
            // 
            this.HistoryListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.TitleColumnHeader,
            this.DescriptionColumnHeader,
            this.StateColumnHeader,
            this.TimeColumnHeader});
            this.HistoryListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HistoryListView.FullRowSelect = true;
            this.HistoryListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.HistoryListView.Name = "HistoryListView";
            this.HistoryListView.View = System.Windows.Forms.View.Details;
            // 
            // TitleColumnHeader
            // 
            this.TitleColumnHeader.Text = "Title";
            this.TitleColumnHeader.Width = 220;
            // 
            // DescriptionColumnHeader
            // 
            this.DescriptionColumnHeader.Text = "Description";
            this.DescriptionColumnHeader.Width = 260;
            // 
            // StateColumnHeader
            // 
            this.StateColumnHeader.Text = "State";
            this.StateColumnHeader.Width = 90;
            // 
            // TimeColumnHeader
            // 
            this.TimeColumnHeader.Text = "Started";
            this.TimeColumnHeader.Width = 140;
            // 
            // HistoryPanel
            // 
            this.Controls.Add(this.HistoryListView);
            this.Name = "HistoryPanel";
            this.Size = new System.Drawing.Size(720, 400);
            this.ResumeLayout(false);
        }

        #endregion

        internal System.Windows.Forms.ListView HistoryListView;
        private System.Windows.Forms.ColumnHeader TitleColumnHeader;
        private System.Windows.Forms.ColumnHeader DescriptionColumnHeader;
        private System.Windows.Forms.ColumnHeader StateColumnHeader;
        private System.Windows.Forms.ColumnHeader TimeColumnHeader;
    }
}

using System.Collections;
using System.Windows.Forms;

namespace cyteVik
{
    /// <summary>
    /// Sorts the rows of a list view on the text of one column, ascending or descending.
    /// </summary>
    class ListViewItemComparer : IComparer
    {
        private int col;
        private SortOrder order;

        public ListViewItemComparer(int column, SortOrder _order)
        {
            col = column;
            order = _order;
        }

        public int Compare(object x, object y)
        {
            int r = string.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
            return order == SortOrder.Descending ? -r : r;
        }
    }
}

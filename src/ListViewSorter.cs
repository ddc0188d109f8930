/*
 * Sorts a ListView by the clicked column. The constructor hooks the view's ColumnClick event, each
 * click updates the stored column and direction and calls Sort, and Compare then orders pairs of
 * items using that state. Dispose removes the handler again.
 */
using System.Collections;
using System.Windows.Forms;

internal sealed class ListViewSorter : IComparer, System.IDisposable
{
    private ListView listView;

    private System.Collections.CaseInsensitiveComparer comparer;

    private int sortColumn;

    private System.Windows.Forms.SortOrder sortOrder;

    public ListViewSorter(ListView view)
    {
        listView = view;
        Initialize();
    }

    public int GetSortColumn()
    {
        return sortColumn;
    }

    public void SetSortColumn(int column)
    {
        sortColumn = column;
    }

    public System.Windows.Forms.SortOrder GetSortOrder()
    {
        return sortOrder;
    }

    public void SetSortOrder(System.Windows.Forms.SortOrder order)
    {
        sortOrder = order;
    }

    /// <summary>
    /// Starts on column 0 with the view's own Sorting value, so a view set to None compares
    /// everything as equal until a column is clicked.
    /// </summary>
    private void Initialize()
    {
        SetSortColumn(0);
        SetSortOrder(listView.Sorting);
        comparer = new System.Collections.CaseInsensitiveComparer();
        listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(OnColumnClick);
    }

    private void OnColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
    {
        // Clicking the current column flips Ascending to Descending and anything else, None
        // included, to Ascending; clicking another column always starts it ascending.
        if (e.Column == GetSortColumn())
        {
            if (GetSortOrder() == System.Windows.Forms.SortOrder.Ascending)
            {
                SetSortOrder(System.Windows.Forms.SortOrder.Descending);
            }
            else
            {
                SetSortOrder(System.Windows.Forms.SortOrder.Ascending);
            }
        }
        else
        {
            SetSortColumn(e.Column);
            SetSortOrder(System.Windows.Forms.SortOrder.Ascending);
        }

        listView.Sort();
    }

    public int Compare(object x, object y)
    {
        if (GetSortOrder() == System.Windows.Forms.SortOrder.None)
        {
            return 0;
        }

        ListViewItem listViewItem = (ListViewItem)x;
        ListViewItem listViewItem2 = (ListViewItem)y;
        int result;
        // Column 1 sorts by the stored MediaItem bitrate numerically, e.g. 2 before 10, rather than
        // by text; this needs both Tags set, and they must be MediaItem instances.
        if (GetSortColumn() == 1 && listViewItem.Tag != null && listViewItem2.Tag != null)
        {
            MediaItem obj = (MediaItem)listViewItem.Tag;
            MediaItem obj2 = (MediaItem)listViewItem2.Tag;
            // Bitrates are subtracted, so the sign of the difference gives the direction.
            result = obj.GetBitrate() - obj2.GetBitrate();
        }
        else
        {
            // Other columns, or column 1 when either Tag is missing, compare sub-item text
            // case-insensitively, so each item needs a sub-item at the sort column's index.
            result = comparer.Compare(listViewItem.SubItems[GetSortColumn()].Text, listViewItem2.SubItems[GetSortColumn()].Text);
        }

        // Descending negates the ascending result, e.g. a text comparison of 1 becomes -1.
        if (GetSortOrder() != System.Windows.Forms.SortOrder.Ascending)
        {
            return -result;
        }

        return result;
    }

    public void Dispose()
    {
        listView.ColumnClick -= new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
    }
}

/*
 * A read-only grid over the Datas list. A List<T> raises no change events, so RefreshData sets
 * DataSource to null and back to make the grid rebuild its rows.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin.Shared
{
    /// <summary>The grid of the leads found.</summary>
    public class Result : DataGridView
    {
        public Result()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
        }

        public List<Lead> Datas { get; } = new List<Lead>();

        public void AddData(Lead lead)
        {
            Datas.Add(lead);
            RefreshData();
        }

        public void RefreshData()
        {
            DataSource = null;
            DataSource = Datas;
        }
    }
}

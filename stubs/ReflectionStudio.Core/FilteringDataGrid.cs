// Stand-in for ReflectionStudio.Core: a plain DataGrid in place of the filtering grid.
using System.Windows.Controls;

namespace Labs.Filtering
{
    public class FilteringDataGrid : DataGrid
    {
    }
}

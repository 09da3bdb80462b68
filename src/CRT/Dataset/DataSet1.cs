/*
 * A DataSet subclass with no members of its own. The report pages fill one with named tables and
 * pass it to SetDataSource.
 */
using System.Data;

namespace BARANDRESTORENT_WPF_.CRT.Dataset {
    public class DataSet1 : DataSet {
    }
}

/*
 * Checks BaseClass on a fresh QCDB: two inserts, one select read back through SelectSql and
 * through SelectDA's adapter, and a delete that matches no row.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class BaseClassTests
{
    static string[] Rows(DataSet ds)
    {
        // Joins each row's values with "|" so that whole rows compare as plain strings.
        return ds.Tables[0].Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();
    }

    [Fact]
    public void ExecuteSqlSelectSqlAndSelectDAWorkOnQCDB()
    {
        // The test starts with no database file, so the rid values asserted below begin at 1.
        File.Delete(Path.Combine(Application.StartupPath, "QCDB.mdb"));
        var bc = new BaseClass();
        Assert.True(bc.ExecuteSQL("insert into BG (rdate, rtime, bgvalue) values ('2026/12/13', '08:15:02', '105')"));
        Assert.True(bc.ExecuteSQL("insert into BG (rdate, rtime, bgvalue) values ('2026/12/13', '09:40:11', '98')"));

        string query = "select rid as rrid,rdate,rtime, bgvalue from BG order by rid";
        DataSet ds = bc.SelectSql(query);
        Assert.Equal(new[] { "rrid", "rdate", "rtime", "bgvalue" }, ds.Tables[0].Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        Assert.Equal(new[] { "1|2026/12/13|08:15:02|105", "2|2026/12/13|09:40:11|98" }, Rows(ds));

        // A delete that affects no row is expected to return false.
        Assert.False(bc.ExecuteSQL("delete from BG where rid = 99"));

        var filled = new DataSet();
        bc.SelectDA(query).Fill(filled);
        Assert.Equal(Rows(ds), Rows(filled));
    }
}

/*
 * Runs SQL text against the Jet database file QCDB.mdb in the application's startup folder, and
 * each method builds its own OleDbConnection from the same connection string. ExecuteSQL opens and
 * closes its connection around a non-query. SelectSql fills a DataSet through an adapter. SelectDA
 * returns an unfilled adapter for the caller to fill or update.
 */
using System.Data.OleDb;
using System.Data;


public class BaseClass
{
    public BaseClass()
    {

    }

    /// <summary>
    ///执行基础SQL语句，如insert  update  delete等
    /// </summary>
    public bool ExecuteSQL(string txtSql)
    {
        // Each call opens its own connection to QCDB.mdb in the startup folder and closes it again,
        // also when ExecuteNonQuery throws.
        OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + System.Windows.Forms.Application.StartupPath + "\\QCDB.mdb");
        OleDbCommand cmd = new OleDbCommand(txtSql,conn);
        cmd.CommandType = CommandType.Text;
        conn.Open();
        int a;
        try
        {
            a = cmd.ExecuteNonQuery();
        }
        catch
        {
            conn.Close();
            throw;
        }
        // The result is true only when at least one row was affected, so an update or delete that
        // matches no rows returns false instead of throwing.
        if (a > 0)
        {
            conn.Close();
            return true;
        }
        else
        {
            conn.Close();
            return false;
        }      
    }

    /// <summary>
    ///返回DataSet集合类型  
    /// </summary>
    public DataSet SelectSql(string txtSql)
    {
        OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + System.Windows.Forms.Application.StartupPath + "\\QCDB.mdb");
        OleDbDataAdapter da = new OleDbDataAdapter(txtSql, conn);
        DataSet ds = new DataSet();
        // Fill opens the still-closed connection itself and closes it again afterwards, so no
        // explicit Open is needed here.
        da.Fill(ds);
        return ds;
    }

    /// <summary>
    ///返回Data适配器方法  可用于添加删除
    /// </summary>
    public OleDbDataAdapter SelectDA(string txtSql)
    {
        OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + System.Windows.Forms.Application.StartupPath + "\\QCDB.mdb");
        OleDbDataAdapter da = new OleDbDataAdapter(txtSql, conn);
        return da;
    }

}

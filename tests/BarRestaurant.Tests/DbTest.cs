using System;
using System.Data.OleDb;
using System.IO;
using BARANDRESTORENT_WPF_.Classes;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test gets a fresh BarRestorent.accdb in its own temporary DataDirectory, built by running
// src/Database/BarRestorent.sql statement by statement through the OleDb stand-in.
public abstract class DbTest : IDisposable
{
    protected readonly string DataDirectory = Path.Combine(Path.GetTempPath(), "barrest-" + Guid.NewGuid().ToString("N"));

    protected DbTest()
    {
        Directory.CreateDirectory(DataDirectory);
        AppDomain.CurrentDomain.SetData("DataDirectory", DataDirectory);
        File.WriteAllBytes(Path.Combine(DataDirectory, "BarRestorent.accdb"), new byte[0]);
        using var con = new OleDbConnection(new ClassConnection().Connection());
        con.Open();
        foreach (string sql in File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "BarRestorent.sql")).Replace("\r", "").Split(";\n"))
            if (sql.Trim() != "") new OleDbCommand(sql, con).ExecuteNonQuery();
    }

    public void Dispose() => Directory.Delete(DataDirectory, true);
}

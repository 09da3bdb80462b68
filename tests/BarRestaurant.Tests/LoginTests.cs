using BARANDRESTORENT_WPF_.Classes;
using Xunit;

public class LoginTests : DbTest
{
    [Fact]
    public void SeededAdminLogsInWithItsPasswordOnly()
    {
        var obj = new ClassCommand { Username = "admin", password = "admin" };
        var ds = obj.selectcreateduserid(out string error);
        Assert.Equal("admin", ds.Tables[0].Rows[0]["USERNAME1"]);

        obj.password = "wrong";
        Assert.Empty(obj.selectcreateduserid(out error).Tables[0].Rows);
    }
}

/*
 * Checks the database side of the add-in: that processDB lists the user tables with their columns
 * and keeps the password that opened a locked file, and that AccessDBAction's insert and
 * transaction calls give the expected key, -1, -2, null or error text. xUnit makes a new instance
 * for each test, so every test starts from its own two paths, whose files Dispose deletes.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Excel2AccessAddIn.Tests
{
    public class AccessTests : IDisposable
    {
        private readonly string path = Db.Create();
        private readonly string locked = Db.Create("secret");

        public void Dispose()
        {
            File.Delete(path);
            File.Delete(locked);
        }

        [Fact]
        public void ProcessDB_lists_the_user_tables_and_describes_their_columns()
        {
            AccessManager.Instance.processDB(path);

            Assert.Equal(new[] { "Orders" }, AccessManager.Instance.DatabaseTables);
            var fields = AccessManager.Instance.getTableFields("Orders");
            // The Orders columns come back in table order: ID is the autoincrement key, Customer a
            // required text column of size 50 and Quantity an optional number.
            Assert.Equal(new[] { "ID", "Customer", "Quantity" }, fields.Select(f => f.Name));
            Assert.Equal(new[] { true, false, false }, fields.Select(f => f.AutoIncrement));
            Assert.Equal(new[] { false, true, false }, fields.Select(f => f.Required));
            Assert.Equal(new[] { true, false, true }, fields.Select(f => f.IsNumeric));
            Assert.Equal(new[] { "Integer", "Var Char Unicode", "Integer" }, fields.Select(f => f.Type));
            Assert.Equal(new[] { 0, 50, 0 }, fields.Select(f => f.Size));
            // A column without a description gets this fixed text.
            Assert.Equal("No description available.", fields[1].Description);
        }

        [Fact]
        public void ProcessDB_asks_for_the_password_until_it_opens_or_is_cancelled()
        {
            // processDB is expected to keep asking after "wrong" and to open with "secret", which
            // it then keeps as currentPassword.
            Ui.Run(() => AccessManager.Instance.processDB(locked), () => Ui.Answer("wrong"), () => Ui.Answer("secret"));
            Assert.Equal(new[] { "Orders" }, AccessManager.Instance.DatabaseTables);
            Assert.Equal("secret", AccessManager.Instance.currentPassword);

            // After cancelling, an Error box is expected and DatabaseTables is emptied instead of
            // keeping the Orders found by the run before.
            Ui.Run(() => AccessManager.Instance.processDB(locked), () => Ui.Answer(null), () => Ui.Close("Error"));
            Assert.Empty(AccessManager.Instance.DatabaseTables);
        }

        [Fact]
        public void ExecuteQuery_returns_the_new_key_or_minus_two_when_the_insert_fails()
        {
            // The key is max(ID) after each insert: Ann gets 1, Bea 2.
            Assert.Equal(1, AccessDBAction.executeQuery(locked, "insert into [Orders] ([Customer]) Values ('Ann')", "ID", "[Orders]", true, "secret"));
            Assert.Equal(2, AccessDBAction.executeQuery(locked, "insert into [Orders] ([Customer]) Values ('Bea')", "ID", "[Orders]", true, "secret"));
            // An empty autoIncrement still runs the insert, so Cid is stored, but -1 comes back
            // instead of a key.
            Assert.Equal(-1, AccessDBAction.executeQuery(locked, "insert into [Orders] ([Customer]) Values ('Cid')", "", "[Orders]", true, "secret"));
            // Leaving out Customer, which is required, makes the insert fail and gives -2; so does
            // a wrong password.
            Assert.Equal(-2, AccessDBAction.executeQuery(locked, "insert into [Orders] ([Quantity]) Values ('1')", "ID", "[Orders]", true, "secret"));
            Assert.Equal(-2, AccessDBAction.executeQuery(locked, "insert into [Orders] ([Customer]) Values ('Dee')", "ID", "[Orders]", true, "wrong"));
            // Ann, Bea and Cid are the three rows stored; the two failed inserts added nothing.
            Assert.Equal(3, Db.Orders(locked).Count);
        }

        [Fact]
        public void ExecuteSilentTransaction_commits_or_rolls_back_and_returns_the_error()
        {
            Assert.Null(AccessDBAction.executeSilentTransaction(path, "insert into [Orders] ([Customer]) Values ('Ann')", ""));
            // The first statement succeeds inside the transaction but the second names a table
            // that does not exist, so the rollback undoes Bea as well and the error text names
            // that table.
            string error = AccessDBAction.executeSilentTransaction(path, "insert into [Orders] ([Customer]) Values ('Bea'); insert into [Nowhere] Values (1)", "");

            Assert.Contains("Nowhere", error);
            Assert.Equal(new[] { "1|Ann|" }, Db.Orders(path));
        }
    }
}

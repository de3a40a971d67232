using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

// Forms need one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]

namespace Excel2AccessAddIn.Tests
{
    /// <summary>
    /// Plays a user's steps in the forms that the add-in shows modally.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Plays each step on a timer tick of its own inside a message loop, as the start program
        /// runs the add-in, so that a step may open a modal form that a later step closes. Forms
        /// still open five seconds after the last step fail the run.
        /// </summary>
        public static void Run(params Action[] steps)
        {
            Queue<Action> queue = new Queue<Action>(steps);
            ApplicationContext loop = new ApplicationContext();
            Exception error = null;
            int running = 0, waited = 0;
            Action schedule = null;
            schedule = () =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    timer.Dispose();
                    if (queue.Count == 0 && running == 0)
                    {
                        loop.ExitThread();
                        return;
                    }
                    schedule();
                    if (queue.Count == 0 && ++waited == 50) Fail(new Exception("Forms left open: " + string.Join(", ", Showing())), ref error);
                    if (queue.Count == 0) return;
                    Action step = queue.Dequeue();
                    running++;
                    try { step(); }
                    catch (Exception ex) { queue.Clear(); Fail(ex, ref error); }
                    finally { running--; }
                };
                timer.Start();
            };
            schedule();
            Application.Run(loop);
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        private static void Fail(Exception ex, ref Exception error)
        {
            error = error ?? ex;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
        }

        private static IEnumerable<string> Showing()
        {
            return Application.OpenForms.Cast<Form>().Where(form => form.Visible).Select(form => form.Text);
        }

        public static Form Form(string text)
        {
            Form found = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible && form.Text == text);
            Assert.True(found != null, "No form \"" + text + "\" shows; showing: " + string.Join(", ", Showing()));
            return found;
        }

        public static void Close(string text)
        {
            Form(text).Close();
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Types the answer into the InputBox and clicks OK, or Cancel where answer is null.
        /// </summary>
        public static void Answer(string answer)
        {
            Form box = Form("Password");
            if (answer != null) box.Controls.OfType<TextBox>().Single().Text = answer;
            ((Button)(answer != null ? box.AcceptButton : box.CancelButton)).PerformClick();
        }
    }

    /// <summary>
    /// Sample databases: SQLite files as the database stand-in reads them.
    /// </summary>
    static class Db
    {
        public static string Create(string password = null)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".accdb");
            Execute(path, "CREATE TABLE Orders (ID INTEGER PRIMARY KEY AUTOINCREMENT, Customer TEXT(50) NOT NULL, Quantity INTEGER); CREATE TABLE MSysObjects (Name TEXT(255))");
            if (password != null) Execute(path, "CREATE TABLE MSysPassword (Password TEXT); INSERT INTO MSysPassword VALUES (@password)", password);
            return path;
        }

        /// <summary>
        /// The Orders rows in key order, each as "ID|Customer|Quantity".
        /// </summary>
        public static List<string> Orders(string path)
        {
            List<string> rows = new List<string>();
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + path))
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand("SELECT ID, Customer, Quantity FROM Orders ORDER BY ID", connection))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read()) rows.Add(reader.GetValue(0) + "|" + reader.GetValue(1) + "|" + reader.GetValue(2));
                }
            }
            return rows;
        }

        private static void Execute(string path, string sql, string password = null)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + path))
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand(sql, connection))
                {
                    command.Parameters.AddWithValue("@password", password);
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}

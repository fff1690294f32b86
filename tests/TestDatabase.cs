/*
 * Gives each test its own copy of the shipped SQLite database in the temp folder, opened through
 * SQLiteDBAccess. Create makes the copy, and Dispose closes the access before it deletes the file.
 */
using System;
using System.IO;
using lanvaRen.DB.BaseDAO.DB;

namespace lanvaRen.Tests
{
    /// <summary>A copy of the shipped database in a temporary file, opened as the Tool opens it.</summary>
    public sealed class TestDatabase : IDisposable
    {
        public string Path { get; }

        public SQLiteDBAccess Access { get; }

        private TestDatabase(string path)
        {
            Path = path;
            Access = new SQLiteDBAccess("Data Source=" + path);
        }

        public static TestDatabase Create()
        {
            // A new GUID on every call keeps tests from sharing or overwriting one database file.
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ectdv4-" + Guid.NewGuid().ToString("N") + ".db");
            File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "eCTDv4tool.db"), path);
            return new TestDatabase(path);
        }

        public void Dispose()
        {
            Access.Dispose();
            File.Delete(Path);
        }
    }
}

/*
 * Rebuilds the test environment in the working folder. Each back-end .mdb is recreated by feeding
 * its SQL script to the sqlite3 tool. The two .ini files are copied over the old ones, and
 * flower_main.mdb is deleted.
 */
using System.Diagnostics;
using System.IO;

namespace flower_assist_05.Tests
{
    /// <summary>Fresh back-end files from src/flower_assist_05/db/*.sql and the shipped .ini files in the working folder, and no flower_main.mdb.</summary>
    static class TestDb
    {
        public static void Reset()
        {
            string dir = Path.GetDirectoryName(typeof(TestDb).Assembly.Location);
            while (!Directory.Exists(Path.Combine(dir, "src", "flower_assist_05", "db"))) dir = Path.GetDirectoryName(dir);
            foreach (string name in new[] { "JA_Flower21_be", "JA_Flower22_be" })
            {
                File.Delete(name + ".mdb");
                string sql = Path.Combine(dir, "src", "flower_assist_05", "db", name + ".sql");
                // The old file is deleted first so the script builds on an empty file; WaitForExit
                // keeps later steps from reading a half-built one.
                using (Process p = Process.Start(new ProcessStartInfo("sqlite3", name + ".mdb \".read '" + sql + "'\"") { UseShellExecute = false }))
                    p.WaitForExit();
            }
            foreach (string ini in new[] { "flower_assist.ini", "MailDeliver.ini" })
                File.Copy(Path.Combine(dir, "src", "flower_assist_05", ini), ini, true);
            File.Delete("flower_main.mdb");
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using tordenia.os.Custom.Dalrobex;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The attendance source ClientCommunicatorDalrobex's sync loops read: the plant's PostgreSQL (through Npgsql),
    /// here a private PostgreSQL started on a free 127.0.0.1 port in a temporary folder.
    /// </summary>
    public class DalrobexTests
    {
        static string Run(string file, string args)
        {
            // PostgreSQL won't run as root: there it runs as the postgres user
            bool root = Environment.UserName == "root";
            var psi = new ProcessStartInfo(root ? "runuser" : file, root ? "-u postgres -- " + file + " " + args : args)
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, file + ": " + output);
                return output;
            }
        }

        sealed class PostgreSql : IDisposable
        {
            readonly string dir = Path.Combine(Path.GetTempPath(), "pg" + Guid.NewGuid().ToString("N"));
            public readonly int Port = PlatformStandIn.FreePort();
            // the server's programs, of whichever version the machine's postgresql package brings
            static readonly string Bin = Directory.GetDirectories("/usr/lib/postgresql").Max() + "/bin/";
            public PostgreSql()
            {
                Run("/bin/mkdir", dir);
                Run(Bin + "initdb", "-D " + dir + "/data -A trust -U att");
                Run(Bin + "pg_ctl", "-D " + dir + "/data -w -o \"-p " + Port + " -k " + dir + " -c listen_addresses=127.0.0.1\" start -l " + dir + "/log");
            }
            public void Sql(string sql) => Run("/usr/bin/psql", "-h 127.0.0.1 -p " + Port + " -U att -d postgres -v ON_ERROR_STOP=1 -c \"" + sql + "\"");
            public void Dispose()
            {
                try { Run(Bin + "pg_ctl", "-D " + dir + "/data -m immediate stop"); } catch { }
                try { Directory.Delete(dir, true); } catch { }
            }
        }

        // staff sync: the staff rows come from person_info, a departed person's quit time read as text
        [Fact]
        public void StaffAreReadFromTheAttendanceDatabase()
        {
            using (var pg = new PostgreSql())
            {
                pg.Sql("CREATE TABLE person_info (id int, job_no varchar(20), name varchar(50), belong_org varchar(50), sex int, id_card varchar(20), post_code varchar(20), is_director int, quit_time timestamp, update_time timestamp);" +
                       "INSERT INTO person_info VALUES (1, 'J1', 'N1', NULL, 1, 'C1', 'P1', 0, '2026-01-02 14:05:06', '2026-01-01 08:00:00');");
                AppSettings.Set("xphx.db.connection.string.postgreSQL", "Host=127.0.0.1;Port=" + pg.Port + ";Database=postgres;Username=att");

                var staff = DalrobexUtil.NpgSqlSavePersonInfo().Single();

                Assert.Equal("J1", staff.JobNo);
                Assert.Null(staff.BelongOrg);
                Assert.Equal("2026-01-02 14:05:06", staff.QuitTime);
            }
        }

        // a PostgreSQL that can't be reached gives no staff (the failure is logged, the sync loop goes on)
        [Fact]
        public void UnreachableAttendanceDatabaseGivesNoStaff()
        {
            AppSettings.Set("xphx.db.connection.string.postgreSQL", "Host=127.0.0.1;Port=" + PlatformStandIn.FreePort() + ";Database=att;Username=u;Password=p;Timeout=2");

            Assert.Empty(DalrobexUtil.NpgSqlSavePersonInfo());
        }
    }
}

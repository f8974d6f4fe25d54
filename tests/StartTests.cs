/*
 * Checks the program's start and clean-up: the login screen's title and device id, and the wiping
 * of local data at the end of a stocktake. It also checks a factory reset that removes the
 * program's registry key and its database file. The database path is the file beside the program's
 * assembly, so the tests check it on disk as well as through Global.
 */
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Popis_ValviVia.Forms;
using Xunit;

// Global and the registry are shared by the whole process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Popis_ValviVia.Tests
{
    public class StartTests
    {
        private static readonly string Baza = Path.Combine(Path.GetDirectoryName(typeof(Global).Assembly.Location), "popis.valvivia.sqlite");

        [Fact]
        public void LoginFormShowsVersionAndDeviceId()
        {
            using (var forma = new LoginForm())
            {
                forma.Show();
                Assert.Equal("Prijava (v1.2) - Popis | ValviVia", forma.Text);
                var id = PopisRegistry.GetUredjajId();
                // The device id is expected to be 10 characters long and to be shown on the login
                // screen's label.
                Assert.Equal(10, id.Length);
                Assert.Equal("ID uređaja: " + id, Pomoc.Nadji<System.Windows.Forms.Label>(forma, "labelSn").Text);
            }
        }

        [Fact]
        public void DatabaseBesideExeIsWipedAtEndOfStocktake()
        {
            using (new Server())
            {
                // The Server helper wipes the local data on creation and the database file is
                // expected to exist after that. One asset is then stored as counted, so the wipe
                // has a row to remove.
                Assert.True(File.Exists(Baza));
                Global.Web.DobaviPodatkeWeb();
                var os = Global.OsnovnaSredstva.OsnovnaSredstva.First();
                os.Skenirao = "pera";
                Global.OsnovnaSredstva.DodajPopisanoOsnovnoSredstvo(os);
            }

            // The wipe is expected to reset the stocktake id to 0, empty the lists in memory and
            // leave no rows in any of the three tables.
            Global.ObrisiPrethodnePodatke();

            Assert.Equal(0, Global.PodaciPopisa.PopisId);
            Assert.Empty(Global.Lokacije.Lokacije);
            Assert.Empty(Global.OsnovnaSredstva.OsnovnaSredstva);
            using (var conn = new SQLiteConnection(Global.SQLiteDb.DbConn))
            {
                conn.Open();
                foreach (var tabela in new[] { "podaci_popisa", "lokacije", "osnovnasredstva" })
                {
                    using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM " + tabela, conn))
                        Assert.Equal(0L, cmd.ExecuteScalar());
                }
            }
        }

        [Fact]
        public void FactoryResetLeavesNoKeyAndNoDatabase()
        {
            PopisRegistry.GetUredjajId();
            Global.ObrisiPrethodnePodatke();

            // After the reset the program's registry key is expected to be gone and the database
            // file deleted.
            PopisRegistry.DeleteRegistryKeys();
            Global.SQLiteDb.KillDb();

            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\TalnoTor"));
            Assert.False(File.Exists(Baza));
        }
    }
}

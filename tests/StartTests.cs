using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Popis_ValviVia;
using Popis_ValviVia.Forms;
using Xunit;

// Global and the registry are shared by the whole process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Popis_ValviVia.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoginFormShowsVersionAndDeviceId()
        {
            using (var form = new LoginForm())
            {
                form.Show();
                Assert.Equal("Prijava (v1.2) - Popis | ValviVia", form.Text);
                var id = PopisRegistry.GetUredjajId();
                Assert.Equal(10, id.Length);
                Assert.Equal("ID uređaja: " + id, form.Controls.Find("labelSn", true).Single().Text);
            }
        }

        [Fact]
        public void DatabaseBesideExeIsMadeAndEmptied()
        {
            var file = Path.Combine(Path.GetDirectoryName(typeof(Global).Assembly.Location), "popis.valvivia.sqlite");
            Global.PodaciPopisa.SnimiPodatkePopisa(7, "admin");
            Assert.True(File.Exists(file));

            Global.ObrisiPrethodnePodatke();

            using (var conn = new SQLiteConnection(Global.SQLiteDb.DbConn))
            {
                conn.Open();
                foreach (var table in new[] { "podaci_popisa", "lokacije", "osnovnasredstva" })
                {
                    using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM " + table, conn))
                        Assert.Equal(0L, cmd.ExecuteScalar());
                }
            }
        }
    }
}

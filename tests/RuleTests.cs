/*
 * Checks the rules behind the lookups and local storage of locations and assets. Each test starts
 * from data freshly downloaded in the constructor, and the Server helper wipes the local data
 * before that download. xUnit builds a new instance for every test, so each test starts from the
 * same downloaded state even though Global is shared. The Red helper reads a stored asset row
 * straight from SQLite, so it can be compared with what the test set on the objects.
 */
using System;
using System.Data.SQLite;
using Xunit;

namespace Popis_ValviVia.Tests
{
    /// <summary>
    /// The rules that the counting screens rest on, on downloaded data.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// The server is stopped before any test body runs, so each test here works only on what
        /// was stored locally.
        /// </summary>
        public RuleTests()
        {
            using (new Server())
                Global.Web.DobaviPodatkeWeb();
        }

        /// <summary>
        /// A location marked processed is expected to vanish from the lookup with the flag false
        /// and to stay found with the flag true. It comes back with the flag false once it is the
        /// last scanned location.
        /// </summary>
        [Fact]
        public void ProcessedLocationIsFoundOnlyInAdminModeOrWhenLastScanned()
        {
            var l01 = Global.Lokacije.PronadjiLokaciju("L01", false);
            l01.Obradjeno = true;

            Assert.Null(Global.Lokacije.PronadjiLokaciju("L01", false));
            Assert.Same(l01, Global.Lokacije.PronadjiLokaciju("L01", true));
            Global.PodaciPopisa.PoslednjaSkeniranaLokacijaId = l01.Id;
            Assert.Same(l01, Global.Lokacije.PronadjiLokaciju("L01", false));
        }

        /// <summary>
        /// Giving the asset a scanner name counts it. The plain lookup then skips it, while the
        /// flag true still returns the same object.
        /// </summary>
        [Fact]
        public void CountedAssetIsFoundAgainOnlyWhenAskedFor()
        {
            var os = Global.OsnovnaSredstva.PronadjiOsnovnoSredstvo("1001", false);
            os.Skenirao = "pera";

            Assert.Null(Global.OsnovnaSredstva.PronadjiOsnovnoSredstvo("1001", false));
            Assert.Same(os, Global.OsnovnaSredstva.PronadjiOsnovnoSredstvo("1001", true));
        }

        [Fact]
        public void CountedAssetIsStoredWithItsNoteOnOneLineAndQueuedAgain()
        {
            var os = Global.OsnovnaSredstva.PronadjiOsnovnoSredstvo("1001", false);
            os.Skenirao = "O'Neil";
            os.Napomena = " levo" + Environment.NewLine + "\"staro\" i 'novo' ";
            Global.OsnovnaSredstva.DodajPopisanoOsnovnoSredstvo(os);
            // The note, a leading space plus a line break plus quoted text, is expected to be
            // stored trimmed with the break turned into a space. Its quotes and the apostrophe in
            // the scanner name stay as given, and poslato is 0.
            Assert.Equal((false, "levo \"staro\" i 'novo'", "O'Neil", 0L), Red(os.Id));

            // After the asset is marked sent, saving it again with a blank note is expected to
            // store NULL rather than an empty string. Poslato goes back to 0, so the asset is
            // queued for the next upload.
            Global.OsnovnaSredstva.PostaviPoslataOsnovnaSredstva();
            os.Napomena = " ";
            Global.OsnovnaSredstva.DodajPopisanoOsnovnoSredstvo(os);
            Assert.Equal((true, "", "O'Neil", 0L), Red(os.Id));
        }

        /// <summary>
        /// Unsent data is expected to follow the objects' properties directly: setting Skenirao
        /// alone makes it true without any store call, and setting Poslato clears it again.
        /// </summary>
        [Fact]
        public void OnlyCountedUnsentAssetsAreUnsentData()
        {
            Assert.False(Global.PostojeNeposlatiPodaci());
            var os = Global.OsnovnaSredstva.PronadjiOsnovnoSredstvo("1001", false);
            os.Skenirao = "pera";
            Assert.True(Global.PostojeNeposlatiPodaci());
            os.Poslato = true;
            Assert.False(Global.PostojeNeposlatiPodaci());
        }

        /// <summary>
        /// Napomena IS NULL comes back from SQLite as an integer 0 or 1. COALESCE turns a NULL note
        /// into an empty string so GetString can read it, and poslato is likewise read as an
        /// integer.
        /// </summary>
        private static (bool NapomenaNull, string Napomena, string Skenirao, long Poslato) Red(int id)
        {
            using (var conn = new SQLiteConnection(Global.SQLiteDb.DbConn))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("SELECT napomena IS NULL, COALESCE(napomena, ''), skenirao, poslato FROM osnovnasredstva WHERE id = @id", conn))
                {
                    cmd.Parameters.AddWithValue("@id", id);
                    using (var reader = cmd.ExecuteReader())
                    {
                        reader.Read();
                        return (reader.GetInt64(0) == 1, reader.GetString(1), reader.GetString(2), reader.GetInt64(3));
                    }
                }
            }
        }
    }
}

/*
 * Holds the program's shared state: the web and database objects, the signed-in user, admin mode
 * and the three data sets. The static constructor builds all of them once, on first use of Global.
 * ObrisiPrethodnePodatke rebuilds them on an emptied database.
 */
using System.Linq;
using System.Windows.Forms;

namespace Popis_ValviVia
{
    public static class Global
    {
        public enum WebResponseStatus
        {
            Ok,
            NijeZapocetPopis,
            OtvorenJeNoviPopis,
            NovaVerzijaTerminalSoftvera,
        }
        public static Web Web;
        public static SQLiteDb SQLiteDb;
        public static string Korisnik { get; set; }
        public static bool AdminMode { get; set; }
        public static PodaciPopisaOs PodaciPopisa { get; set; }
        public static LokacijeOs Lokacije { get; set; }
        public static OsnovnaSredstvaOs OsnovnaSredstva { get; set; }

        static Global()
        {
            InitGlobal(false);
        }
        public static void InitGlobal(bool recreateDb)
        {
            Cursor.Current = Cursors.WaitCursor;

            Web = new Web();
            SQLiteDb = new SQLiteDb();

            if (recreateDb)
            {
                // Deleting the file makes the next SQLiteDb constructor find it missing and
                // recreate the empty tables.
                SQLiteDb.KillDb();
                SQLiteDb = new SQLiteDb();
            }
            PodaciPopisa = new PodaciPopisaOs();
            Lokacije = new LokacijeOs();
            OsnovnaSredstva = new OsnovnaSredstvaOs();

            Cursor.Current = Cursors.Default;
        }

        public static void ObrisiPrethodnePodatke()
        {
            Global.InitGlobal(true);
        }

        public static bool PostojeNeposlatiPodaci()
        {
            // An item counts only once it has been scanned (Skenirao not null or empty) and not
            // yet sent. For example, an item with an empty Skenirao and Poslato false is not
            // counted.
            return OsnovnaSredstva.OsnovnaSredstva.Any(ps => ps.Poslato == false && !string.IsNullOrEmpty(ps.Skenirao));
        }
    }
}

/*
 * Loads fixed assets and locations from a local SQLite database into in-memory lists, finds
 * records in those lists, and writes scan results, downloaded data and status flags back.
 * OsnovnaSredstvaOs and LokacijeOs fill their lists in their constructors, and each read opens its
 * own connection from Global.SQLiteDb.DbConn. Writes build SQL text by concatenation and hand it
 * to Global.SQLiteDb, with each text value first passed through SqlTekst.Navodnici. Lookups search
 * only the loaded lists, so a database write shows up in a lookup only after the matching Ucitaj
 * method runs again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Data.SQLite;

namespace Popis_ValviVia
{
    internal static class SqlTekst
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null is returned as null.
        /// </summary>
        public static string Navodnici(string vrednost)
        {
            return vrednost == null ? null : vrednost.Replace("'", "''");
        }
    }

    public class OsnovnaSredstvaOs
    {
        public List<TerminalOsnovnaSredstva> OsnovnaSredstva { get; set; }

        public OsnovnaSredstvaOs()
        {
            UcitajOsnovnaSredstva();
        }

        public void UcitajOsnovnaSredstva()
        {
            try
            {
                OsnovnaSredstva = new List<TerminalOsnovnaSredstva>();

                using (var conn = new SQLiteConnection(Global.SQLiteDb.DbConn))
                {
                    conn.Open();
                    using (var dbCmd = new SQLiteCommand(
                        "SELECT id, inventarni_broj, lokacija_id, naziv, skenirao, napomena, poslato, inventarni_broj || ' - ' || naziv, sken_rb FROM osnovnasredstva;", conn))
                    {
                        // A DBNull text column turns into an empty string through ToString, so an
                        // unscanned asset has Skenirao equal to "". A DBNull in any column read
                        // with Convert.ToInt32 throws instead.
                        SQLiteDataReader reader = dbCmd.ExecuteReader();
                        while (reader.Read())
                        {
                            // Column 7 is the number and name joined in SQL as "number - name". In
                            // SQLite, if either part is NULL the whole value is NULL, which gives
                            // "" here.
                            OsnovnaSredstva.Add(new TerminalOsnovnaSredstva
                            {
                                Id = Convert.ToInt32(reader[0]),
                                InventarniBroj = reader[1].ToString(),
                                LokacijaId = Convert.ToInt32(reader[2]),
                                Naziv = reader[3].ToString(),
                                Skenirao = reader[4].ToString(),
                                Napomena = reader[5].ToString(),
                                Poslato = Convert.ToInt32(reader[6]) == 1,
                                InvBrojNaziv = reader[7].ToString(),
                                SkenRb = Convert.ToInt32(reader[8])
                            });
                        }
                        reader.Close();
                    }
                    conn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns only the rows that are scanned but not yet sent, that is poslato = 0 and
        /// skenirao neither NULL nor empty. Only Id, LokacijaId, Skenirao and Napomena are filled
        /// on each returned item.
        /// </summary>
        public List<TerminalOsnovnaSredstva> UcitajOsnovnaSredstvaZaSlanje()
        {
            try
            {
                var os = new List<TerminalOsnovnaSredstva>();

                using (var conn = new SQLiteConnection(Global.SQLiteDb.DbConn))
                {
                    conn.Open();
                    using (var dbCmd = new SQLiteCommand(
                        "SELECT id, lokacija_id, skenirao, napomena FROM osnovnasredstva WHERE poslato = 0 AND COALESCE(skenirao, '') <> '';", conn))
                    {
                        SQLiteDataReader reader = dbCmd.ExecuteReader();
                        while (reader.Read())
                        {
                            os.Add(new TerminalOsnovnaSredstva
                            {
                                Id = Convert.ToInt32(reader[0]),
                                LokacijaId = Convert.ToInt32(reader[1]),
                                Skenirao = reader[2].ToString(),
                                Napomena = reader[3].ToString()
                            });
                        }
                        reader.Close();
                    }
                    conn.Close();
                }

                return os;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Matches on the exact inventory number. Without ucitajVecPopisano, a match that already
        /// has a scanner recorded is ignored, so the method returns null. SingleOrDefault throws if
        /// more than one item matches.
        /// </summary>
        public TerminalOsnovnaSredstva PronadjiOsnovnoSredstvo(string inventarniBroj, bool ucitajVecPopisano)
        {
            if (!ucitajVecPopisano)
                return OsnovnaSredstva.SingleOrDefault(x => x.InventarniBroj == inventarniBroj && string.IsNullOrEmpty(x.Skenirao));
            else
                return OsnovnaSredstva.SingleOrDefault(x => x.InventarniBroj == inventarniBroj);
        }

        /// <summary>
        /// Napomena must not be null. Environment.NewLine is replaced by a space and the ends are
        /// trimmed, so "a\r\nb " on Windows becomes "a b". An empty result is stored as SQL NULL.
        /// The update marks the row unsent again by setting poslato = 0, so it comes back from
        /// UcitajOsnovnaSredstvaZaSlanje.
        /// </summary>
        public void DodajPopisanoOsnovnoSredstvo(TerminalOsnovnaSredstva osnovnoSredstvo)
        {
            var napomena = osnovnoSredstvo.Napomena.Replace(Environment.NewLine, " ").Trim();

            Global.SQLiteDb.ExecuteNonQuery("UPDATE osnovnasredstva SET lokacija_id = " + osnovnoSredstvo.LokacijaId +
                ", skenirao = '" + SqlTekst.Navodnici(osnovnoSredstvo.Skenirao) +
                "', napomena = " + (string.IsNullOrEmpty(napomena) ? "NULL" : "'" + SqlTekst.Navodnici(napomena) + "'") +
                ", poslato = 0, sken_rb = " + osnovnoSredstvo.SkenRb +
                " WHERE id = " + osnovnoSredstvo.Id + ";");
        }

        public void SnimiOsnovnaSredstvaWeb(List<TerminalOsnovnaSredstva> osnovnaSredstva)
        {
            var statements = new List<string>();
            foreach (var os in osnovnaSredstva)
            {
                // INSERT OR REPLACE deletes an existing row with the same id and inserts a new
                // one. Columns not listed here, such as skenirao, napomena, poslato and sken_rb,
                // therefore take their column defaults instead of keeping earlier values.
                statements.Add("INSERT OR REPLACE INTO osnovnasredstva (id, inventarni_broj, naziv, lokacija_id) VALUES (" +
                    os.Id + ", '" + SqlTekst.Navodnici(os.InventarniBroj) + "', '" + SqlTekst.Navodnici(os.Naziv) + "', " + os.LokacijaId + ");");
            }
            Global.SQLiteDb.ExecuteNonQueryBatch(statements);
        }

        public void PostaviPoslataOsnovnaSredstva()
        {
            // In memory, every loaded item is flagged as sent. In the database, only rows with a
            // non-empty skenirao get poslato = 1.
            foreach (TerminalOsnovnaSredstva os in Global.OsnovnaSredstva.OsnovnaSredstva)
                os.Poslato = true;
            Global.SQLiteDb.ExecuteNonQuery("UPDATE osnovnasredstva SET poslato = 1 WHERE COALESCE(skenirao, '') <> '';");
        }
    }

    public class LokacijeOs
    {
        public List<TerminalLokacije> Lokacije { get; set; }

        public LokacijeOs()
        {
            UcitajLokacije();
        }

        public void UcitajLokacije()
        {
            try
            {
                Lokacije = new List<TerminalLokacije>();

                using (var conn = new SQLiteConnection(Global.SQLiteDb.DbConn))
                {
                    conn.Open();
                    using (var dbCmd = new SQLiteCommand(
                        "SELECT id, sifra, naziv, dodeljeno, obradjeno, sifra || ' - ' || naziv FROM lokacije ORDER BY sifra, naziv;", conn))
                    {
                        SQLiteDataReader reader = dbCmd.ExecuteReader();
                        while (reader.Read())
                        {
                            Lokacije.Add(new TerminalLokacije
                            {
                                Id = Convert.ToInt32(reader[0]),
                                Sifra = reader[1].ToString(),
                                Naziv = reader[2].ToString(),
                                Dodeljeno = Convert.ToInt32(reader[3]) == 1,
                                Obradjeno = Convert.ToInt32(reader[4]) == 1,
                                SifraNaziv = reader[5].ToString()
                            });
                        }
                        reader.Close();
                    }
                    conn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void SnimiLokacijeWeb(List<TerminalLokacije> lokacije)
        {
            var statements = new List<string>();
            foreach (var lok in lokacije)
            {
                // Obradjeno is not among the written columns, so a replaced location row gets the
                // column default for obradjeno.
                statements.Add("INSERT OR REPLACE INTO lokacije (id, sifra, naziv, dodeljeno) VALUES (" +
                    lok.Id + ", '" + SqlTekst.Navodnici(lok.Sifra) + "', '" + SqlTekst.Navodnici(lok.Naziv) + "', " + (lok.Dodeljeno ? 1 : 0) + ");");
            }
            Global.SQLiteDb.ExecuteNonQueryBatch(statements);
        }

        public void SnimiLokacijaObradjena(TerminalLokacije lokacija)
        {
            // This changes only the database row. The Obradjeno flag on the in-memory list stays
            // the same until UcitajLokacije runs again.
            Global.SQLiteDb.ExecuteNonQuery("UPDATE lokacije SET obradjeno = 1 WHERE id = " + lokacija.Id + ";");
        }

        public TerminalLokacije PronadjiLokaciju(string sifra, bool adminMode)
        {
            // The code must match exactly. Outside admin mode, a processed location is returned
            // only if it is the last scanned location. For example, with Obradjeno true and Id 5,
            // the lookup succeeds when PoslednjaSkeniranaLokacijaId is 5 and returns null when it
            // is 7.
            return Lokacije.SingleOrDefault(l => l.Sifra == sifra && (adminMode || !l.Obradjeno || l.Id == Global.PodaciPopisa.PoslednjaSkeniranaLokacijaId));
        }
    }
}

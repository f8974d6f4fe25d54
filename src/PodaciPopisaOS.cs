/*
 * Loads the podaci_popisa data into properties as soon as the object is constructed, and writes it
 * back through Global.SQLiteDb. SnimiPodatkePopisa always writes the row with id 1 using INSERT OR
 * REPLACE. SQLite's REPLACE deletes the old row and inserts a new one, so
 * poslednja_skenirana_lokacija_id falls back to its default of 0 on every save.
 * SnimiPoslednjuSkeniranuLokaciju then sets that column separately.
 */
using System;
using System.Data.SQLite;

namespace Popis_ValviVia
{
    public class PodaciPopisaOs
    {
        public int PopisId { get; set; }

        public string AdminLozinka { get; set; }

        public string DatumVreme { get; set; }

        public int PoslednjaSkeniranaLokacijaId { get; set; }

        /// <summary>
        /// Constructing the object opens a database connection, and any read error propagates out
        /// of the constructor.
        /// </summary>
        public PodaciPopisaOs()
        {
            UcitajPodatkePopisa();
        }

        /// <summary>
        /// Učitavanje podataka o popisu
        /// </summary>
        public void UcitajPodatkePopisa()
        {
            try
            { 
                using (var conn = new SQLiteConnection(Global.SQLiteDb.DbConn))
                {
                    conn.Open();

                    using (var cmd = new SQLiteCommand("SELECT popis_id, admin_lozinka, datum_vreme, poslednja_skenirana_lokacija_id FROM podaci_popisa", conn))
                    {
                        var sqLiteDataReader = cmd.ExecuteReader();
                        // With several rows the last one read wins; with no rows every property
                        // keeps its default (0 or null).
                        while (sqLiteDataReader.Read())
                        {
                            // Convert.ToInt32 throws InvalidCastException if this column holds
                            // NULL.
                            PopisId = Convert.ToInt32(sqLiteDataReader[0]);
                            AdminLozinka = sqLiteDataReader[1].ToString();
                            DatumVreme = sqLiteDataReader[2].ToString();
                            // The column is NOT NULL with a default of 0, so a session with no
                            // scanned location reads as 0.
                            PoslednjaSkeniranaLokacijaId = Convert.ToInt32(sqLiteDataReader[3]);
                        }
                        sqLiteDataReader.Close();
                    }

                    conn.Close();
                }
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace; the catch adds no handling of its own.
                throw;
            }

        }
        /// <summary>
        /// Snimanje podataka o popisu
        /// </summary>
        public void SnimiPodatkePopisa(int popisId, string adminLozinka)
        {           
            // Single quotes in the password are doubled and null becomes an empty string, so
            // popisId 5 with password a'b yields VALUES (1, 5, 'a''b', ...). The timestamp is
            // local time stored as text in dd.MM.yyyy HH:mm form.
            Global.SQLiteDb.ExecuteNonQuery("INSERT OR REPLACE INTO podaci_popisa (id, popis_id, admin_lozinka, datum_vreme) " +
                                            "VALUES (1, " + popisId + ", '" + (adminLozinka ?? "").Replace("'", "''") + "', '" + DateTime.Now.ToString("dd.MM.yyyy HH:mm") + "');");           
        }

        /// <summary>
        /// Snimanje id lokacije koji je poslednji skeniran u tabeli podataka o popisu
        /// </summary>
        public void SnimiPoslednjuSkeniranuLokaciju(int lokacijaId)
        {
            // There is no WHERE clause, so every row is updated; on an empty table nothing is
            // stored.
            Global.SQLiteDb.ExecuteNonQuery("UPDATE podaci_popisa SET poslednja_skenirana_lokacija_id = " + lokacijaId + ";");
        }     
    }
}

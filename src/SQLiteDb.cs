/*
 * Owns one SQLite file in the program's folder. The constructor creates the file with three empty
 * tables when it is missing, and callers then run statements through methods that each open and
 * close their own connection. The batch method wraps its statements in one transaction, while the
 * single-statement method runs without one. KillDb only removes the file; a new instance is needed
 * to create it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Data.SQLite;

namespace Popis_ValviVia
{
    public class SQLiteDb
    {
        /// <summary>
        /// Location gives the assembly's path, so the database sits in the program folder.
        /// </summary>
        private string FilePathDb = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "popis.valvivia.sqlite");
        /// <summary>
        /// Built from the same path as FilePathDb but computed separately, so both must change
        /// together.
        /// </summary>
        public string DbConn = $"Data Source={Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "popis.valvivia.sqlite")}";
        public SQLiteDb()
        {
            ClearSQLiteCommandConnectionHelper.Initialize();
            // An existing file is kept as it is, even if its tables differ from those RecreateDb
            // makes.
            if (!FileManipulation.PostojiDatoteka(FilePathDb))
            {
                RecreateDb();
            }
        }

        public void ExecuteNonQueryBatch(List<string> sqlBatch)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(DbConn))
                {
                    conn.Open();
                    // All statements share one transaction and one command. If any statement
                    // fails, the exception leaves before Commit, and disposing the uncommitted
                    // transaction rolls back the earlier statements. An empty list commits an
                    // empty transaction.
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.Transaction = transaction;

                            foreach (var sql in sqlBatch)
                            {
                                cmd.CommandText = sql;
                                cmd.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void ExecuteNonQuery(string sql)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(DbConn))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        // With no transaction, SQLite commits this statement on its own as soon as
                        // it runs.
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
                    conn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void KillDb()
        {
            try
            {
                FileManipulation.ObrisiDatoteku(FilePathDb);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void RecreateDb()
        {
            try
            {
                // Removing any old file first ensures the tables are created in a fresh file.
                KillDb();
                // Creates SQLite DB under filepath, including tables
                SQLiteConnection.CreateFile(FilePathDb);

                List<string> sqlBatch = new List<string>();
                // The flag-like columns dodeljeno, obradjeno and poslato are INTEGER with default
                // 0. datum_vreme has no default, so every insert into podaci_popisa must supply
                // it.
                sqlBatch.Add("CREATE TABLE podaci_popisa (id INTEGER PRIMARY KEY, popis_id INTEGER NOT NULL DEFAULT 0, admin_lozinka TEXT, datum_vreme TEXT NOT NULL, poslednja_skenirana_lokacija_id INTEGER NOT NULL DEFAULT 0);");
                sqlBatch.Add("CREATE TABLE lokacije (id INTEGER PRIMARY KEY, sifra TEXT NOT NULL, naziv TEXT NOT NULL, dodeljeno INTEGER NOT NULL DEFAULT 0, obradjeno INTEGER NOT NULL DEFAULT 0);");
                sqlBatch.Add("CREATE TABLE osnovnasredstva (id INTEGER PRIMARY KEY, inventarni_broj TEXT NOT NULL, naziv TEXT NOT NULL, lokacija_id INTEGER NOT NULL, sken_rb INTEGER NOT NULL DEFAULT 0, skenirao TEXT, napomena TEXT, poslato INTEGER NOT NULL DEFAULT 0);");
                ExecuteNonQueryBatch(sqlBatch);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

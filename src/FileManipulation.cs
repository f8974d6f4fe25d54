/*
 * Stores objects as JSON text in files and reads them back, and offers small file helpers: an
 * existence test, a creation date as text, and a delete that skips missing files. Each read or
 * write opens and closes its own reader or writer within one call.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace Popis_ValviVia
{
    public static class FileManipulation
    {
        public static void Snimi<T>(string filePath, T objectToWrite) where T : new()
        {
            // False makes StreamWriter overwrite any existing file. Serialization runs before the
            // file is opened, so a serialization error leaves the old file unchanged.
            const bool append = false;
            TextWriter writer = null;
            try
            {
                var contentsToWriteToFile = JsonConvert.SerializeObject(objectToWrite);
                writer = new StreamWriter(filePath, append);
                writer.Write(contentsToWriteToFile);
            }
            finally
            {
                writer?.Close();
            }
        }
        public static T Ucitaj<T>(string filePath) where T : new()
        {
            TextReader reader = null;
            try
            {
                reader = new StreamReader(filePath);
                var fileContents = reader.ReadToEnd();
                return JsonConvert.DeserializeObject<T>(fileContents);
            }
            finally
            {
                reader?.Close();
            }
        }

        public static bool PostojiDatoteka(string filePath)
        {
            return File.Exists(filePath);
        }

        public static string GetDatotekaDatumVreme(string filePath)
        {
            try
            {
                // The quoted dots are literal, so the separator is always a period whatever the
                // culture. A missing file yields the fixed text 01.01.1900 instead of throwing.
                return PostojiDatoteka(filePath) ? File.GetCreationTime(filePath).ToString("dd'.'MM'.'yyyy") : "01.01.1900";
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void ObrisiDatoteku(string filePath)
        {
            try
            {
                if (PostojiDatoteka(filePath))
                    File.Delete(filePath);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

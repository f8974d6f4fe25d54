/*
 * Plain data classes with settable properties: rows for locations and fixed assets, and request
 * and response shapes built around them. Both request classes inherit firm, password and serial
 * number from BaseTerminal, so every request carries those three values.
 */
using System.Collections.Generic;

namespace Popis_ValviVia
{
    public class BaseTerminal
    {
        public string Firma { get; set; }
        public string TerminalLozinka { get; set; }
        public string SerijskiBroj { get; set; }
    }

    /// <summary>
    /// Wraps an error's code and message under a single ResponseStatus property.
    /// </summary>
    public class ResponseError
    {
        public ResponseStatus ResponseStatus { get; set; }
    }

    public class ResponseStatus
    {
        public string ErrorCode { get; set; }
        public string Message { get; set; }
    }

    public class TerminalLokacije
    {
        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        /// <summary>
        /// The lokacije table that SQLiteDb creates stores this flag and Obradjeno as INTEGER
        /// columns that default to 0.
        /// </summary>
        public bool Dodeljeno { get; set; }
        public bool Obradjeno { get; set; }
        public string SifraNaziv { get; set; }
    }

    public class TerminalOsnovnaSredstva
    {
        public int Id { get; set; }
        public string InventarniBroj { get; set; }
        public string Naziv { get; set; }
        /// <summary>
        /// Matches the lokacija_id column of the osnovnasredstva table that SQLiteDb creates.
        /// </summary>
        public int LokacijaId { get; set; }
        /// <summary>
        /// Global.PostojeNeposlatiPodaci treats an item as unsent when this is non-empty and
        /// Poslato is false.
        /// </summary>
        public string Skenirao { get; set; }
        public string Napomena { get; set; }
        public string InvBrojNaziv { get; set; }
        public bool Poslato { get; set; }
        public int SkenRb { get; set; }
    }

    #region Request/Response modeli
    //baseTerminalRequest
    public class PosaljiPodatkeTerminaluRequest : BaseTerminal
    {

    }

    public class PosaljiPodatkeTerminaluResponse
    {
        public int PopisId { get; set; }
        public string AdminLozinka { get; set; }
        public int TerminalVerzija { get; set; }
        public List<TerminalLokacije> Lokacije { get; set; }
        public List<TerminalOsnovnaSredstva> OsnovnaSredstva { get; set; }
    }

    public class ObradiPodatkeTerminalaRequest : BaseTerminal
    {
        public int PopisId { get; set; }
        public List<TerminalOsnovnaSredstva> OsnovnaSredstva { get; set; }
    }

    public class ObradiPodatkeTerminalaResponse
    {
    }
    #endregion
}

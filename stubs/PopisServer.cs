// Stand-in for the stocktake server: answers the terminal's download (/terminal/podaci/) and upload
// (/terminal/obradjeniPodaci) from a JSON data file, and writes the uploaded counts back to it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Popis_ValviVia;

namespace PopisServer
{
    public class LokacijaServera : TerminalLokacije
    {
        /// <summary>
        /// Device ids (SerijskiBroj) of the terminals the location is assigned to.
        /// </summary>
        public List<string> Uredjaji { get; set; } = new List<string>();
    }

    public class PodaciServera
    {
        public string Firma { get; set; }
        public string TerminalLozinka { get; set; }
        public int TerminalVerzija { get; set; }
        public string AdminLozinka { get; set; }
        /// <summary>
        /// The open stocktake; 0 when none is open.
        /// </summary>
        public int PopisId { get; set; }
        public List<LokacijaServera> Lokacije { get; set; } = new List<LokacijaServera>();
        public List<TerminalOsnovnaSredstva> OsnovnaSredstva { get; set; } = new List<TerminalOsnovnaSredstva>();
    }

    public class PopisServer
    {
        private readonly string _datoteka;
        private readonly HttpListener _listener = new HttpListener();

        public PopisServer(string datoteka, int port)
        {
            _datoteka = datoteka;
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Upotreba: mono PopisServer.exe PODACI.json PORT");
                Environment.Exit(2);
            }
            new PopisServer(args[0], int.Parse(args[1])).Start();
            Console.WriteLine("Server popisa: http://127.0.0.1:" + args[1] + "/api, podaci: " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try
                    {
                        ctx = _listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    Obradi(ctx);
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Obradi(HttpListenerContext ctx)
        {
            int status = 200;
            object odgovor;
            try
            {
                string telo;
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    telo = reader.ReadToEnd();

                var podaci = FileManipulation.Ucitaj<PodaciServera>(_datoteka);
                var terminal = JsonConvert.DeserializeObject<BaseTerminal>(telo);
                if (!Prijavljen(podaci, terminal))
                {
                    status = 401;
                    odgovor = Greska("Unauthorized", "Neispravna firma ili lozinka terminala.");
                }
                else
                {
                    switch (ctx.Request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant())
                    {
                        case "/api/terminal/podaci":
                            odgovor = PodaciZaTerminal(podaci, terminal.SerijskiBroj);
                            break;
                        case "/api/terminal/obradjenipodaci":
                            var zahtev = JsonConvert.DeserializeObject<ObradiPodatkeTerminalaRequest>(telo);
                            if (podaci.PopisId == 0 || zahtev.PopisId != podaci.PopisId)
                            {
                                status = 400;
                                odgovor = Greska("PopisNijeOtvoren", "Popis " + zahtev.PopisId + " nije otvoren.");
                            }
                            else
                            {
                                ZapisiPopisano(podaci, zahtev.OsnovnaSredstva);
                                odgovor = new ObradiPodatkeTerminalaResponse();
                            }
                            break;
                        default:
                            status = 404;
                            odgovor = Greska("NotFound", "Nepoznat poziv " + ctx.Request.Url.AbsolutePath);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                status = 500;
                odgovor = Greska("ServerError", ex.Message);
            }

            var bajtovi = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(odgovor));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bajtovi.Length;
            ctx.Response.OutputStream.Write(bajtovi, 0, bajtovi.Length);
            ctx.Response.Close();
        }

        private static bool Prijavljen(PodaciServera podaci, BaseTerminal terminal)
        {
            if (terminal == null || !string.Equals(terminal.Firma, podaci.Firma, StringComparison.OrdinalIgnoreCase))
                return false;
            try
            {
                return new StringEncryption().Decrypt(terminal.TerminalLozinka) == podaci.TerminalLozinka;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static PosaljiPodatkeTerminaluResponse PodaciZaTerminal(PodaciServera podaci, string serijskiBroj)
        {
            var odgovor = new PosaljiPodatkeTerminaluResponse { PopisId = podaci.PopisId, TerminalVerzija = podaci.TerminalVerzija };
            if (podaci.PopisId != 0)
            {
                odgovor.AdminLozinka = podaci.AdminLozinka;
                odgovor.Lokacije = podaci.Lokacije.Select(l => new TerminalLokacije
                {
                    Id = l.Id,
                    Sifra = l.Sifra,
                    Naziv = l.Naziv,
                    Dodeljeno = l.Uredjaji.Contains(serijskiBroj)
                }).ToList();
                odgovor.OsnovnaSredstva = podaci.OsnovnaSredstva;
            }
            return odgovor;
        }

        /// <summary>
        /// Records who counted each asset, where, and the note, and writes the data file back.
        /// </summary>
        private void ZapisiPopisano(PodaciServera podaci, List<TerminalOsnovnaSredstva> popisano)
        {
            foreach (var os in popisano ?? new List<TerminalOsnovnaSredstva>())
            {
                var sredstvo = podaci.OsnovnaSredstva.SingleOrDefault(x => x.Id == os.Id);
                if (sredstvo == null)
                    continue;
                sredstvo.LokacijaId = os.LokacijaId;
                sredstvo.Skenirao = os.Skenirao;
                sredstvo.Napomena = os.Napomena;
            }
            FileManipulation.Snimi(_datoteka, podaci);
        }

        private static ResponseError Greska(string kod, string poruka)
        {
            return new ResponseError { ResponseStatus = new ResponseStatus { ErrorCode = kod, Message = poruka } };
        }
    }
}

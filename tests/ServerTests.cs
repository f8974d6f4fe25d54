/*
 * Runs the terminal's download and upload, as Global.Web makes them, against the local HTTP server
 * started by the Server helper. Between calls Izmeni changes that server's data file to make it
 * refuse or accept them. The server reads its data file afresh for each request, so a change takes
 * effect on the next call. Results are checked in what the terminal stores and, for the upload, in
 * the server's file as well.
 */
using System;
using System.Linq;
using System.Net;
using Xunit;

namespace Popis_ValviVia.Tests
{
    /// <summary>
    /// The download and the upload, through Global.Web as the main menu calls it, against the stand-in.
    /// </summary>
    public class ServerTests
    {
        [Fact]
        public void DownloadStoresStocktakeLocationsAndAssets()
        {
            using (new Server())
            {
                // The download is expected to store stocktake 1 with its admin password, all three
                // locations and five assets. The server sets Dodeljeno from whether this device's
                // id is in a location's device list, and only L01 and L02 are expected to be
                // marked assigned.
                Assert.Equal(Global.WebResponseStatus.Ok, Global.Web.DobaviPodatkeWeb());

                var podaci = new PodaciPopisaOs();
                Assert.Equal((1, "admin"), (podaci.PopisId, podaci.AdminLozinka));
                var lokacije = new LokacijeOs().Lokacije;
                Assert.Equal(new[] { "L01", "L02", "L03" }, lokacije.Select(l => l.Sifra));
                Assert.Equal(new[] { "L01", "L02" }, lokacije.Where(l => l.Dodeljeno).Select(l => l.Sifra));
                var sredstva = new OsnovnaSredstvaOs().OsnovnaSredstva;
                Assert.Equal(5, sredstva.Count);
                // Asset 3 is expected to arrive with location 2 and with its display text built as
                // inventory number, a dash, then the name.
                Assert.Equal((2, "1003 - Racunar"), sredstva.Where(o => o.Id == 3).Select(o => (o.LokacijaId, o.InvBrojNaziv)).Single());
            }
        }

        [Fact]
        public void UploadReachesServerAndLeavesNothingUnsent()
        {
            using (var server = new Server())
            {
                Global.Web.DobaviPodatkeWeb();
                var os = Global.OsnovnaSredstva.PronadjiOsnovnoSredstvo("1003", false);
                os.LokacijaId = 1;
                os.Skenirao = "pera";
                os.Napomena = "ogrebotina";
                Global.OsnovnaSredstva.DodajPopisanoOsnovnoSredstvo(os);

                // An upload the server refuses stays unsent.
                server.Izmeni(p => p.PopisId = 2);
                // With PopisId 2 on the server, the upload for stocktake 1 is refused with status
                // 400 and the message Popis 1 nije otvoren. The terminal is expected to raise that
                // message as an ApplicationException and to keep the asset unsent.
                Assert.Equal("Popis 1 nije otvoren.", Assert.Throws<ApplicationException>(() => Global.Web.PosaljiPodatkePopisa()).Message);
                Assert.True(Global.PostojeNeposlatiPodaci());

                server.Izmeni(p => p.PopisId = 1);
                // Once PopisId matches again, the server copies location, scanner and note onto
                // its asset with the same Id and saves its file.
                Global.Web.PosaljiPodatkePopisa();

                // The assets are reloaded so that the unsent check reads what the upload marked in
                // the store.
                Global.OsnovnaSredstva.UcitajOsnovnaSredstva();
                Assert.False(Global.PostojeNeposlatiPodaci());
                var naServeru = server.Podaci.OsnovnaSredstva.Single(o => o.Id == os.Id);
                Assert.Equal((1, "pera", "ogrebotina"), (naServeru.LokacijaId, naServeru.Skenirao, naServeru.Napomena));
            }
        }

        [Fact]
        public void DownloadStoresNothingItCannotUse()
        {
            using (var server = new Server())
            {
                // With PopisId 0 the server sends no lists, which the terminal is expected to
                // report as no stocktake started.
                server.Izmeni(p => p.PopisId = 0);
                Assert.Equal(Global.WebResponseStatus.NijeZapocetPopis, Global.Web.DobaviPodatkeWeb());

                // Version 13 is expected to be reported as newer terminal software and to store no
                // locations, while 12 is accepted below.
                server.Izmeni(p => { p.PopisId = 1; p.TerminalVerzija = 13; });
                Assert.Equal(Global.WebResponseStatus.NovaVerzijaTerminalSoftvera, Global.Web.DobaviPodatkeWeb());
                Assert.Empty(new LokacijeOs().Lokacije);

                server.Izmeni(p => p.TerminalVerzija = 12);
                Global.Web.DobaviPodatkeWeb();
                // After a successful download of stocktake 1, a server now on stocktake 2 is
                // expected to be reported as a new stocktake opened. The stored stocktake stays 1.
                server.Izmeni(p => p.PopisId = 2);
                Assert.Equal(Global.WebResponseStatus.OtvorenJeNoviPopis, Global.Web.DobaviPodatkeWeb());
                Assert.Equal(1, new PodaciPopisaOs().PopisId);

                // The server decrypts the terminal's password and compares it with its own. A
                // changed server password fails that check and gives 401, whose message the
                // terminal is expected to raise.
                server.Izmeni(p => p.TerminalLozinka = "druga");
                Assert.Equal("Neispravna firma ili lozinka terminala.", Assert.Throws<ApplicationException>(() => Global.Web.DobaviPodatkeWeb()).Message);
            }

            // With no server to answer, the error is not taken for a server's message.
            Assert.IsType<WebException>(Record.Exception(() => Global.Web.DobaviPodatkeWeb()));
        }
    }
}

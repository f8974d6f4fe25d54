using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using PopisServer;

namespace Popis_ValviVia.Tests
{
    /// <summary>
    /// The stand-in for the stocktake server, started on a free port of 127.0.0.1 with a copy of its
    /// sample data in which this device is given the locations of the sample's placeholder id; the
    /// settings point the program at it and the local data starts empty.
    /// </summary>
    sealed class Server : IDisposable
    {
        public readonly string Datoteka = Path.GetTempFileName();
        private readonly PopisServer.PopisServer _server;

        public Server()
        {
            var podaci = FileManipulation.Ucitaj<PodaciServera>(Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "podaci.json"));
            foreach (var lokacija in podaci.Lokacije)
                lokacija.Uredjaji = lokacija.Uredjaji.Select(u => u == "ID-UREDJAJA" ? PopisRegistry.GetUredjajId() : u).ToList();
            FileManipulation.Snimi(Datoteka, podaci);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _server = new PopisServer.PopisServer(Datoteka, port);
            _server.Start();

            PopisRegistry.SnimiPodesavanja("127.0.0.1", port.ToString(), "firma", "tajna");
            Global.ObrisiPrethodnePodatke();
        }

        public PodaciServera Podaci => FileManipulation.Ucitaj<PodaciServera>(Datoteka);

        public void Izmeni(Action<PodaciServera> izmena)
        {
            var podaci = Podaci;
            izmena(podaci);
            FileManipulation.Snimi(Datoteka, podaci);
        }

        public void Dispose()
        {
            _server.Stop();
            File.Delete(Datoteka);
        }
    }

    static class Pomoc
    {
        public static T Nadji<T>(Control forma, string ime) where T : Control
        {
            return (T)forma.Controls.Find(ime, true).Single();
        }

        /// <summary>
        /// Raises an event of the control (KeyDown, KeyUp, KeyPress) as the keyboard would.
        /// </summary>
        public static void Podigni(Control kontrola, string dogadjaj, EventArgs e)
        {
            typeof(Control).GetMethod("On" + dogadjaj, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(kontrola, new object[] { e });
        }

        /// <summary>
        /// Runs the action and gives each modal window that it opens (a message box, a screen) the
        /// answer, which closes it; returns their titles.
        /// </summary>
        public static List<string> Odgovori(DialogResult odgovor, Action akcija)
        {
            var vecOtvorene = Application.OpenForms.Cast<Form>().ToList();
            var naslovi = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (var forma in Application.OpenForms.Cast<Form>().Except(vecOtvorene).Where(f => f.Modal).ToList())
                    {
                        naslovi.Add(forma.Text);
                        forma.DialogResult = odgovor;
                    }
                };
                timer.Start();
                akcija();
            }
            return naslovi;
        }
    }
}

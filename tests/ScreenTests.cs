/*
 * Drives the program's forms without a user. Each test shows a form, finds its controls by name
 * with Nadji and raises key events through Podigni. It then clicks menu items or buttons, while
 * Odgovori answers the modal windows a step opens and records their titles. Settings and Global
 * state are shared with the other test classes, so each test first sets up what it reads: settings
 * directly, or a download from the Server helper.
 */
using System.Linq;
using System.Windows.Forms;
using Popis_ValviVia.Forms;
using Xunit;
using static Popis_ValviVia.Tests.Pomoc;

namespace Popis_ValviVia.Tests
{
    /// <summary>
    /// The screens as the program opens them, under Xvfb, with their controls found by their designer names.
    /// </summary>
    public class ScreenTests
    {
        [Fact]
        public void SettingsShowAndStoreServerPortFirmAndPassword()
        {
            // Settings are expected to read back as one URL built from server and port with /api
            // appended, with the firm upper-cased and the password not kept as entered. The form
            // still shows the password as typed.
            PopisRegistry.SnimiPodesavanja("server.lan", "8080", "firma", "tajna");
            Assert.Equal(("http://server.lan:8080/api", "FIRMA"), (PopisRegistry.GetServer(), PopisRegistry.GetFirma()));
            Assert.NotEqual("tajna", PopisRegistry.GetTerminalLozinka());

            using (var forma = new PodesavanjaForm())
            {
                forma.Show();
                var polja = new[] { "textBoxServer", "textBoxPort", "textBoxFirma", "textBoxTerminalLozinka" }.Select(ime => Nadji<TextBox>(forma, ime)).ToList();
                Assert.Equal(new[] { "server.lan", "8080", "FIRMA", "tajna" }, polja.Select(p => p.Text));

                var slovo = new KeyPressEventArgs('a');
                // The port box is expected to reject a letter by marking the key press handled,
                // while backspace passes so digits can still be deleted.
                Podigni(polja[1], "KeyPress", slovo);
                Assert.True(slovo.Handled);
                var brisanje = new KeyPressEventArgs('\b');
                Podigni(polja[1], "KeyPress", brisanje);
                Assert.False(brisanje.Handled);

                polja[0].Text = "drugi.lan";
                // The first menu item saves, so the new server name is expected in the stored URL
                // once the form is closed.
                forma.Menu.MenuItems[0].PerformClick();
            }
            Assert.Equal("http://drugi.lan:8080/api", PopisRegistry.GetServer());

            // With no server stored, the form is expected to show port 80 and keep the save item
            // disabled. The second menu item then closes without saving, so the typed server name
            // is not kept.
            PopisRegistry.SetServer("");
            using (var forma = new PodesavanjaForm())
            {
                forma.Show();
                Assert.Equal("80", Nadji<TextBox>(forma, "textBoxPort").Text);
                Assert.False(forma.Menu.MenuItems[0].Enabled);

                Nadji<TextBox>(forma, "textBoxServer").Text = "treci.lan";
                forma.Menu.MenuItems[1].PerformClick();
            }
            Assert.Equal("", PopisRegistry.GetServer());
        }

        [Fact]
        public void LoginNeedsSettingsAndUserName()
        {
            PopisRegistry.SnimiPodesavanja("127.0.0.1", "80", "firma", "tajna");
            using (var forma = new LoginForm())
            {
                forma.Show();
                var prijava = Nadji<Button>(forma, "buttonPrijava");
                var korisnik = Nadji<TextBox>(forma, "textBoxKorisnik");
                // A name of only spaces keeps login disabled after the KeyUp that the form checks
                // on, while a padded name enables it.
                korisnik.Text = "  ";
                Podigni(korisnik, "KeyUp", new KeyEventArgs(Keys.Space));
                Assert.False(prijava.Enabled);

                korisnik.Text = " pera ";
                Podigni(korisnik, "KeyUp", new KeyEventArgs(Keys.A));
                Assert.True(prijava.Enabled);
                // Login opens the main menu modally. Odgovori cancels it at once, and the user
                // name is expected to be stored trimmed.
                Assert.Equal(new[] { "Meni (v1.2) - Popis | ValviVia" }, Odgovori(DialogResult.Cancel, prijava.PerformClick));
                Assert.Equal("pera", Global.Korisnik);

                // Clearing the firm in the settings is expected to disable login again on the next
                // KeyUp, whatever the user name.
                PopisRegistry.SetFirma("");
                Podigni(korisnik, "KeyUp", new KeyEventArgs(Keys.A));
                Assert.False(prijava.Enabled);
            }
        }

        [Fact]
        public void LocationScreenListsCountsOpensAndLocks()
        {
            using (new Server())
            {
                // The download supplies the locations assigned to this device. Admin mode is
                // switched off because it is shared state that another test may have left on.
                Global.Web.DobaviPodatkeWeb();
                Global.AdminMode = false;
                using (var forma = new PopisLokacijaForm())
                {
                    forma.Show();
                    Assert.Equal(new[] { "L01 - Magacin", "L02 - Kancelarija" }, Nadji<ListBox>(forma, "listBoxPreostale").Items.Cast<TerminalLokacije>().Select(l => l.SifraNaziv));
                    Assert.Equal(("Preostalo (2)", "Popisano (0)"), (Nadji<TabPage>(forma, "tabPagePreostale").Text, Nadji<TabPage>(forma, "tabPagePopisane").Text));

                    var sifra = Nadji<TextBox>(forma, "textBoxLokacija");
                    // An unknown code is expected to open nothing, while L01 opens the asset
                    // screen, which Odgovori closes with Yes.
                    foreach (var kod in new[] { "X99", "L01" })
                    {
                        sifra.Text = kod;
                        Assert.Equal(kod == "L01" ? new[] { "O. S. (v1.2) - Popis | ValviVia" } : new string[0],
                            Odgovori(DialogResult.Yes, () => Podigni(sifra, "KeyUp", new KeyEventArgs(Keys.Enter))));
                    }

                    // With L01 scanned last, scanning L02 is expected to show a locking question
                    // and a final confirmation before the asset screen opens. Answering Yes to all
                    // three changes the tab counts from 2 and 0 to 1 and 2.
                    sifra.Text = "L02";
                    Assert.Equal(new[] { "Zaključavanje lokacije", "Konačna potvrda", "O. S. (v1.2) - Popis | ValviVia" },
                        Odgovori(DialogResult.Yes, () => Podigni(sifra, "KeyUp", new KeyEventArgs(Keys.Enter))));
                    Assert.Equal(("Preostalo (1)", "Popisano (2)"), (Nadji<TabPage>(forma, "tabPagePreostale").Text, Nadji<TabPage>(forma, "tabPagePopisane").Text));
                }
                // Newly made objects rather than Global's are used here, so the last scanned
                // location id 2 and the processed flag of L01 are checked as stored.
                Assert.Equal(2, new PodaciPopisaOs().PoslednjaSkeniranaLokacijaId);
                Assert.True(new LokacijeOs().Lokacije.Single(l => l.Sifra == "L01").Obradjeno);
            }
        }

        [Fact]
        public void AdminPasswordTurnsAdminModeOnAndMenuTurnsItOff()
        {
            using (new Server())
                Global.Web.DobaviPodatkeWeb();
            // Admin mode is shared state, so it is switched off first. The password admin is the
            // one the download stored.
            Global.AdminMode = false;
            using (var forma = new AdminForm())
            {
                forma.Show();
                var lozinka = Nadji<TextBox>(forma, "textBoxAdminLozinka");
                lozinka.Text = "pogresna";
                // A wrong password is expected to show one error box, answered with OK, and to
                // leave admin mode off.
                Assert.Equal(new[] { "Greška" }, Odgovori(DialogResult.OK, forma.Menu.MenuItems[0].PerformClick));
                Assert.False(Global.AdminMode);

                lozinka.Text = "admin";
                forma.Menu.MenuItems[0].PerformClick();
                Assert.True(Global.AdminMode);
            }
            using (var forma = new PopisLokacijaForm())
            {
                forma.Show();
                // In admin mode the location screen's first menu item reads [ADMIN]. Clicking it
                // turns admin mode off and relabels the item [Korisnik].
                Assert.Equal("[ADMIN]", forma.Menu.MenuItems[0].Text);
                forma.Menu.MenuItems[0].PerformClick();
                Assert.False(Global.AdminMode);
                Assert.Equal("[Korisnik]", forma.Menu.MenuItems[0].Text);
            }
        }

        [Fact]
        public void AssetScreenCountsScannedAssetAndListsIt()
        {
            using (new Server())
            {
                Global.Web.DobaviPodatkeWeb();
                Global.AdminMode = false;
                Global.Korisnik = "pera";
                // The form is opened for location id 1, with the title that the location list
                // shows for it.
                using (var forma = new PopisOsForm(1, "L01 - Magacin"))
                {
                    forma.Show();
                    var inventarni = Nadji<TextBox>(forma, "textBoxOs");
                    inventarni.Text = "1002";
                    // Enter in the inventory box is handled on KeyDown. Scanning 1002 is expected
                    // to show its name and to store it as counted by the current user at location
                    // 1 with scan number 1.
                    Podigni(inventarni, "KeyDown", new KeyEventArgs(Keys.Enter));
                    Assert.Equal("Stolica", Nadji<TextBox>(forma, "textBoxNaziv").Text);
                    var sredstvo = new OsnovnaSredstvaOs().OsnovnaSredstva.Single(o => o.InventarniBroj == "1002");
                    Assert.Equal(("pera", 1, 1), (sredstvo.Skenirao, sredstvo.LokacijaId, sredstvo.SkenRb));

                    var napomena = Nadji<TextBox>(forma, "textBoxNapomena");
                    napomena.Text = "ogrebotina";
                    // The note is saved on KeyUp of Enter and read back from a fresh load, which
                    // shows it reached the store.
                    Podigni(napomena, "KeyUp", new KeyEventArgs(Keys.Enter));
                    Assert.Equal("ogrebotina", new OsnovnaSredstvaOs().OsnovnaSredstva.Single(o => o.InventarniBroj == "1002").Napomena);

                    // Tab index 2 holds the counted list. The one scanned asset is expected there,
                    // and the tab titles count 1 remaining and 1 counted.
                    Nadji<TabControl>(forma, "tabControlOsnovnaSredstva").SelectedIndex = 2;
                    Assert.Equal(new[] { "1002 - Stolica" }, Nadji<ListBox>(forma, "listBoxPopisana").Items.Cast<TerminalOsnovnaSredstva>().Select(o => o.InvBrojNaziv));
                    Assert.Equal(("Preostalo (1)", "Popisano (1)"), (Nadji<TabPage>(forma, "tabPagePreostala").Text, Nadji<TabPage>(forma, "tabPagePopisana").Text));
                }
            }
        }
    }
}

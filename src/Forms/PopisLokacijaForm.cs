/*
 * Lists the assigned locations on two tabs, remaining and inventoried, and opens a location's
 * asset inventory when its code is typed or scanned into the text box and Enter is released.
 * Global.PodaciPopisa.PoslednjaSkeniranaLokacijaId holds the active location and gates this.
 * Outside admin mode, switching to another location needs two confirmations, after which the
 * previous location is marked processed and saved. The menu toggles admin mode, and each list is
 * refreshed by resetting its binding source's DataSource to a new query result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Popis_ValviVia;
using Popis_ValviVia.Forms;

namespace Popis_ValviVia.Forms
{
    public partial class PopisLokacijaForm : Form
    {
        #region Private Declarations

        #endregion

        #region Constructors

        public PopisLokacijaForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Events
        
        private void textBoxLokacija_GotFocus(object sender, EventArgs e)
        {
            OcistiSearchBox();
        }

        #endregion

        #region Helper Methods

        private IEnumerable<TerminalLokacije> PreostaleLokacije()
        {
            // Remaining means assigned and either not processed or the active location, so the
            // active location stays listed even after it is flagged processed; the result is
            // capped at 100 and materialised as a list.
            return Global.Lokacije.Lokacije.Where(l => l.Dodeljeno && (!l.Obradjeno || l.Id == Global.PodaciPopisa.PoslednjaSkeniranaLokacijaId)).Take(100).ToList();
        }

        private IEnumerable<TerminalLokacije> PopisaneLokacije()
        {
            // Inventoried means assigned and processed, plus the active location, so the active
            // location appears on both tabs; also capped at 100.
            return Global.Lokacije.Lokacije.Where(l => l.Dodeljeno && (l.Obradjeno || l.Id == Global.PodaciPopisa.PoslednjaSkeniranaLokacijaId)).Take(100).ToList();
        }

        private void SetBindings()
        {
            // The DataSource is cleared before the new list is assigned, so the binding source is
            // given a new list rather than the previous one.
            terminalPopisaneLokacijeBindingSource.DataSource = null;
            terminalPopisaneLokacijeBindingSource.DataSource = PopisaneLokacije();

            terminalPreostaleLokacijeBindingSource.DataSource = null;
            terminalPreostaleLokacijeBindingSource.DataSource = PreostaleLokacije();
        }

        private void SetTabLabels()
        {
            // Each count re-runs its query, so the labels follow the same filter and cap as the
            // lists: 150 remaining locations show as "Preostalo (100)".
            tabPagePopisane.Text = "Popisano (" + PopisaneLokacije().Count() + ")";
            tabPagePreostale.Text = "Preostalo (" + PreostaleLokacije().Count() + ")";
        }

        void OcistiSearchBox()
        {
            // Clearing, focusing and selecting leaves the box ready for the next scan.
            textBoxLokacija.Text = string.Empty;
            textBoxLokacija.Focus();
            textBoxLokacija.SelectAll();
        }

        private void PopisLokacijaForm_Load(object sender, EventArgs e)
        {
            // Replaces "#" in the title with the product version divided by ten, with one decimal:
            // a version of 23 shows as 2.3.
            Text = Text.Replace("#", (((double)Program.GetProductVersion()) / 10).ToString("N1"));

            labelSn.Text = "ID uređaja: " + PopisRegistry.GetUredjajId() + (Global.AdminMode ? " | [ADMIN]" : string.Empty);
            AdminMode();
            
            // Enter is handled on key release by MyKeyUp, which starts the location search.
            textBoxLokacija.KeyUp += MyKeyUp;

            // Only the remaining list is bound at load; the inventoried list is filled when its
            // tab is selected.
            terminalPreostaleLokacijeBindingSource.DataSource = null;
            terminalPreostaleLokacijeBindingSource.DataSource = PreostaleLokacije();

            SetTabLabels();

            OcistiSearchBox();
        }

        #endregion

        #region Event Handlers
        
        private void menuItemRezim_Click(object sender, EventArgs e)
        {
            // Entering admin mode goes through the modal AdminForm, which decides whether
            // Global.AdminMode gets set; leaving admin mode needs no dialog.
            if (!Global.AdminMode)
            {
                var adminForm = new AdminForm();
                adminForm.ShowDialog();
                adminForm.Dispose();
            }
            else
            {
                Global.AdminMode = false;
            }

            // Runs after either branch, so the menu text and the device label match the current
            // mode.
            AdminMode();
        }

        private void AdminMode()
        {
            if (Global.AdminMode)
            {
                menuItemRezim.Text = "[ADMIN]";
            }
            else
            {
                menuItemRezim.Text = "[Korisnik]";
            }
            labelSn.Text = "ID uređaja: " + PopisRegistry.GetUredjajId() + (Global.AdminMode ? " | [ADMIN]" : string.Empty);
            OcistiSearchBox();
        }

        private void menuItemNazad_Click(object sender, EventArgs e)
        {
            Close();
        }
        
        private void MyKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marks the Enter key as handled so it is not processed further.
                e.Handled = true;
                PretragaLokacija();
            }
        }

        private void PretragaLokacija()
        {
            // A null result skips everything except clearing the search box.
            TerminalLokacije lokacija = Global.Lokacije.PronadjiLokaciju(textBoxLokacija.Text, Global.AdminMode);
            if (lokacija != null)
            {
                bool nastavak = false;

                // Blocking applies only when another location is active; 0 means none is. With 7
                // active, scanning 7 continues directly, while scanning 9 needs both
                // confirmations.
                var blokadaPopisa = Global.PodaciPopisa.PoslednjaSkeniranaLokacijaId != lokacija.Id
                    && Global.PodaciPopisa.PoslednjaSkeniranaLokacijaId != 0;

                // Ukoliko je blokada i ukoliko nismo u :adminMode: traži se potvrda završetka prethodne lokacije
                if (!Global.AdminMode && blokadaPopisa)
                {
                    // Both dialogs default to No, so accidental Enter presses do not lock the
                    // previous location.
                    if (MessageBox.Show("Da li ste završili popis lokacije\n\"" + Global.Lokacije.Lokacije.SingleOrDefault(l => l.Id == Global.PodaciPopisa.PoslednjaSkeniranaLokacijaId).SifraNaziv + "\" ?", "Zaključavanje lokacije"
                    , MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            if (MessageBox.Show("Popisivanje nove lokacije!\n\nSigurno ste završili popisivanje prethodne lokacije?\n\nSamo [ADMIN] može naknadno uraditi popis u zaključanim lokacijama.", "Konačna potvrda"
                            , MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            nastavak = true;

                            // Markiraj lokaciju kao obrađenu
                            TerminalLokacije lok = Global.Lokacije.Lokacije.Single(l => l.Id == Global.PodaciPopisa.PoslednjaSkeniranaLokacijaId);
                            // Saving the processed flag drops the previous location from the
                            // remaining list after the refresh below.
                            lok.Obradjeno = true;
                            Global.Lokacije.SnimiLokacijaObradjena(lok);
                        }
                    }
                }
                else
                {
                    nastavak = true;
                }

                if (nastavak)
                {
                    // In admin mode the active location stays unchanged, so an admin can open any
                    // location without moving the user's lock.
                    if (!Global.AdminMode)
                    {
	                    Global.PodaciPopisa.PoslednjaSkeniranaLokacijaId = lokacija.Id;
	                    Global.PodaciPopisa.SnimiPoslednjuSkeniranuLokaciju(lokacija.Id);
                    }

                    // ShowDialog blocks, so the refresh below reflects changes made in the
                    // inventory form.
                    var popisOsNaLokacijiForm = new PopisOsForm(lokacija.Id, lokacija.SifraNaziv);
                    popisOsNaLokacijiForm.ShowDialog();
                    popisOsNaLokacijiForm.Dispose();

                    // Skloni finisane lokacije sa liste "Preostalo"
                    terminalPreostaleLokacijeBindingSource.DataSource = null;
                    // Only the remaining list is rebound here; the inventoried list refreshes when
                    // its tab is selected.
                    terminalPreostaleLokacijeBindingSource.DataSource = PreostaleLokacije();

                    // Refresh naslov tabova
                    SetTabLabels();
                }
            }

            OcistiSearchBox();
        }

        private void tabControlLokacije_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every tab switch rebinds that tab's list from the current global state; index 0 also
            // readies the search box.
            switch (tabControlLokacije.SelectedIndex)
            {
                // Preostalo
                case 0:
                    OcistiSearchBox();

                    terminalPreostaleLokacijeBindingSource.DataSource = null;
                    terminalPreostaleLokacijeBindingSource.DataSource = PreostaleLokacije();
                    break;
                // Popisano
                case 1:
                    terminalPopisaneLokacijeBindingSource.DataSource = null;
                    terminalPopisaneLokacijeBindingSource.DataSource = PopisaneLokacije();
                    break;
            }
        }

        private void listBoxPreostaleLokacije_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void listBoxPopisane_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #endregion
        
    }
}

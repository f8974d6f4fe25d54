/*
 * A location-bound inventory screen. The user types or scans an asset number, the asset is looked
 * up in Global.OsnovnaSredstva, and it is recorded through DodajPopisanoOsnovnoSredstvo with this
 * location, the next scan sequence number and the current user. The asset being worked on is held
 * in _osnSredstvo and shown through terminalOsnovnaSredstvaBindingSource. An asset whose Id is 0
 * is never recorded. The other two tabs list assets at this location that are still unscanned or
 * already scanned, and picking a scanned one reopens it for editing its note.
 */
#region

using System;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace Popis_ValviVia.Forms
{
	public partial class PopisOsForm : Form
	{
		private int _lokacijaId { get; set; }
		private string _lokacijaSifraNaziv { get; set; }
		private TerminalOsnovnaSredstva _osnSredstvo { get; set; }
		/// <summary>
		/// Baseline note for the current asset, set when it is loaded or saved, against which typed
		/// edits are compared.
		/// </summary>
		private string _staraNapomenaText { get; set; }

		public PopisOsForm(int lokacijaId, string lokacijaSifraNaziv)
		{
			InitializeComponent();

			_lokacijaId = lokacijaId;
			_lokacijaSifraNaziv = lokacijaSifraNaziv;
			_osnSredstvo = new TerminalOsnovnaSredstva();
		}

		private void PopisOsForm_Load(object sender, EventArgs e)
		{
			// For example, a product version of 23 becomes 2.3 in the title.
			Text = Text.Replace("#", (((double)Program.GetProductVersion()) / 10).ToString(format: "N1"));
			labelSn.Text = "ID uređaja: " + PopisRegistry.GetUredjajId() + (Global.AdminMode ? " | [ADMIN]" : string.Empty);

			labelLokacija.Text = _lokacijaSifraNaziv;
			OcistiPretragu();
			SetTabLabels();
			textBoxOs.KeyDown += TextBoxOsKeyDown;
			textBoxNapomena.KeyUp += NapomenaKeyUp;
			buttonSnimiNapomenu.Enabled = false;
		}

		/// <summary>
		/// Enter first saves the asset already shown
		/// (keeping its note), then looks up the typed number, which is saved at once by
		/// PretragaOs.
		/// </summary>
		private void TextBoxOsKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				SnimiOsnovnoSredstvo();
				PretragaOs(textBoxOs.Text.Trim(), false);
				OcistiTextBox(false);
			}
		}

		private void NapomenaKeyUp(object sender, KeyEventArgs e)
		{
			// The button lights up only for a changed, non-empty note, while Enter below saves
			// whatever is typed.
			buttonSnimiNapomenu.Enabled = textBoxNapomena.Text != _staraNapomenaText && textBoxNapomena.Text.Length > 0;

			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				SnimiNapomenu(bezPitanja: true);
			}
		}

		private void SnimiNapomenu(bool bezPitanja)
		{
			// Without bezPitanja, the user is asked only when the button is enabled, meaning an
			// unsaved non-empty change exists.
			if (bezPitanja || (buttonSnimiNapomenu.Enabled &&
				   MessageBox.Show(text: "Snimiti napomenu za prethodno sredstvo?", caption: "Pitanje", buttons: MessageBoxButtons.YesNo, icon: MessageBoxIcon.Question, defaultButton: MessageBoxDefaultButton.Button1) == DialogResult.Yes))
			{
				SnimiOsnovnoSredstvo();
				OcistiPretragu();
			}
		}

		private void OcistiPretragu()
		{
			_osnSredstvo = new TerminalOsnovnaSredstva();
			PostaviOsnovnoSredstvo();
			OcistiTextBox(false);
		}

		private void OcistiTextBox(bool focusNapomena)
		{
			textBoxOs.Text = string.Empty;
			textBoxOs.Focus();
			textBoxOs.SelectAll();

			if (focusNapomena)
			{
				textBoxNapomena.Focus();
				textBoxNapomena.SelectionStart = textBoxNapomena.Text.Length;
			}
		}

		private void PostaviOsnovnoSredstvo()
		{
			// Assigning a throwaway object first makes the controls rebind even when _osnSredstvo
			// is the same instance as before.
			terminalOsnovnaSredstvaBindingSource.DataSource = new TerminalOsnovnaSredstva();
			terminalOsnovnaSredstvaBindingSource.DataSource = _osnSredstvo;
			OcistiTextBox(false);
		}

		private void SnimiOsnovnoSredstvo()
		{
			if (_osnSredstvo.Id != 0)
			{
				_osnSredstvo.LokacijaId = _lokacijaId;
				// Gives the newest scan the highest number; for example, a current maximum of 41
				// gives 42, which puts it first in the Popisano list.
				_osnSredstvo.SkenRb = Global.OsnovnaSredstva.OsnovnaSredstva.Max(x => x.SkenRb) + 1;
				_osnSredstvo.Skenirao = Global.Korisnik;
				_osnSredstvo.Poslato = false;
				Global.OsnovnaSredstva.DodajPopisanoOsnovnoSredstvo(_osnSredstvo);

				buttonSnimiNapomenu.Enabled = false;
				// After a save, the shown note becomes the new baseline, so the button stays off
				// until it is edited again.
				_staraNapomenaText = textBoxNapomena.Text;
				SetTabLabels();
			}
		}

		private void PretragaOs(string pojamPretrage, bool ucitajVecPopisano)
		{
			Cursor.Current = Cursors.WaitCursor;

			// An empty term keeps the current asset. Already scanned assets are searchable when
			// reopening from the list or in admin mode.
			if (pojamPretrage != string.Empty) _osnSredstvo = Global.OsnovnaSredstva.PronadjiOsnovnoSredstvo(pojamPretrage, ucitajVecPopisano || Global.AdminMode);
			// An unknown number yields an empty asset, which SnimiOsnovnoSredstvo then skips.
			if (_osnSredstvo == null) _osnSredstvo = new TerminalOsnovnaSredstva();
			_staraNapomenaText = _osnSredstvo.Napomena;

			// Snimaj odmah, a ako je u pitanju bio blanko, poništava se snimanje
			SnimiOsnovnoSredstvo();

			PostaviOsnovnoSredstvo();

			Cursor.Current = Cursors.Default;
		}

		private void tabControlOsnovnaSredstva_SelectedIndexChanged(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			SnimiNapomenu(bezPitanja: false);
			switch (tabControlOsnovnaSredstva.SelectedIndex)
			{
				case 0:
					OcistiTextBox(false);
					break;
				case 1:
					SnimiNapomenu(bezPitanja: false);
					OcistiPretragu();
					// Clearing first forces the list to rebind to the freshly built result.
					terminalPreostalaOsnovnaSredstvaBindingSource.DataSource = null;
					// Shows at most 100 unscanned assets at this location, alphabetically by
					// InvBrojNaziv.
					terminalPreostalaOsnovnaSredstvaBindingSource.DataSource = Global.OsnovnaSredstva.OsnovnaSredstva.Where(os => os.LokacijaId == _lokacijaId && string.IsNullOrEmpty(os.Skenirao)).OrderBy(os => os.InvBrojNaziv).Take(100).ToList();
					break;
				case 2:
					SnimiNapomenu(bezPitanja: false);
					OcistiPretragu();
					terminalPopisanaOsnovnaSredstvaBindingSource.DataSource = null;
					// Shows at most 100 scanned assets at this location, newest scan first by
					// SkenRb.
					terminalPopisanaOsnovnaSredstvaBindingSource.DataSource = Global.OsnovnaSredstva.OsnovnaSredstva.Where(os => os.LokacijaId == _lokacijaId && !string.IsNullOrEmpty(os.Skenirao)).OrderByDescending(os => os.SkenRb).Take(100).ToList();
					break;
			}

			Cursor.Current = Cursors.Default;
		}

		private void menuItemNazad_Click(object sender, EventArgs e)
		{
			SnimiNapomenu(bezPitanja: false);
			Close();
		}

		private void listBoxPopisana_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Reacts only to the user's own picks, not to selection changes caused by rebinding
			// the list.
			if (listBoxPopisana.Focused)
			{
				tabControlOsnovnaSredstva.SelectedIndex = 0;
				// Finds the asset even though it is already scanned. PretragaOs then saves it
				// again with a new SkenRb, and focus moves to its note.
				PretragaOs(listBoxPopisana.SelectedValue.ToString(), true);
				OcistiTextBox(true);
			}
		}

		private void textBoxOs_GotFocus(object sender, EventArgs e)
		{
			OcistiTextBox(false);
		}

		private void buttonSnimiNapomenu_Click(object sender, EventArgs e)
		{
			SnimiNapomenu(bezPitanja: true);
		}

		private void SetTabLabels()
		{
			// Tab captions show live counts, for example "Preostalo (12)", and are refreshed after
			// each save.
			tabPagePreostala.Text = $"Preostalo ({Global.OsnovnaSredstva.OsnovnaSredstva.Count(o => o.LokacijaId == _lokacijaId && string.IsNullOrEmpty(o.Skenirao))})";
			tabPagePopisana.Text = $"Popisano ({Global.OsnovnaSredstva.OsnovnaSredstva.Count(o => o.LokacijaId == _lokacijaId && !string.IsNullOrEmpty(o.Skenirao))})";
		}
	}
}

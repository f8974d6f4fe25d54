/*
 * Settings screen that loads the server address, port, company name and terminal password from
 * PopisRegistry into text boxes and writes them back through PopisRegistry.SnimiPodesavanja. The
 * Snimi menu item is enabled only while all four boxes hold text, and this is rechecked on every
 * key release in any of them. A separate button asks twice, then deletes the stored settings, runs
 * Global.SQLiteDb.KillDb and exits the application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Popis_ValviVia.Forms
{
    public class PodesavanjaForm : Form
    {
        #region Komponente forme

        private Container components;

        private MainMenu mainMenu;
        private MenuItem menuItemSnimi;
        private MenuItem menuItemOdustani;

        private TextBox textBoxFirma;
        private Label labelFirma;
        private TextBox textBoxServer;
        private Label labelServer;
        private Label labelSn;
        private TextBox textBoxPort;
        private Label labelPort;
        /// <summary>
        /// Empty label docked between the port and company fields, used only for vertical space.
        /// </summary>
        private Label labelSpacer1;
        private TextBox textBoxTerminalLozinka;
        private Label labelTerminalPword;
        private Button buttonObrisiPodesavanja;

        #endregion

        public PodesavanjaForm()
        {
            InitializeComponent();
            // The handlers are attached here, after InitializeComponent, because the text boxes do
            // not exist before it runs.
            textBoxServer.KeyUp += new KeyEventHandler(editKeyUp);
            textBoxPort.KeyUp += new KeyEventHandler(editKeyUp);
            textBoxFirma.KeyUp += new KeyEventHandler(editKeyUp);
            textBoxTerminalLozinka.KeyUp += new KeyEventHandler(editKeyUp);
        }

        #region Metode forme

        private void PodesavanjaForm_Load(object sender, EventArgs e)
        {
            // The title's "#" becomes the product version divided by ten with one decimal digit,
            // so version 23 shows as 2.3, with the decimal separator of the current culture.
            this.Text = this.Text.Replace("#", (((double)Program.GetProductVersion()) / 10).ToString("N1"));
            this.labelSn.Text = "ID uređaja: " + PopisRegistry.GetUredjajId();

            var server = PopisRegistry.GetServer();
            var serverAndPort = server.Replace("http://", String.Empty).Replace("/api", String.Empty).Split(':');
            this.textBoxServer.Text = serverAndPort[0];
            this.textBoxPort.Text = serverAndPort.Length == 2 ? serverAndPort[1] : "80";

            this.textBoxFirma.Text = PopisRegistry.GetFirma();

            // The box shows the decrypted password behind '*' characters, and saving encrypts it
            // again.
            this.textBoxTerminalLozinka.Text = PopisRegistry.GetTerminalLozinkaDecrypted();

            // Sets the initial state of "Snimi" before the user types anything.
            EnableDisableControls();
        }

        private void menuItemOdustani_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void menuItemSnimi_Click(object sender, EventArgs e)
        {
            try
            {
                PopisRegistry.SnimiPodesavanja(textBoxServer.Text, textBoxPort.Text, textBoxFirma.Text, textBoxTerminalLozinka.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            // Runs after a failed save as well, so the form closes once the error message is
            // dismissed.
            this.Close();
        }

        private void editKeyUp(object sender, KeyEventArgs e)
        {
            EnableDisableControls();
        }

        private void EnableDisableControls()
        {
            menuItemSnimi.Enabled =
                !string.IsNullOrEmpty(textBoxServer.Text) &&
                !string.IsNullOrEmpty(textBoxPort.Text) &&
                !string.IsNullOrEmpty(textBoxFirma.Text) &&
                !string.IsNullOrEmpty(textBoxTerminalLozinka.Text);
        }

        private void textBoxPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            // Only digits and control characters such as Backspace reach the port box; every other
            // typed key is swallowed.
            if (!Char.IsDigit(ch) && !Char.IsControl(ch))
                e.Handled = true;
        }

        private void buttonObrisiPodesavanja_Click(object sender, EventArgs e)
        {
            // Both confirmations default to No. Only after two Yes answers are the registry
            // subtree (including the device ID) and the database removed, and the application
            // exits.
            if (MessageBox.Show("Vratiti podešavanja na fabričke vrednosti?", "UPOZORENJE", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                if (MessageBox.Show("Sigurno želite da vratite podešavanja na fabričke vrednosti?", "POTVRDA",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    PopisRegistry.DeleteRegistryKeys();
                    Global.SQLiteDb.KillDb();
                    Application.Exit();
                }
            }
        }

        #endregion
        #region InitializeComponent

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls docked to the same edge are laid out from the end of Controls backwards. As a
        /// result, labelSn, added last, sits at the top and the reset button, added first, sits at
        /// the bottom. Changing the Add order reorders the screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu = new MainMenu();
            this.menuItemSnimi = new MenuItem();
            this.menuItemOdustani = new MenuItem();
            this.textBoxFirma = new TextBox();
            this.labelFirma = new Label();
            this.textBoxServer = new TextBox();
            this.labelServer = new Label();
            this.labelSn = new Label();
            this.textBoxPort = new TextBox();
            this.labelPort = new Label();
            this.labelSpacer1 = new Label();
            this.textBoxTerminalLozinka = new TextBox();
            this.labelTerminalPword = new Label();
            this.buttonObrisiPodesavanja = new Button();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemSnimi);
            this.mainMenu.MenuItems.Add(this.menuItemOdustani);
            // 
            // menuItemSnimi
            // 
            this.menuItemSnimi.Text = "Snimi";
            this.menuItemSnimi.Click += new System.EventHandler(this.menuItemSnimi_Click);
            // 
            // menuItemOdustani
            // 
            this.menuItemOdustani.Text = "Odustani";
            this.menuItemOdustani.Click += new System.EventHandler(this.menuItemOdustani_Click);
            // 
            // textBoxFirma
            // 
            this.textBoxFirma.AcceptsTab = true;
            this.textBoxFirma.Dock = DockStyle.Top;
            this.textBoxFirma.Location = new Point(0, 160);
            this.textBoxFirma.Name = "textBoxFirma";
            this.textBoxFirma.Size = new Size(240, 21);
            this.textBoxFirma.TabIndex = 2;
            // 
            // labelFirma
            // 
            this.labelFirma.Dock = DockStyle.Top;
            this.labelFirma.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.labelFirma.ForeColor = Color.FromArgb(255, 226, 85);
            this.labelFirma.Location = new Point(0, 140);
            this.labelFirma.Name = "labelFirma";
            this.labelFirma.Size = new Size(240, 20);
            this.labelFirma.Text = "Naziv firme:";
            // 
            // textBoxServer
            // 
            this.textBoxServer.AcceptsTab = true;
            this.textBoxServer.Dock = DockStyle.Top;
            this.textBoxServer.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.textBoxServer.Location = new Point(0, 54);
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.Size = new Size(240, 23);
            this.textBoxServer.TabIndex = 0;
            // 
            // labelServer
            // 
            this.labelServer.Dock = DockStyle.Top;
            this.labelServer.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.labelServer.ForeColor = Color.FromArgb(255, 226, 85);
            this.labelServer.Location = new Point(0, 34);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new Size(240, 20);
            this.labelServer.Text = "Adresa servera:";
            // 
            // labelSn
            // 
            this.labelSn.Dock = DockStyle.Top;
            this.labelSn.ForeColor = Color.FromArgb(255, 170, 86);
            this.labelSn.Location = new Point(0, 0);
            this.labelSn.Name = "labelSn";
            this.labelSn.Size = new Size(240, 34);
            this.labelSn.Text = "ID uređaja: ";
            this.labelSn.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxPort
            // 
            this.textBoxPort.AcceptsTab = true;
            this.textBoxPort.Dock = DockStyle.Top;
            this.textBoxPort.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.textBoxPort.Location = new Point(0, 97);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new Size(240, 23);
            this.textBoxPort.TabIndex = 1;
            this.textBoxPort.KeyPress += new KeyPressEventHandler(this.textBoxPort_KeyPress);
            // 
            // labelPort
            // 
            this.labelPort.Dock = DockStyle.Top;
            this.labelPort.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.labelPort.ForeColor = Color.FromArgb(255, 226, 85);
            this.labelPort.Location = new Point(0, 77);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new Size(240, 20);
            this.labelPort.Text = "Port:";
            // 
            // labelSpacer1
            // 
            this.labelSpacer1.Dock = DockStyle.Top;
            this.labelSpacer1.Location = new Point(0, 120);
            this.labelSpacer1.Name = "labelSpacer1";
            this.labelSpacer1.Size = new Size(240, 20);
            // 
            // textBoxTerminalLozinka
            // 
            this.textBoxTerminalLozinka.AcceptsTab = true;
            this.textBoxTerminalLozinka.Dock = DockStyle.Top;
            this.textBoxTerminalLozinka.Location = new Point(0, 201);
            this.textBoxTerminalLozinka.Name = "textBoxTerminalLozinka";
            this.textBoxTerminalLozinka.PasswordChar = '*';
            this.textBoxTerminalLozinka.Size = new Size(240, 21);
            this.textBoxTerminalLozinka.TabIndex = 3;
            // 
            // labelTerminalPword
            // 
            this.labelTerminalPword.Dock = DockStyle.Top;
            this.labelTerminalPword.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.labelTerminalPword.ForeColor = Color.FromArgb(255, 226, 85);
            this.labelTerminalPword.Location = new Point(0, 181);
            this.labelTerminalPword.Name = "labelTerminalPword";
            this.labelTerminalPword.Size = new Size(240, 20);
            this.labelTerminalPword.Text = "Lozinka za terminal:";
            // 
            // buttonObrisiPodesavanja
            // 
            this.buttonObrisiPodesavanja.Dock = DockStyle.Bottom;
            this.buttonObrisiPodesavanja.Location = new Point(0, 243);
            this.buttonObrisiPodesavanja.Name = "buttonObrisiPodesavanja";
            this.buttonObrisiPodesavanja.Size = new Size(240, 25);
            this.buttonObrisiPodesavanja.TabIndex = 10;
            this.buttonObrisiPodesavanja.Text = "!! Obriši podešavanja !!";
            this.buttonObrisiPodesavanja.Click += new EventHandler(this.buttonObrisiPodesavanja_Click);
            // 
            // PodesavanjaForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(1, 115, 129);
            this.ClientSize = new Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.buttonObrisiPodesavanja);
            this.Controls.Add(this.textBoxTerminalLozinka);
            this.Controls.Add(this.labelTerminalPword);
            this.Controls.Add(this.textBoxFirma);
            this.Controls.Add(this.labelFirma);
            this.Controls.Add(this.labelSpacer1);
            this.Controls.Add(this.textBoxPort);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.textBoxServer);
            this.Controls.Add(this.labelServer);
            this.Controls.Add(this.labelSn);
            this.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.Menu = mainMenu;
            this.Name = "PodesavanjaForm";
            this.Text = "Podešavanja (v#) - Popis | ValviVia";
            this.Load += new EventHandler(PodesavanjaForm_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Main menu form that drives the app's workflow: fetching data from the server, opening the
 * location list dialog, sending unsent results, wiping local data at the end and exiting. The
 * handlers act on shared state held in Global (locations, collected data, the unsent-data check)
 * and call the server through Global.Web. After every step that can change that state,
 * EnableDisableControls runs again, so the buttons match the current data. The fetch outcome
 * arrives as a status value that a switch maps to an error message or to the success path.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace Popis_ValviVia.Forms
{
    public class GlavnaForm : Form
    {
        private IContainer components;
        private MainMenu mainMenu;
        private Button buttonDobavi;
        private Label labelSn;
        private Button buttonPosalji;
        private Button buttonPopis;
        private MenuItem menuItemKrajPopisa;
        private MenuItem menuItemIzlaz;

        public GlavnaForm()
        {
            InitializeComponent();
        }
        
        #region Event Handlers

        private void GlavnaForm_Load(object sender, EventArgs e)
        {
            // GetProductVersion is divided by 10 and shown with one decimal, so 23 becomes "2.3"
            // and the title "Meni (v#) - ..." becomes "Meni (v2.3) - ...". The N1 format uses the
            // current culture's decimal separator.
            Text = Text.Replace("#", (((double)Program.GetProductVersion()) / 10).ToString("N1"));

            // Appends the device id to the "ID uređaja: " text set in InitializeComponent.
            labelSn.Text += PopisRegistry.GetUredjajId();

            EnableDisableControls();
        }

        private void EnableDisableControls()
        {
            // Enabled if any assigned location is still unprocessed, or is the last scanned one.
            // So a location that is assigned and processed but matches
            // PoslednjaSkeniranaLokacijaId still keeps the button on.
            buttonPopis.Enabled =
                Global.Lokacije.Lokacije.Any(l => l.Dodeljeno && (!l.Obradjeno || l.Id == Global.PodaciPopisa.PoslednjaSkeniranaLokacijaId));

            buttonPosalji.Enabled = Global.PostojeNeposlatiPodaci();
        }
        
        private void buttonDobavi_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Preuzeti podatke sa servera?\n\nOva operacija može potrajati.", "Potvrda",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    return;
                }

                // Lets the closed confirmation box repaint before the blocking web call starts.
                Application.DoEvents();

                // Three statuses show an error and return without refreshing the controls. Any
                // other status is treated as a successful fetch.
                switch (Global.Web.DobaviPodatkeWeb())
                {
                    case Global.WebResponseStatus.NijeZapocetPopis:
                        MessageBox.Show("Nije otvoren popis.", "Informacija", MessageBoxButtons.OK,
                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;

                    case Global.WebResponseStatus.OtvorenJeNoviPopis:
                        MessageBox.Show("U međuvremenu je otvoren novi popis.\nPodaci na aparatu nisu aktuelni.\n\nJavite se administrativnoj službi, ili uradite \"KRAJ POPISA\" i ponovo preuzmite podatke.",
                            "Informacija", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;

                    case Global.WebResponseStatus.NovaVerzijaTerminalSoftvera:
                        MessageBox.Show("Postoji novija verzija softvera za terminal.\nPopis nije moguć.\n\nJavite se administrativnoj službi.",
                            "Informacija", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;

                    default:
                        Application.DoEvents();

                        // Refreshes the buttons from the newly fetched data before offering to
                        // start.
                        EnableDisableControls();

                        // Starting is offered only when the fetch assigned at least one location
                        // to this terminal.
                        if (Global.Lokacije.Lokacije.Any(l => l.Dodeljeno))
                        {
                            if (MessageBox.Show("Podaci su dobavljeni\n\nZapočeti popis?", "Potvrda", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                Popis();
                            }
                        }
                        else
                        {
                            MessageBox.Show("Nema dodeljenih lokacija za ovaj terminal.\n\nJavite se administrativnoj službi.",
                                "Informacija", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }

                        return;
                }
            }
            catch (ApplicationException ex)
            {
                // ApplicationException messages are shown as they are, as a warning. This catch
                // must stay before the general one, because ApplicationException derives from
                // Exception.
                MessageBox.Show(ex.Message, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                // Any other failure is reported with a hint to check the network connection.
                MessageBox.Show("Proverite da li ste povezani na mrežu!\n\n" + ex.Message, "Greška", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void menuItemIzlaz_Click(object sender, EventArgs e)
        {
            // With unsent data there is an extra prompt, and it defaults to No (Button2). The
            // general exit prompt follows either way.
            if (Global.PostojeNeposlatiPodaci())
            {
                if (MessageBox.Show("Postoje podaci popisa koji nisu poslati na server.\n\nDa li ste sigurni?",
                    "Potvrda", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
            }

            if (MessageBox.Show("Da li ste sigurni?", "Gašenje programa", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            Application.Exit();
        }

        private void buttonPopis_Click(object sender, EventArgs e)
        {
            Popis();
        }

        private void Popis()
        {
            // Shown modally, so this method blocks until the dialog closes. ShowDialog does not
            // dispose the form, hence the explicit Dispose.
            var form = new PopisLokacijaForm();
            form.ShowDialog();
            form.Dispose();

            // The dialog may have changed which locations are processed, so button states are
            // recomputed.
            EnableDisableControls();
        }

        private void menuItemKrajPopisa_Click(object sender, EventArgs e)
        {
            // The user may send unsent data first. Answering No here still leads on to the
            // deletion prompts below.
            if (Global.PostojeNeposlatiPodaci())
            {
                if (MessageBox.Show("Postoje podaci popisa koji nisu poslati na server.\n\nDa li želite da pošaljete popisana osnovna sredstva?",
                    "Potvrda", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    Global.Web.PosaljiPodatkePopisa();

                    EnableDisableControls();
                }
            }

            // Deletion needs three Yes answers in a row, each prompt defaulting to No. Declining
            // any one leaves all data untouched.
            if (MessageBox.Show("OVA OPERACIJA ĆE OBRISATI SVE PODATKE!\n\nDA LI STE SIGURNI?", "UPOZORENJE", MessageBoxButtons.YesNo, 
                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                if (MessageBox.Show("SVA POPISANA OSNOVNA SREDSTVA ĆE BITI OBRISANA!\n\nDA LI STE SIGURNI?", "UPOZORENJE", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    if (MessageBox.Show("KONAČNA POTVRDA!\n\nDA LI STE SIGURNI?", "KONAČNA POTVRDA", MessageBoxButtons.YesNo, 
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        Global.ObrisiPrethodnePodatke();

                        EnableDisableControls();

                        MessageBox.Show("Popisana osnovna sredstva su obrisana.", "Informacija", MessageBoxButtons.OK,
                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                }
            }
        }

        private void buttonPosalji_Click(object sender, EventArgs e)
        {
            // Defaults to No, so an accidental Enter does not send the data.
            if (MessageBox.Show("Poslati popisana osnovna sredstva na server?", "Potvrda", MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Global.Web.PosaljiPodatkePopisa();

                EnableDisableControls();

                MessageBox.Show("Podaci su poslati.", "Informacija", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion Event Handlers
        
        #region Designer Code
        
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Docking follows reverse add order. labelSn (34) docks at the top, then buttonDobavi
        /// (75), and buttonPosalji (75) docks at the bottom. buttonPopis fills the rest: 268 - 34 -
        /// 75 - 75 = 84. ControlBox is false, so the form has no close box and the Izlaz menu item
        /// is the exit path.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemKrajPopisa = new System.Windows.Forms.MenuItem();
            this.menuItemIzlaz = new System.Windows.Forms.MenuItem();
            this.buttonDobavi = new System.Windows.Forms.Button();
            this.labelSn = new System.Windows.Forms.Label();
            this.buttonPosalji = new System.Windows.Forms.Button();
            this.buttonPopis = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemKrajPopisa);
            this.mainMenu.MenuItems.Add(this.menuItemIzlaz);
            // 
            // menuItemKrajPopisa
            // 
            this.menuItemKrajPopisa.Text = "KRAJ POPISA";
            this.menuItemKrajPopisa.Click += new System.EventHandler(this.menuItemKrajPopisa_Click);
            // 
            // menuItemIzlaz
            // 
            this.menuItemIzlaz.Text = "Izlaz";
            this.menuItemIzlaz.Click += new System.EventHandler(this.menuItemIzlaz_Click);
            // 
            // buttonDobavi
            // 
            this.buttonDobavi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(217)))), ((int)(((byte)(213)))));
            this.buttonDobavi.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonDobavi.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.buttonDobavi.Location = new System.Drawing.Point(0, 34);
            this.buttonDobavi.Name = "buttonDobavi";
            this.buttonDobavi.Size = new System.Drawing.Size(240, 75);
            this.buttonDobavi.TabIndex = 0;
            this.buttonDobavi.TabStop = false;
            this.buttonDobavi.Text = "Dobavi podatke (server)";
            this.buttonDobavi.Click += new System.EventHandler(this.buttonDobavi_Click);
            // 
            // labelSn
            // 
            this.labelSn.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(86)))));
            this.labelSn.Location = new System.Drawing.Point(0, 0);
            this.labelSn.Name = "labelSn";
            this.labelSn.Size = new System.Drawing.Size(240, 34);
            this.labelSn.Text = "ID uređaja: ";
            this.labelSn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonPosalji
            // 
            this.buttonPosalji.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(86)))));
            this.buttonPosalji.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPosalji.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.buttonPosalji.Location = new System.Drawing.Point(0, 193);
            this.buttonPosalji.Name = "buttonPosalji";
            this.buttonPosalji.Size = new System.Drawing.Size(240, 75);
            this.buttonPosalji.TabIndex = 2;
            this.buttonPosalji.TabStop = false;
            this.buttonPosalji.Text = "Pošalji popis";
            this.buttonPosalji.Click += new System.EventHandler(this.buttonPosalji_Click);
            // 
            // buttonPopis
            // 
            this.buttonPopis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(226)))), ((int)(((byte)(85)))));
            this.buttonPopis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPopis.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.buttonPopis.Location = new System.Drawing.Point(0, 109);
            this.buttonPopis.Name = "buttonPopis";
            this.buttonPopis.Size = new System.Drawing.Size(240, 84);
            this.buttonPopis.TabIndex = 1;
            this.buttonPopis.TabStop = false;
            this.buttonPopis.Text = "P O P I S";
            this.buttonPopis.Click += new System.EventHandler(this.buttonPopis_Click);
            // 
            // GlavnaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(115)))), ((int)(((byte)(129)))));
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.buttonPopis);
            this.Controls.Add(this.buttonPosalji);
            this.Controls.Add(this.buttonDobavi);
            this.Controls.Add(this.labelSn);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.Menu = this.mainMenu;
            this.Name = "GlavnaForm";
            this.Text = "Meni (v#) - Popis | ValviVia";
            this.Load += new System.EventHandler(this.GlavnaForm_Load);
            this.ResumeLayout(false);
        }
        #endregion Designer Code
    }
}

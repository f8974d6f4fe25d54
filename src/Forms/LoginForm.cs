/*
 * Login screen: it shows the device ID and a username box, and enables the login button only when
 * four PopisRegistry values and a non-blank trimmed username are present. Pressing login stores
 * that username in Global.Korisnik and opens GlavnaForm modally. The settings menu opens
 * PodesavanjaForm modally and then rechecks the button.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

namespace Popis_ValviVia.Forms
{
  public class LoginForm : Form
  {
    private System.ComponentModel.IContainer components;
    private MainMenu mainMenu;
    private MenuItem menuItemPodesavanja;
    private MenuItem menuItemIzlaz;
    private Label labelSn;
    private Label labelKorisnik;
    private TextBox textBoxKorisnik;
    private LinkLabel linkLabelLink;
    private Label labelSpacer1;
    private Button buttonPrijava;

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.mainMenu = new MainMenu();
      this.menuItemPodesavanja = new MenuItem();
      this.menuItemIzlaz = new MenuItem();
      this.labelSn = new Label();
      this.labelKorisnik = new Label();
      this.textBoxKorisnik = new TextBox();
      this.linkLabelLink = new LinkLabel();
      this.labelSpacer1 = new Label();
      this.buttonPrijava = new Button();
      this.SuspendLayout();
      //
      // mainMenu
      //
      this.mainMenu.MenuItems.Add(this.menuItemPodesavanja);
      this.mainMenu.MenuItems.Add(this.menuItemIzlaz);
      //
      // menuItemPodesavanja
      //
      this.menuItemPodesavanja.Text = "Podešavanja";
      this.menuItemPodesavanja.Click += new EventHandler(this.menuItemPodesavanja_Click);
      //
      // menuItemIzlaz
      //
      this.menuItemIzlaz.Text = "Izlaz";
      this.menuItemIzlaz.Click += new EventHandler(this.menuItemIzlaz_Click);
      //
      // labelSn
      //
      this.labelSn.Dock = DockStyle.Top;
      this.labelSn.ForeColor = Color.FromArgb(255, 170, 86);
      this.labelSn.Location = new Point(0, 0);
      this.labelSn.Name = "labelSn";
      this.labelSn.Size = new Size(240, 34);
      this.labelSn.Text = "ID uređaja: ";
      this.labelSn.TextAlign = ContentAlignment.TopRight;
      //
      // labelKorisnik
      //
      this.labelKorisnik.Dock = DockStyle.Top;
      this.labelKorisnik.Font = new Font("Tahoma", 10F, FontStyle.Regular);
      this.labelKorisnik.ForeColor = Color.FromArgb(255, 226, 85);
      this.labelKorisnik.Location = new Point(0, 34);
      this.labelKorisnik.Name = "labelKorisnik";
      this.labelKorisnik.Size = new Size(240, 20);
      this.labelKorisnik.Text = "Korisnik:";
      //
      // textBoxKorisnik
      //
      this.textBoxKorisnik.AcceptsTab = true;
      this.textBoxKorisnik.Dock = DockStyle.Top;
      this.textBoxKorisnik.Font = new Font("Tahoma", 10F, FontStyle.Regular);
      this.textBoxKorisnik.Location = new Point(0, 54);
      this.textBoxKorisnik.Name = "textBoxKorisnik";
      this.textBoxKorisnik.Size = new Size(240, 23);
      this.textBoxKorisnik.TabIndex = 0;
      //
      // linkLabelLink
      //
      this.linkLabelLink.Dock = DockStyle.Bottom;
      this.linkLabelLink.ForeColor = Color.FromArgb(31, 153, 149);
      this.linkLabelLink.Location = new Point(0, 248);
      this.linkLabelLink.Name = "linkLabelLink";
      this.linkLabelLink.Size = new Size(240, 20);
      this.linkLabelLink.TabIndex = 2;
      this.linkLabelLink.Text = "Example Software";
      this.linkLabelLink.TextAlign = ContentAlignment.TopCenter;
      this.linkLabelLink.Visible = false;
      this.linkLabelLink.Click += new EventHandler(this.linkLabelLink_Click);
      //
      // labelSpacer1
      //
      this.labelSpacer1.Dock = DockStyle.Top;
      this.labelSpacer1.Location = new Point(0, 77);
      this.labelSpacer1.Name = "labelSpacer1";
      this.labelSpacer1.Size = new Size(240, 20);
      //
      // buttonPrijava
      //
      this.buttonPrijava.BackColor = Color.FromArgb(78, 217, 213);
      this.buttonPrijava.Dock = DockStyle.Top;
      this.buttonPrijava.Font = new Font("Tahoma", 10F, FontStyle.Bold);
      this.buttonPrijava.Location = new Point(0, 97);
      this.buttonPrijava.Name = "buttonPrijava";
      this.buttonPrijava.Size = new Size(240, 30);
      this.buttonPrijava.TabIndex = 1;
      this.buttonPrijava.Text = "Prijava";
      this.buttonPrijava.Click += new EventHandler(this.buttonPrijava_Click);
      //
      // LoginForm
      //
      this.AutoScaleDimensions = new SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.BackColor = Color.FromArgb(1, 115, 129);
      this.ClientSize = new Size(240, 268);
      this.ControlBox = false;
      this.Controls.Add(this.buttonPrijava);
      this.Controls.Add(this.labelSpacer1);
      this.Controls.Add(this.linkLabelLink);
      this.Controls.Add(this.textBoxKorisnik);
      this.Controls.Add(this.labelKorisnik);
      this.Controls.Add(this.labelSn);
      this.Font = new Font("Tahoma", 10F, FontStyle.Bold);
      this.ForeColor = Color.White;
      this.Menu = this.mainMenu;
      this.Name = "LoginForm";
      this.Text = "Prijava (v#) - Popis | ValviVia";
      this.Load += new EventHandler(this.LoginForm_Load);
      this.ResumeLayout(false);
    }

    public LoginForm()
    {
      this.InitializeComponent();
      // Rechecks the button after every key, so typing or clearing the name enables or disables
      // login at once.
      this.textBoxKorisnik.KeyUp += new KeyEventHandler(editKeyUp);
    }

    private void LoginForm_Load(object sender, EventArgs e)
    {
      // Fills the "#" in the title. For example, a product version of 23 becomes 2.3, shown with
      // one decimal.
      this.Text = this.Text.Replace("#", (((double)Program.GetProductVersion()) / 10).ToString("N1"));

      this.labelSn.Text += PopisRegistry.GetUredjajId();

      EnableDisableControls();
      this.textBoxKorisnik.Focus();
    }

    private void linkLabelLink_Click(object sender, System.EventArgs e)
    {
      Process.Start("IExplore.exe", "http://www.valvivia.example");
    }

    private void editKeyUp(object sender, KeyEventArgs e)
    {
      EnableDisableControls();
    }

    private void EnableDisableControls()
    {
      // A username of only spaces counts as empty, because it is trimmed first.
      this.buttonPrijava.Enabled =
        !string.IsNullOrEmpty(PopisRegistry.GetUredjajId()) &&
        !string.IsNullOrEmpty(PopisRegistry.GetServer()) &&
        !string.IsNullOrEmpty(PopisRegistry.GetFirma()) &&
        !string.IsNullOrEmpty(PopisRegistry.GetTerminalLozinka()) &&
        !string.IsNullOrEmpty(this.textBoxKorisnik.Text.Trim());
    }

    private void buttonPrijava_Click(object sender, System.EventArgs e)
    {
      try
            {
        Global.Korisnik = this.textBoxKorisnik.Text.Trim();

        GlavnaForm glavna = new GlavnaForm();
        // Blocks until the main form closes. The ApplicationException catch must stay before the
        // general one, or it would never be reached.
        glavna.ShowDialog();
        glavna.Dispose();
      }
      catch (ApplicationException ex)
      {
        MessageBox.Show(ex.Message, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
      }
    }

    private void menuItemPodesavanja_Click(object sender, System.EventArgs e)
    {
      PodesavanjaForm podesavanjaForm = new PodesavanjaForm();
      podesavanjaForm.ShowDialog();
      podesavanjaForm.Dispose();

      // The settings may have changed, so the button state is recomputed.
      EnableDisableControls();
    }

    private void menuItemIzlaz_Click(object sender, EventArgs e)
    {
      Application.Exit();
    }
  }
}

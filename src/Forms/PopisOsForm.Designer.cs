namespace Popis_ValviVia.Forms
{
	partial class PopisOsForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu mainMenuBlanko;
		private System.Windows.Forms.Label labelSn;
		private System.Windows.Forms.TextBox textBoxOs;
		private System.Windows.Forms.Label labelSken;
		private System.Windows.Forms.TabControl tabControlOsnovnaSredstva;
		private System.Windows.Forms.TabPage tabPageSkeniranje;
		private System.Windows.Forms.TabPage tabPagePreostala;
		private System.Windows.Forms.BindingSource terminalOsnovnaSredstvaBindingSource;
		private System.Windows.Forms.TabPage tabPagePopisana;
		private System.Windows.Forms.TextBox textBoxNapomena;
		private System.Windows.Forms.ListBox listBoxPreostala;
		private System.Windows.Forms.ListBox listBoxPopisana;
		private System.Windows.Forms.MenuItem menuItemBlanko;
		private System.Windows.Forms.MenuItem menuItemNazad;
		private System.Windows.Forms.TextBox textBoxNaziv;
		private System.Windows.Forms.BindingSource terminalPreostalaOsnovnaSredstvaBindingSource;
		private System.Windows.Forms.BindingSource terminalPopisanaOsnovnaSredstvaBindingSource;
		private System.Windows.Forms.Label labelLokacija;
		private System.Windows.Forms.Button buttonSnimiNapomenu;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenuBlanko = new System.Windows.Forms.MainMenu();
			this.menuItemBlanko = new System.Windows.Forms.MenuItem();
			this.menuItemNazad = new System.Windows.Forms.MenuItem();
			this.labelSn = new System.Windows.Forms.Label();
			this.textBoxOs = new System.Windows.Forms.TextBox();
			this.labelSken = new System.Windows.Forms.Label();
			this.tabControlOsnovnaSredstva = new System.Windows.Forms.TabControl();
			this.tabPageSkeniranje = new System.Windows.Forms.TabPage();
			this.textBoxNapomena = new System.Windows.Forms.TextBox();
			this.terminalOsnovnaSredstvaBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.buttonSnimiNapomenu = new System.Windows.Forms.Button();
			this.textBoxNaziv = new System.Windows.Forms.TextBox();
			this.tabPagePreostala = new System.Windows.Forms.TabPage();
			this.terminalPreostalaOsnovnaSredstvaBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.listBoxPreostala = new System.Windows.Forms.ListBox();
			this.tabPagePopisana = new System.Windows.Forms.TabPage();
			this.terminalPopisanaOsnovnaSredstvaBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.listBoxPopisana = new System.Windows.Forms.ListBox();
			this.labelLokacija = new System.Windows.Forms.Label();
			this.tabControlOsnovnaSredstva.SuspendLayout();
			this.tabPageSkeniranje.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.terminalOsnovnaSredstvaBindingSource)).BeginInit();
			this.tabPagePreostala.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.terminalPreostalaOsnovnaSredstvaBindingSource)).BeginInit();
			this.tabPagePopisana.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.terminalPopisanaOsnovnaSredstvaBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenuBlanko
			// 
			this.mainMenuBlanko.MenuItems.Add(this.menuItemBlanko);
			this.mainMenuBlanko.MenuItems.Add(this.menuItemNazad);
			// 
			// menuItemBlanko
			// 
			this.menuItemBlanko.Text = " ";
			// 
			// menuItemNazad
			// 
			this.menuItemNazad.Text = "Nazad";
			this.menuItemNazad.Click += new System.EventHandler(this.menuItemNazad_Click);
			// 
			// labelSn
			// 
			this.labelSn.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelSn.ForeColor = System.Drawing.Color.FromArgb(255, 170, 86);
			this.labelSn.Location = new System.Drawing.Point(0, 0);
			this.labelSn.Name = "labelSn";
			this.labelSn.Size = new System.Drawing.Size(240, 34);
			this.labelSn.Text = "ID uređaja: ";
			this.labelSn.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxOs
			// 
			this.textBoxOs.AcceptsTab = true;
			this.textBoxOs.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxOs.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.textBoxOs.Location = new System.Drawing.Point(0, 20);
			this.textBoxOs.Name = "textBoxOs";
			this.textBoxOs.Size = new System.Drawing.Size(240, 23);
			this.textBoxOs.TabIndex = 0;
			this.textBoxOs.GotFocus += new System.EventHandler(this.textBoxOs_GotFocus);
			// 
			// labelSken
			// 
			this.labelSken.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelSken.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.labelSken.ForeColor = System.Drawing.Color.FromArgb(255, 226, 85);
			this.labelSken.Location = new System.Drawing.Point(0, 0);
			this.labelSken.Name = "labelSken";
			this.labelSken.Size = new System.Drawing.Size(240, 20);
			this.labelSken.Text = "Pretraga:";
			// 
			// tabControlOsnovnaSredstva
			// 
			this.tabControlOsnovnaSredstva.Controls.Add(this.tabPageSkeniranje);
			this.tabControlOsnovnaSredstva.Controls.Add(this.tabPagePreostala);
			this.tabControlOsnovnaSredstva.Controls.Add(this.tabPagePopisana);
			this.tabControlOsnovnaSredstva.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlOsnovnaSredstva.Location = new System.Drawing.Point(0, 54);
			this.tabControlOsnovnaSredstva.Name = "tabControlOsnovnaSredstva";
			this.tabControlOsnovnaSredstva.SelectedIndex = 0;
			this.tabControlOsnovnaSredstva.Size = new System.Drawing.Size(240, 214);
			this.tabControlOsnovnaSredstva.TabIndex = 1;
			this.tabControlOsnovnaSredstva.TabStop = false;
			this.tabControlOsnovnaSredstva.SelectedIndexChanged += new System.EventHandler(this.tabControlOsnovnaSredstva_SelectedIndexChanged);
			// 
			// tabPageSkeniranje
			// 
			this.tabPageSkeniranje.BackColor = System.Drawing.Color.FromArgb(1, 115, 129);
			this.tabPageSkeniranje.Controls.Add(this.textBoxNapomena);
			this.tabPageSkeniranje.Controls.Add(this.buttonSnimiNapomenu);
			this.tabPageSkeniranje.Controls.Add(this.textBoxNaziv);
			this.tabPageSkeniranje.Controls.Add(this.textBoxOs);
			this.tabPageSkeniranje.Controls.Add(this.labelSken);
			this.tabPageSkeniranje.Location = new System.Drawing.Point(0, 0);
			this.tabPageSkeniranje.Name = "tabPageSkeniranje";
			this.tabPageSkeniranje.Size = new System.Drawing.Size(240, 191);
			this.tabPageSkeniranje.Text = "Skeniranje";
			// 
			// textBoxNapomena
			// 
			this.textBoxNapomena.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.terminalOsnovnaSredstvaBindingSource, "Napomena", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textBoxNapomena.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxNapomena.Location = new System.Drawing.Point(0, 66);
			this.textBoxNapomena.Multiline = true;
			this.textBoxNapomena.Name = "textBoxNapomena";
			this.textBoxNapomena.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxNapomena.Size = new System.Drawing.Size(240, 101);
			this.textBoxNapomena.TabIndex = 0;
			// 
			// terminalOsnovnaSredstvaBindingSource
			// 
			this.terminalOsnovnaSredstvaBindingSource.DataSource = typeof(TerminalOsnovnaSredstva);
			// 
			// buttonSnimiNapomenu
			// 
			this.buttonSnimiNapomenu.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonSnimiNapomenu.Location = new System.Drawing.Point(0, 167);
			this.buttonSnimiNapomenu.Name = "buttonSnimiNapomenu";
			this.buttonSnimiNapomenu.Size = new System.Drawing.Size(240, 24);
			this.buttonSnimiNapomenu.TabIndex = 3;
			this.buttonSnimiNapomenu.Text = "Snimi napomenu";
			this.buttonSnimiNapomenu.Click += new System.EventHandler(this.buttonSnimiNapomenu_Click);
			// 
			// textBoxNaziv
			// 
			this.textBoxNaziv.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.terminalOsnovnaSredstvaBindingSource, "Naziv", true, System.Windows.Forms.DataSourceUpdateMode.Never));
			this.textBoxNaziv.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxNaziv.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.textBoxNaziv.Location = new System.Drawing.Point(0, 43);
			this.textBoxNaziv.Name = "textBoxNaziv";
			this.textBoxNaziv.ReadOnly = true;
			this.textBoxNaziv.Size = new System.Drawing.Size(240, 23);
			this.textBoxNaziv.TabIndex = 1;
			this.textBoxNaziv.TabStop = false;
			// 
			// tabPagePreostala
			// 
			this.tabPagePreostala.Controls.Add(this.listBoxPreostala);
			this.tabPagePreostala.Location = new System.Drawing.Point(0, 0);
			this.tabPagePreostala.Name = "tabPagePreostala";
			this.tabPagePreostala.Size = new System.Drawing.Size(232, 188);
			this.tabPagePreostala.Text = "Preostalo (#)";
			// 
			// terminalPreostalaOsnovnaSredstvaBindingSource
			// 
			this.terminalPreostalaOsnovnaSredstvaBindingSource.DataSource = typeof(TerminalOsnovnaSredstva);
			// 
			// listBoxPreostala
			// 
			this.listBoxPreostala.DataSource = this.terminalPreostalaOsnovnaSredstvaBindingSource;
			this.listBoxPreostala.DisplayMember = "InvBrojNaziv";
			this.listBoxPreostala.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxPreostala.Location = new System.Drawing.Point(0, 0);
			this.listBoxPreostala.Name = "listBoxPreostala";
			this.listBoxPreostala.Size = new System.Drawing.Size(232, 184);
			this.listBoxPreostala.TabIndex = 2;
			this.listBoxPreostala.ValueMember = "InventarniBroj";
			// 
			// tabPagePopisana
			// 
			this.tabPagePopisana.Controls.Add(this.listBoxPopisana);
			this.tabPagePopisana.Location = new System.Drawing.Point(0, 0);
			this.tabPagePopisana.Name = "tabPagePopisana";
			this.tabPagePopisana.Size = new System.Drawing.Size(232, 188);
			this.tabPagePopisana.Text = "Popisano (#)";
			// 
			// terminalPopisanaOsnovnaSredstvaBindingSource
			// 
			this.terminalPopisanaOsnovnaSredstvaBindingSource.DataSource = typeof(TerminalOsnovnaSredstva);
			// 
			// listBoxPopisana
			// 
			this.listBoxPopisana.DataSource = this.terminalPopisanaOsnovnaSredstvaBindingSource;
			this.listBoxPopisana.DisplayMember = "InvBrojNaziv";
			this.listBoxPopisana.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxPopisana.Location = new System.Drawing.Point(0, 0);
			this.listBoxPopisana.Name = "listBoxPopisana";
			this.listBoxPopisana.Size = new System.Drawing.Size(232, 184);
			this.listBoxPopisana.TabIndex = 2;
			this.listBoxPopisana.ValueMember = "InventarniBroj";
			this.listBoxPopisana.SelectedIndexChanged += new System.EventHandler(this.listBoxPopisana_SelectedIndexChanged);
			// 
			// labelLokacija
			// 
			this.labelLokacija.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelLokacija.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelLokacija.ForeColor = System.Drawing.Color.FromArgb(255, 170, 86);
			this.labelLokacija.Location = new System.Drawing.Point(0, 34);
			this.labelLokacija.Name = "labelLokacija";
			this.labelLokacija.Size = new System.Drawing.Size(240, 20);
			this.labelLokacija.Text = "[LOKACIJA]";
			// 
			// PopisOsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(1, 115, 129);
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.tabControlOsnovnaSredstva);
			this.Controls.Add(this.labelLokacija);
			this.Controls.Add(this.labelSn);
			this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.Menu = this.mainMenuBlanko;
			this.Name = "PopisOsForm";
			this.Text = "O. S. (v#) - Popis | ValviVia";
			this.Load += new System.EventHandler(this.PopisOsForm_Load);
			this.tabControlOsnovnaSredstva.ResumeLayout(false);
			this.tabPageSkeniranje.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.terminalOsnovnaSredstvaBindingSource)).EndInit();
			this.tabPagePreostala.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.terminalPreostalaOsnovnaSredstvaBindingSource)).EndInit();
			this.tabPagePopisana.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.terminalPopisanaOsnovnaSredstvaBindingSource)).EndInit();
			this.ResumeLayout(false);
		}
	}
}

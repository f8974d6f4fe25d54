namespace Popis_ValviVia.Forms
{
    partial class PopisLokacijaForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.Label labelSn;
        private System.Windows.Forms.MenuItem menuItemRezim;
        private System.Windows.Forms.MenuItem menuItemNazad;
        private System.Windows.Forms.Label labelLokacija;
        private System.Windows.Forms.TextBox textBoxLokacija;
        private System.Windows.Forms.BindingSource terminalPreostaleLokacijeBindingSource;
        private System.Windows.Forms.TabControl tabControlLokacije;
        private System.Windows.Forms.TabPage tabPagePreostale;
        private System.Windows.Forms.TabPage tabPagePopisane;
        private System.Windows.Forms.ListBox listBoxPopisane;
        private System.Windows.Forms.ListBox listBoxPreostale;
        private System.Windows.Forms.BindingSource terminalPopisaneLokacijeBindingSource;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemRezim = new System.Windows.Forms.MenuItem();
            this.menuItemNazad = new System.Windows.Forms.MenuItem();
            this.labelSn = new System.Windows.Forms.Label();
            this.labelLokacija = new System.Windows.Forms.Label();
            this.textBoxLokacija = new System.Windows.Forms.TextBox();
            this.terminalPreostaleLokacijeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabControlLokacije = new System.Windows.Forms.TabControl();
            this.tabPagePreostale = new System.Windows.Forms.TabPage();
            this.listBoxPreostale = new System.Windows.Forms.ListBox();
            this.tabPagePopisane = new System.Windows.Forms.TabPage();
            this.terminalPopisaneLokacijeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.listBoxPopisane = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.terminalPreostaleLokacijeBindingSource)).BeginInit();
            this.tabControlLokacije.SuspendLayout();
            this.tabPagePreostale.SuspendLayout();
            this.tabPagePopisane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.terminalPopisaneLokacijeBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemRezim);
            this.mainMenu.MenuItems.Add(this.menuItemNazad);
            // 
            // menuItemRezim
            // 
            this.menuItemRezim.Text = "[Režim]";
            this.menuItemRezim.Click += new System.EventHandler(this.menuItemRezim_Click);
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
            // labelLokacija
            // 
            this.labelLokacija.BackColor = System.Drawing.Color.FromArgb(1, 115, 129);
            this.labelLokacija.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelLokacija.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.labelLokacija.ForeColor = System.Drawing.Color.FromArgb(255, 226, 85);
            this.labelLokacija.Location = new System.Drawing.Point(0, 0);
            this.labelLokacija.Name = "labelLokacija";
            this.labelLokacija.Size = new System.Drawing.Size(240, 20);
            this.labelLokacija.Text = "Lokacija:";
            // 
            // textBoxLokacija
            // 
            this.textBoxLokacija.AcceptsTab = true;
            this.textBoxLokacija.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxLokacija.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.textBoxLokacija.Location = new System.Drawing.Point(0, 20);
            this.textBoxLokacija.Name = "textBoxLokacija";
            this.textBoxLokacija.Size = new System.Drawing.Size(240, 23);
            this.textBoxLokacija.TabIndex = 0;
            this.textBoxLokacija.GotFocus += new System.EventHandler(this.textBoxLokacija_GotFocus);
            // 
            // terminalPreostaleLokacijeBindingSource
            // 
            this.terminalPreostaleLokacijeBindingSource.DataSource = typeof(TerminalLokacije);
            // 
            // tabControlLokacije
            // 
            this.tabControlLokacije.Controls.Add(this.tabPagePreostale);
            this.tabControlLokacije.Controls.Add(this.tabPagePopisane);
            this.tabControlLokacije.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlLokacije.Location = new System.Drawing.Point(0, 34);
            this.tabControlLokacije.Name = "tabControlLokacije";
            this.tabControlLokacije.SelectedIndex = 0;
            this.tabControlLokacije.Size = new System.Drawing.Size(240, 234);
            this.tabControlLokacije.TabIndex = 4;
            this.tabControlLokacije.TabStop = false;
            this.tabControlLokacije.SelectedIndexChanged += new System.EventHandler(this.tabControlLokacije_SelectedIndexChanged);
            // 
            // tabPagePreostale
            // 
            this.tabPagePreostale.Controls.Add(this.listBoxPreostale);
            this.tabPagePreostale.Controls.Add(this.textBoxLokacija);
            this.tabPagePreostale.Controls.Add(this.labelLokacija);
            this.tabPagePreostale.Location = new System.Drawing.Point(0, 0);
            this.tabPagePreostale.Name = "tabPagePreostale";
            this.tabPagePreostale.Size = new System.Drawing.Size(240, 211);
            this.tabPagePreostale.Text = "Preostalo (#)";
            // 
            // listBoxPreostale
            // 
            this.listBoxPreostale.DataSource = this.terminalPreostaleLokacijeBindingSource;
            this.listBoxPreostale.DisplayMember = "SifraNaziv";
            this.listBoxPreostale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxPreostale.Location = new System.Drawing.Point(0, 43);
            this.listBoxPreostale.Name = "listBoxPreostale";
            this.listBoxPreostale.Size = new System.Drawing.Size(240, 156);
            this.listBoxPreostale.TabIndex = 2;
            this.listBoxPreostale.ValueMember = "Sifra";
            this.listBoxPreostale.SelectedIndexChanged += new System.EventHandler(this.listBoxPreostaleLokacije_SelectedIndexChanged);
            // 
            // tabPagePopisane
            // 
            this.tabPagePopisane.Controls.Add(this.listBoxPopisane);
            this.tabPagePopisane.Location = new System.Drawing.Point(0, 0);
            this.tabPagePopisane.Name = "tabPagePopisane";
            this.tabPagePopisane.Size = new System.Drawing.Size(232, 208);
            this.tabPagePopisane.Text = "Popisano (#)";
            // 
            // terminalPopisaneLokacijeBindingSource
            // 
            this.terminalPopisaneLokacijeBindingSource.DataSource = typeof(TerminalLokacije);
            // 
            // listBoxPopisane
            // 
            this.listBoxPopisane.DataSource = this.terminalPopisaneLokacijeBindingSource;
            this.listBoxPopisane.DisplayMember = "SifraNaziv";
            this.listBoxPopisane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxPopisane.Location = new System.Drawing.Point(0, 0);
            this.listBoxPopisane.Name = "listBoxPopisane";
            this.listBoxPopisane.Size = new System.Drawing.Size(232, 198);
            this.listBoxPopisane.TabIndex = 2;
            this.listBoxPopisane.ValueMember = "Sifra";
            this.listBoxPopisane.SelectedIndexChanged += new System.EventHandler(this.listBoxPopisane_SelectedIndexChanged);
            // 
            // PopisLokacijaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(1, 115, 129);
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.tabControlLokacije);
            this.Controls.Add(this.labelSn);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.Menu = this.mainMenu;
            this.Name = "PopisLokacijaForm";
            this.Text = "Lokacija (v#) - Popis | ValviVia";
            this.Load += new System.EventHandler(this.PopisLokacijaForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.terminalPreostaleLokacijeBindingSource)).EndInit();
            this.tabControlLokacije.ResumeLayout(false);
            this.tabPagePreostale.ResumeLayout(false);
            this.tabPagePopisane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.terminalPopisaneLokacijeBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

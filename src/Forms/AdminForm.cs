/*
 * Password prompt for admin mode: OK compares the typed text with the stored admin password, sets
 * the global admin flag and closes only on a match, while ODUSTANI closes without touching the
 * flag. On load, the version fills the title's "#" and the device ID is appended to the label.
 */
namespace Popis_ValviVia.Forms
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	public class AdminForm : Form
	{
		private IContainer components;
		private MainMenu mainMenu;
		private MenuItem menuItemOk;
		private MenuItem menuItemOdustani;
		private TextBox textBoxAdminLozinka;
		private Label labelAdminPword;
		private Label labelSn;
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
			this.menuItemOk = new MenuItem();
			this.menuItemOdustani = new MenuItem();
			this.textBoxAdminLozinka = new TextBox();
			this.labelAdminPword = new Label();
			this.labelSn = new Label();
			base.SuspendLayout();
			this.mainMenu.MenuItems.Add(this.menuItemOk);
			this.mainMenu.MenuItems.Add(this.menuItemOdustani);
			this.menuItemOk.Text = "OK";
			this.menuItemOk.Click += new EventHandler(this.menuItemOk_Click);
			this.menuItemOdustani.Text = "ODUSTANI";
			this.menuItemOdustani.Click += new EventHandler(this.menuItemOdustani_Click);
			this.textBoxAdminLozinka.AcceptsTab = true;
			this.textBoxAdminLozinka.Dock = DockStyle.Top;
			this.textBoxAdminLozinka.Location = new Point(0, 54);
			this.textBoxAdminLozinka.Name = "textBoxAdminLozinka";
			this.textBoxAdminLozinka.PasswordChar = '*';
			this.textBoxAdminLozinka.Size = new Size(240, 21);
			this.textBoxAdminLozinka.TabIndex = 0;
			this.labelAdminPword.Dock = DockStyle.Top;
			this.labelAdminPword.Font = new Font("Tahoma", 10f, FontStyle.Regular);
			this.labelAdminPword.ForeColor = Color.FromArgb(255, 226, 85);
			this.labelAdminPword.Location = new Point(0, 34);
			this.labelAdminPword.Name = "labelAdminPword";
			this.labelAdminPword.Size = new Size(240, 20);
			this.labelAdminPword.Text = "Administratorska lozinka:";
			this.labelSn.Dock = DockStyle.Top;
			this.labelSn.ForeColor = Color.FromArgb(255, 170, 86);
			this.labelSn.Location = new Point(0, 0);
			this.labelSn.Name = "labelSn";
			this.labelSn.Size = new Size(240, 34);
			this.labelSn.Text = "ID uređaja: ";
			this.labelSn.TextAlign = ContentAlignment.TopRight;
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = Color.FromArgb(1, 115, 129);
			base.ClientSize = new Size(240, 268);
			base.ControlBox = false;
			base.Controls.Add(this.textBoxAdminLozinka);
			base.Controls.Add(this.labelAdminPword);
			base.Controls.Add(this.labelSn);
			this.Font = new Font("Tahoma", 10f, FontStyle.Bold);
			base.Menu = this.mainMenu;
			base.Name = "AdminForm";
			this.Text = "[ADMIN] (v#) - Popis | ValviVia";
			base.Load += new EventHandler(this.AdminForm_Load);
			base.ResumeLayout(false);
		}
		public AdminForm()
		{
			this.InitializeComponent();
		}
		private void menuItemOk_Click(object sender, EventArgs e)
		{
			// A wrong password also clears the flag, even if admin mode was already on.
			Global.AdminMode = (this.textBoxAdminLozinka.Text == Global.PodaciPopisa.AdminLozinka);
			if (!Global.AdminMode)
			{
				MessageBox.Show("Neispravna lozinka!", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}
			this.Close();
		}
		private void menuItemOdustani_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		private void AdminForm_Load(object sender, EventArgs e)
		{
			// The product version is divided by ten and shown with one decimal, so 23 becomes
			// "2.3".
			this.Text = this.Text.Replace("#", (((double)Program.GetProductVersion()) / 10).ToString("N1"));
			this.labelSn.Text += PopisRegistry.GetUredjajId();
			this.textBoxAdminLozinka.Focus();
		}
	}
}

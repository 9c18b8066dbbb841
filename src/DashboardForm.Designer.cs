namespace ProviderApp
{
    partial class DashboardForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges1 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges2 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges9 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges10 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges3 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges4 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges5 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges6 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges7 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges8 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges11 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges12 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            panel = new Guna.UI2.WinForms.Guna2Panel();
            lblTitle = new Guna.UI2.WinForms.Guna2HtmlLabel();
            lblWelcome = new Guna.UI2.WinForms.Guna2HtmlLabel();
            panelStats = new Guna.UI2.WinForms.Guna2Panel();
            panelClients = new Guna.UI2.WinForms.Guna2Panel();
            lblClientsCount = new Guna.UI2.WinForms.Guna2HtmlLabel();
            lblClientsTitle = new Guna.UI2.WinForms.Guna2HtmlLabel();
            panelContracts = new Guna.UI2.WinForms.Guna2Panel();
            lblContractsCount = new Guna.UI2.WinForms.Guna2HtmlLabel();
            lblContractsTitle = new Guna.UI2.WinForms.Guna2HtmlLabel();
            panelRevenue = new Guna.UI2.WinForms.Guna2Panel();
            lblRevenueAmount = new Guna.UI2.WinForms.Guna2HtmlLabel();
            lblRevenueTitle = new Guna.UI2.WinForms.Guna2HtmlLabel();
            panelPopularTariff = new Guna.UI2.WinForms.Guna2Panel();
            lblPopularTariffName = new Guna.UI2.WinForms.Guna2HtmlLabel();
            lblPopularTariffTitle = new Guna.UI2.WinForms.Guna2HtmlLabel();
            panel.SuspendLayout();
            panelStats.SuspendLayout();
            panelClients.SuspendLayout();
            panelContracts.SuspendLayout();
            panelRevenue.SuspendLayout();
            panelPopularTariff.SuspendLayout();
            SuspendLayout();
            // 
            // panel
            // 
            panel.BackColor = Color.FromArgb(30, 30, 30);
            panel.Controls.Add(panelStats);
            panel.Controls.Add(lblTitle);
            panel.Controls.Add(lblWelcome);
            panel.CustomizableEdges = customizableEdges1;
            panel.Dock = DockStyle.Fill;
            panel.Location = new Point(0, 0);
            panel.Name = "panel";
            panel.Padding = new Padding(26, 28, 26, 28);
            panel.ShadowDecoration.CustomizableEdges = customizableEdges2;
            panel.Size = new Size(1006, 797);
            panel.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.BackColor = Color.Transparent;
            lblTitle.Font = new Font("Segoe UI", 22F, FontStyle.Bold);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(26, 19);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(227, 42);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Главная панель";
            // 
            // lblWelcome
            // 
            lblWelcome.BackColor = Color.Transparent;
            lblWelcome.Font = new Font("Segoe UI", 12F);
            lblWelcome.ForeColor = Color.FromArgb(200, 200, 200);
            lblWelcome.Location = new Point(26, 66);
            lblWelcome.Name = "lblWelcome";
            lblWelcome.Size = new Size(218, 23);
            lblWelcome.TabIndex = 1;
            lblWelcome.Text = "Добро пожаловать в систему!";
            // 
            // panelStats
            // 
            panelStats.BackColor = Color.Transparent;
            panelStats.Controls.Add(panelClients);
            panelStats.Controls.Add(panelContracts);
            panelStats.Controls.Add(panelRevenue);
            panelStats.Controls.Add(panelPopularTariff);
            panelStats.CustomizableEdges = customizableEdges9;
            panelStats.Location = new Point(26, 103);
            panelStats.Name = "panelStats";
            panelStats.ShadowDecoration.CustomizableEdges = customizableEdges10;
            panelStats.Size = new Size(945, 262);
            panelStats.TabIndex = 1;
            // 
            // panelClients
            // 
            panelClients.BackColor = Color.FromArgb(40, 40, 40);
            panelClients.BorderRadius = 12;
            panelClients.Controls.Add(lblClientsCount);
            panelClients.Controls.Add(lblClientsTitle);
            panelClients.CustomizableEdges = customizableEdges3;
            panelClients.Location = new Point(0, 0);
            panelClients.Name = "panelClients";
            panelClients.ShadowDecoration.CustomizableEdges = customizableEdges4;
            panelClients.Size = new Size(219, 112);
            panelClients.TabIndex = 0;
            // 
            // lblClientsCount
            // 
            lblClientsCount.BackColor = Color.Transparent;
            lblClientsCount.Font = new Font("Segoe UI", 28F, FontStyle.Bold);
            lblClientsCount.ForeColor = Color.FromArgb(230, 92, 0);
            lblClientsCount.Location = new Point(18, 33);
            lblClientsCount.Name = "lblClientsCount";
            lblClientsCount.Size = new Size(24, 52);
            lblClientsCount.TabIndex = 0;
            lblClientsCount.Text = "0";
            // 
            // lblClientsTitle
            // 
            lblClientsTitle.BackColor = Color.Transparent;
            lblClientsTitle.Font = new Font("Segoe UI", 11F);
            lblClientsTitle.ForeColor = Color.FromArgb(180, 180, 180);
            lblClientsTitle.Location = new Point(18, 84);
            lblClientsTitle.Name = "lblClientsTitle";
            lblClientsTitle.Size = new Size(110, 22);
            lblClientsTitle.TabIndex = 1;
            lblClientsTitle.Text = "Всего клиентов";
            // 
            // panelContracts
            // 
            panelContracts.BackColor = Color.FromArgb(40, 40, 40);
            panelContracts.BorderRadius = 12;
            panelContracts.Controls.Add(lblContractsCount);
            panelContracts.Controls.Add(lblContractsTitle);
            panelContracts.CustomizableEdges = customizableEdges5;
            panelContracts.Location = new Point(236, 0);
            panelContracts.Name = "panelContracts";
            panelContracts.ShadowDecoration.CustomizableEdges = customizableEdges6;
            panelContracts.Size = new Size(219, 112);
            panelContracts.TabIndex = 1;
            // 
            // lblContractsCount
            // 
            lblContractsCount.BackColor = Color.Transparent;
            lblContractsCount.Font = new Font("Segoe UI", 28F, FontStyle.Bold);
            lblContractsCount.ForeColor = Color.FromArgb(230, 92, 0);
            lblContractsCount.Location = new Point(18, 33);
            lblContractsCount.Name = "lblContractsCount";
            lblContractsCount.Size = new Size(24, 52);
            lblContractsCount.TabIndex = 0;
            lblContractsCount.Text = "0";
            // 
            // lblContractsTitle
            // 
            lblContractsTitle.BackColor = Color.Transparent;
            lblContractsTitle.Font = new Font("Segoe UI", 11F);
            lblContractsTitle.ForeColor = Color.FromArgb(180, 180, 180);
            lblContractsTitle.Location = new Point(18, 84);
            lblContractsTitle.Name = "lblContractsTitle";
            lblContractsTitle.Size = new Size(149, 22);
            lblContractsTitle.TabIndex = 1;
            lblContractsTitle.Text = "Активных договоров";
            // 
            // panelRevenue
            // 
            panelRevenue.BackColor = Color.FromArgb(40, 40, 40);
            panelRevenue.BorderRadius = 12;
            panelRevenue.Controls.Add(lblRevenueAmount);
            panelRevenue.Controls.Add(lblRevenueTitle);
            panelRevenue.CustomizableEdges = customizableEdges7;
            panelRevenue.Location = new Point(472, 0);
            panelRevenue.Name = "panelRevenue";
            panelRevenue.ShadowDecoration.CustomizableEdges = customizableEdges8;
            panelRevenue.Size = new Size(219, 112);
            panelRevenue.TabIndex = 2;
            // 
            // lblRevenueAmount
            // 
            lblRevenueAmount.BackColor = Color.Transparent;
            lblRevenueAmount.Font = new Font("Segoe UI", 22F, FontStyle.Bold);
            lblRevenueAmount.ForeColor = Color.FromArgb(230, 92, 0);
            lblRevenueAmount.Location = new Point(18, 33);
            lblRevenueAmount.Name = "lblRevenueAmount";
            lblRevenueAmount.Size = new Size(45, 42);
            lblRevenueAmount.TabIndex = 0;
            lblRevenueAmount.Text = "0 ₽";
            // 
            // lblRevenueTitle
            // 
            lblRevenueTitle.BackColor = Color.Transparent;
            lblRevenueTitle.Font = new Font("Segoe UI", 11F);
            lblRevenueTitle.ForeColor = Color.FromArgb(180, 180, 180);
            lblRevenueTitle.Location = new Point(18, 84);
            lblRevenueTitle.Name = "lblRevenueTitle";
            lblRevenueTitle.Size = new Size(113, 22);
            lblRevenueTitle.TabIndex = 1;
            lblRevenueTitle.Text = "Общая выручка";
            // 
            // panelPopularTariff
            // 
            panelPopularTariff.BackColor = Color.FromArgb(40, 40, 40);
            panelPopularTariff.BorderRadius = 12;
            panelPopularTariff.Controls.Add(lblPopularTariffName);
            panelPopularTariff.Controls.Add(lblPopularTariffTitle);
            panelPopularTariff.CustomizableEdges = customizableEdges11;
            panelPopularTariff.Location = new Point(0, 131);
            panelPopularTariff.Name = "panelPopularTariff";
            panelPopularTariff.ShadowDecoration.CustomizableEdges = customizableEdges12;
            panelPopularTariff.Size = new Size(691, 94);
            panelPopularTariff.TabIndex = 3;
            // 
            // lblPopularTariffName
            // 
            lblPopularTariffName.BackColor = Color.Transparent;
            lblPopularTariffName.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
            lblPopularTariffName.ForeColor = Color.FromArgb(230, 92, 0);
            lblPopularTariffName.Location = new Point(18, 23);
            lblPopularTariffName.Name = "lblPopularTariffName";
            lblPopularTariffName.Size = new Size(110, 32);
            lblPopularTariffName.TabIndex = 0;
            lblPopularTariffName.Text = "Загрузка...";
            // 
            // lblPopularTariffTitle
            // 
            lblPopularTariffTitle.BackColor = Color.Transparent;
            lblPopularTariffTitle.Font = new Font("Segoe UI", 11F);
            lblPopularTariffTitle.ForeColor = Color.FromArgb(180, 180, 180);
            lblPopularTariffTitle.Location = new Point(18, 61);
            lblPopularTariffTitle.Name = "lblPopularTariffTitle";
            lblPopularTariffTitle.Size = new Size(189, 22);
            lblPopularTariffTitle.TabIndex = 1;
            lblPopularTariffTitle.Text = "Самый популярный тариф";
            // 
            // DashboardForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(30, 30, 30);
            Controls.Add(panel);
            Name = "DashboardForm";
            Size = new Size(1006, 797);
            panel.ResumeLayout(false);
            panel.PerformLayout();
            panelStats.ResumeLayout(false);
            panelClients.ResumeLayout(false);
            panelClients.PerformLayout();
            panelContracts.ResumeLayout(false);
            panelContracts.PerformLayout();
            panelRevenue.ResumeLayout(false);
            panelRevenue.PerformLayout();
            panelPopularTariff.ResumeLayout(false);
            panelPopularTariff.PerformLayout();
            ResumeLayout(false);
        }
    }
}

/*
 * Fills the dashboard's four statistic cards and the greeting from the database. LoadDashboardData
 * opens one connection, runs four queries in turn on it and writes each result straight into its
 * label. It is called from the constructor, from the Load event and through RefreshData, and each
 * call repeats all the queries. If any step fails, a message box shows the error and all four
 * value labels read "Ошибка", replacing values already filled in that pass.
 */
using Npgsql;
using System;
using System.Windows.Forms;

namespace ProviderApp
{
    public partial class DashboardForm : UserControl
    {
        /// <summary>
        /// Controls created and laid out by InitializeComponent; the count, amount and tariff-name
        /// labels are the ones this code rewrites.
        /// </summary>
        private Guna.UI2.WinForms.Guna2Panel panel;
        private Guna.UI2.WinForms.Guna2HtmlLabel lblTitle;
        private Guna.UI2.WinForms.Guna2HtmlLabel lblWelcome;
        private Guna.UI2.WinForms.Guna2Panel panelStats;
        private Guna.UI2.WinForms.Guna2Panel panelClients;
        private Guna.UI2.WinForms.Guna2Panel panelContracts;
        private Guna.UI2.WinForms.Guna2Panel panelRevenue;
        private Guna.UI2.WinForms.Guna2Panel panelPopularTariff;
        private Guna.UI2.WinForms.Guna2HtmlLabel lblClientsCount;
        private Guna.UI2.WinForms.Guna2HtmlLabel lblClientsTitle;
        private Guna.UI2.WinForms.Guna2HtmlLabel lblContractsCount;
        private Guna.UI2.WinForms.Guna2HtmlLabel lblContractsTitle;
        private Guna.UI2.WinForms.Guna2HtmlLabel lblRevenueAmount;
        private Guna.UI2.WinForms.Guna2HtmlLabel lblRevenueTitle;
        private Guna.UI2.WinForms.Guna2HtmlLabel lblPopularTariffName;
        private Guna.UI2.WinForms.Guna2HtmlLabel lblPopularTariffTitle;

        public DashboardForm()
        {
            InitializeComponent();
            // Load is hooked after InitializeComponent, and the data is also loaded right here, so
            // the labels are filled before the control is first shown.
            this.Load += DashboardForm_Load;
            LoadDashboardData();
        }

        private void DashboardForm_Load(object sender, EventArgs e)
        {
            LoadDashboardData();
        }

        public void RefreshData()
        {
            LoadDashboardData();
        }

        private void LoadDashboardData()
        {
            try
            {
                // A new connection is opened for each call and disposed at the end of the block,
                // even when a query throws.
                using (NpgsqlConnection conn = DBConnection.GetConnection())
                {                    
                    // Количество клиентов
                    string sqlClients = "SELECT COUNT(*) FROM provider_schema.clients";
                    using (NpgsqlCommand cmd = new NpgsqlCommand(sqlClients, conn))
                    {
                        // PostgreSQL returns COUNT(*) as a 64-bit value; Convert.ToInt32 narrows
                        // it for display.
                        int clients = Convert.ToInt32(cmd.ExecuteScalar());
                        lblClientsCount.Text = clients.ToString();
                    }

                    // Количество активных договоров
                    string sqlContracts = "SELECT COUNT(*) FROM provider_schema.contracts WHERE status = 'active'";
                    using (NpgsqlCommand cmd = new NpgsqlCommand(sqlContracts, conn))
                    {
                        int contracts = Convert.ToInt32(cmd.ExecuteScalar());
                        lblContractsCount.Text = contracts.ToString();
                    }

                    // Общая выручка
                    string sqlRevenue = "SELECT COALESCE(SUM(amount), 0) FROM provider_schema.payments";
                    using (NpgsqlCommand cmd = new NpgsqlCommand(sqlRevenue, conn))
                    {
                        // COALESCE turns the SUM over an empty payments table into 0 instead of
                        // NULL, so the conversion always gets a number; N0 rounds to whole units
                        // with the current culture's group separator, e.g. 1234567.6 shows as
                        // 1,234,568 ₽ under an English culture.
                        decimal revenue = Convert.ToDecimal(cmd.ExecuteScalar());
                        lblRevenueAmount.Text = $"{revenue:N0} ₽";
                    }

                    // Самый популярный тариф
                    string sqlPopularTariff = @"
                        SELECT 
                            t.name,
                            COUNT(c.contract_id) as cnt
                        FROM provider_schema.tariffs t
                        LEFT JOIN provider_schema.contracts c ON t.tariff_id = c.tariff_id
                        GROUP BY t.tariff_id, t.name
                        ORDER BY cnt DESC
                        LIMIT 1";

                    using (NpgsqlCommand cmd = new NpgsqlCommand(sqlPopularTariff, conn))
                    {
                        // The LEFT JOIN keeps tariffs with no contracts at a count of 0, because
                        // COUNT(c.contract_id) skips unmatched rows; contracts of every status are
                        // counted, and ties for the top count come back in no fixed order. No row
                        // comes back only when there are no tariffs at all.
                        using (NpgsqlDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                string tariffName = reader["name"].ToString();
                                int count = Convert.ToInt32(reader["cnt"]);
                                lblPopularTariffName.Text = $"{tariffName} ({count} подкл.)";
                            }
                            else
                            {
                                lblPopularTariffName.Text = "Нет данных";
                            }
                        }
                    }

                    // Приветствие
                    if (AuthHelper.CurrentUser.IsAuthenticated)
                    {
                        // When no user is authenticated, the greeting set in the designer is left
                        // unchanged.
                        lblWelcome.Text = $"Добро пожаловать, {AuthHelper.CurrentUser.FullName}!";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка загрузки данных: " + ex.Message);
                lblClientsCount.Text = "Ошибка";
                lblContractsCount.Text = "Ошибка";
                lblRevenueAmount.Text = "Ошибка";
                lblPopularTariffName.Text = "Ошибка";
            }
        }

    }
}

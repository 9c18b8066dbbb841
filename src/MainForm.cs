/*
 * Main window that swaps pages into contentWrapper when a menu or bottom button is clicked. Each
 * click constructs a new page instance, and ShowPage removes and disposes the previous one before
 * docking and adding the new one. The dashboard is shown once at startup.
 */
using System.Windows.Forms;

namespace ProviderApp
{
    public partial class MainForm : Form
    {
        private UserControl currentPage;

        public MainForm()
        {
            InitializeComponent();

            btnDashboard.Click += (s, e) => ShowPage(new DashboardForm());
            btnClients.Click += (s, e) => ShowPage(new ClientsForm());
            btnContracts.Click += (s, e) => ShowPage(new ContractsForm());
            btnTariffs.Click += (s, e) => ShowPage(new TariffsForm());
            btnEmployees.Click += (s, e) => ShowPage(new EmployeesForm());
            btnReports.Click += (s, e) => ShowPage(new AnalyticsForm());
            btnSettings.Click += (s, e) => ShowPage(new SettingsForm());
            // The menu exit button asks for confirmation and logs out before exiting, while the
            // bottom Close button just ends the application.
            btnExit.Click += (s, e) => Logout();

            // Обработчики для нижних кнопок
            btnClose.Click += (s, e) => Application.Exit();

            btnHome.Click += (s, e) => ShowPage(new DashboardForm());

            ShowPage(new DashboardForm());
        }

        private void ShowPage(UserControl page)
        {
            // Очищаем контейнер страницы
            contentWrapper.Controls.Clear();
            // Controls.Clear only detaches the old page, so it is disposed explicitly here; the
            // null check covers the first call from the constructor.
            currentPage?.Dispose();

            page.Dock = DockStyle.Left;

            // Добавляем страницу
            contentWrapper.Controls.Add(page);
            currentPage = page;

            // Обновляем данные если это дашборд
            if (page is DashboardForm dashboard)
            {
                dashboard.RefreshData();
            }
        }

        private void Logout()
        {
            var result = MessageBox.Show(
                "Выйти из аккаунта?",
                "Подтверждение",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                AuthHelper.Logout();
                Application.Exit();
            }
        }
    }
}

#nullable disable

namespace ProviderApp
{
    partial class MainForm
    {
        private System.Windows.Forms.Panel leftMenuPanel;
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.Button btnDashboard;
        private System.Windows.Forms.Button btnClients;
        private System.Windows.Forms.Button btnContracts;
        private System.Windows.Forms.Button btnTariffs;
        private System.Windows.Forms.Button btnEmployees;
        private System.Windows.Forms.Button btnReports;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Panel contentWrapper;

        // Нижняя панель с кнопками
        private System.Windows.Forms.Panel bottomButtonPanel;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnHome;

        private void InitializeComponent()
        {
            leftMenuPanel = new Panel();
            contentPanel = new Panel();
            contentWrapper = new Panel();
            btnDashboard = new Button();
            btnClients = new Button();
            btnContracts = new Button();
            btnTariffs = new Button();
            btnEmployees = new Button();
            btnReports = new Button();
            btnSettings = new Button();
            btnExit = new Button();
            this.bottomButtonPanel = new Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHome = new System.Windows.Forms.Button();
            SuspendLayout();

            // === ЛЕВОЕ МЕНЮ ===
            leftMenuPanel.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
            leftMenuPanel.Dock = System.Windows.Forms.DockStyle.Left;
            leftMenuPanel.Width = 220;
            leftMenuPanel.Padding = new Padding(5);

            // === ОСНОВНОЙ КОНТЕНТ (без центровки) ===
            contentPanel.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;

            // === ПАНЕЛЬ ДЛЯ СТРАНИЦ (компактная, без центровки) ===
            contentWrapper.BackColor = System.Drawing.Color.Transparent;
            contentWrapper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentWrapper.BackColor = Color.FromArgb(25, 25, 25);

            // === НИЖНЯЯ ПАНЕЛЬ С КНОПКАМИ ===
            this.bottomButtonPanel.BackColor = System.Drawing.Color.Transparent;
            this.bottomButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomButtonPanel.Height = 60;
            this.bottomButtonPanel.Padding = new Padding(10, 10, 10, 10);

            // === КНОПКИ В НИЖНЕЙ ПАНЕЛИ (справа) ===
            // Кнопка «Главная»
            this.btnHome.BackColor = System.Drawing.Color.FromArgb(230, 92, 0);
            this.btnHome.FlatAppearance.BorderSize = 0;
            this.btnHome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHome.Font = new System.Drawing.Font("Times New Roman", 13.8F, System.Drawing.FontStyle.Bold);
            this.btnHome.ForeColor = System.Drawing.Color.White;
            this.btnHome.Size = new System.Drawing.Size(150, 40);
            this.btnHome.Text = "Главная";
            this.btnHome.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHome.Dock = System.Windows.Forms.DockStyle.Right;

            // Кнопка «Закрыть»
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Times New Roman", 13.8F, System.Drawing.FontStyle.Regular);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Size = new System.Drawing.Size(150, 40);
            this.btnClose.Text = "Закрыть";
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;

            // Добавляем кнопки в панель
            this.bottomButtonPanel.Controls.Add(this.btnHome);
            this.bottomButtonPanel.Controls.Add(this.btnClose);

            // === КНОПКИ МЕНЮ ===
            Button[] menuButtons = { btnDashboard, btnClients, btnContracts, btnTariffs, btnEmployees, btnReports, btnSettings, btnExit };
            foreach (Button btn in menuButtons)
            {
                btn.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
                btn.FlatAppearance.BorderSize = 0;
                btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                btn.Font = new System.Drawing.Font("Times New Roman", 13.8F, System.Drawing.FontStyle.Regular);
                btn.ForeColor = System.Drawing.Color.White;
                btn.Size = new System.Drawing.Size(200, 50);
                btn.Cursor = System.Windows.Forms.Cursors.Hand;
                btn.Dock = System.Windows.Forms.DockStyle.Top;
            }

            btnDashboard.Text = "📊 Главная";
            btnClients.Text = "👥 Клиенты";
            btnContracts.Text = "📝 Договоры";
            btnTariffs.Text = "📶 Тарифы";
            btnEmployees.Text = "👔 Сотрудники";
            btnReports.Text = "📈 Отчёты";
            btnSettings.Text = "⚙️ Настройки";
            btnExit.Text = "🚪 Выход";

            leftMenuPanel.Controls.Add(btnEmployees);
            leftMenuPanel.Controls.Add(btnSettings);
            leftMenuPanel.Controls.Add(btnExit);
            leftMenuPanel.Controls.Add(btnReports);
            leftMenuPanel.Controls.Add(btnTariffs);
            leftMenuPanel.Controls.Add(btnContracts);
            leftMenuPanel.Controls.Add(btnClients);
            leftMenuPanel.Controls.Add(btnDashboard);

            // === ДОБАВЛЯЕМ КОНТЕНТ И НИЖНЮЮ ПАНЕЛЬ ===
            contentPanel.Controls.Add(contentWrapper);
            contentPanel.Controls.Add(bottomButtonPanel);

            // === ДОБАВЛЯЕМ В ФОРМУ ===
            this.Controls.Add(contentPanel);
            this.Controls.Add(leftMenuPanel);

            // === НАСТРОЙКИ ФОРМЫ ===
            this.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.ClientSize = new System.Drawing.Size(1400, 900);
            this.WindowState = FormWindowState.Maximized;
            this.Text = "Провайдерская система";
            this.MinimumSize = new System.Drawing.Size(1200, 800);

            ResumeLayout(false);
        }
    }
}

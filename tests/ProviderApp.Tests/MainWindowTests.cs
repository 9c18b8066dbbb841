using Npgsql;
using ProviderApp;

public class MainWindowTests : UiTest
{
    [Fact]
    public void MenuButtonsOpenTheirPagesAndHomeBringsDashboardBack()
    {
        Ui.SignIn("admin");
        Ui.Open<DashboardForm>("btnDashboard", out var main);
        var wrapper = Ui.Field<Panel>(main, "contentWrapper");
        // Dashboard comes last so the loop ends on the page it started from.
        var pages = new Dictionary<string, Type>
        {
            ["btnClients"] = typeof(ClientsForm),
            ["btnContracts"] = typeof(ContractsForm),
            ["btnTariffs"] = typeof(TariffsForm),
            ["btnEmployees"] = typeof(EmployeesForm),
            ["btnReports"] = typeof(AnalyticsForm),
            ["btnSettings"] = typeof(SettingsForm),
            ["btnDashboard"] = typeof(DashboardForm),
        };

        foreach (var page in pages)
        {
            // The current page is kept to check that switching disposes it.
            Control previous = wrapper.Controls[0];
            // Switching pages must raise no message box.
            Assert.Empty(Ui.Run(() => Ui.Click(main, page.Key)));
            Assert.IsType(page.Value, Assert.Single(wrapper.Controls.Cast<Control>()));
            Assert.True(previous.IsDisposed);
        }
        Ui.Click(main, "btnClients");
        // Home must replace whatever page is shown with a fresh dashboard.
        Ui.Click(main, "btnHome");
        Assert.IsType<DashboardForm>(Assert.Single(wrapper.Controls.Cast<Control>()));

        // Все кнопки видны и не перекрывают друг друга
        var menu = pages.Keys.Append("btnExit").Select(name => Ui.Field<Button>(main, name)).ToList();
        // Menu buttons must sit at distinct heights so none overlap.
        Assert.Equal(menu.Count, menu.Select(b => b.Top).Distinct().Count());
        Assert.NotEqual(Ui.Field<Button>(main, "btnHome").Left, Ui.Field<Button>(main, "btnClose").Left);
        // The content panel must have a height and end above the bottom button panel.
        Assert.True(wrapper.Height > 0 && wrapper.Bottom <= Ui.Field<Panel>(main, "bottomButtonPanel").Top);
    }

    [Fact]
    public void CloseEndsTheProgram()
    {
        // This runs on its own thread because Application.Exit ends the message loop and disposes
        // the open forms.
        Ui.OnOwnThread(() =>
        {
            Ui.SignIn("admin");
            Ui.Open<DashboardForm>("btnDashboard", out var main);

            Ui.Click(main, "btnClose");

            Assert.True(main.IsDisposed);
        });
    }

    [Fact]
    public void DashboardCountsClientsActiveContractsRevenueAndTopTariff()
    {
        Ui.SignIn("admin");
        var page = Ui.Open<DashboardForm>("btnDashboard", out var main);
        // Keeps only the digits of a label, so currency signs and separators are ignored.
        int Number(string label) => int.Parse(new string(Ui.Field<Label>(page, label).Text.Where(char.IsDigit).ToArray()));
        int clients = Number("lblClientsCount"), active = Number("lblContractsCount"), revenue = Number("lblRevenueAmount");

        string name = Ui.Unique("Хит");
        int tariff = Db.Tariff(name);
        int client = Db.Client(Ui.Unique("Титов"));
        // One more contract than the current top tariff has, so the new tariff becomes the most
        // popular.
        int top = Db.Int("SELECT COALESCE(MAX(n), 0) + 1 FROM (SELECT COUNT(*) AS n FROM contracts GROUP BY tariff_id) counts");
        var contracts = Enumerable.Range(0, top).Select(i => Db.Contract(client, tariff, new DateTime(2034, 1, 1))).ToList();
        // Closing one contract leaves top − 1 active. Its 1234 payment still counts toward
        // revenue.
        Db.Scalar("UPDATE contracts SET status = 'closed' WHERE contract_id = @p0", contracts[0]);
        Db.Pay(contracts[0], 1234);

        Ui.Click(main, "btnHome");

        // Home created a new dashboard, so the page reference is taken again.
        page = (DashboardForm)Ui.Field<Panel>(main, "contentWrapper").Controls[0];
        Assert.Equal(clients + 1, Number("lblClientsCount"));
        Assert.Equal(active + top - 1, Number("lblContractsCount"));
        Assert.Equal(revenue + 1234, Number("lblRevenueAmount"));
        Assert.Equal($"{name} ({top} подкл.)", Ui.Field<Label>(page, "lblPopularTariffName").Text);
        Assert.Equal("Добро пожаловать, Иванов Иван Иванович!", Ui.Field<Label>(page, "lblWelcome").Text);
    }

    [Fact]
    public void EmployeesPageListsEmployees()
    {
        Ui.SignIn("auditor");

        var grid = Ui.Field<DataGridView>(Ui.Open<EmployeesForm>("btnEmployees", out _), "dgvEmployees");

        // The row count must equal the employees table, so the grid is unfiltered.
        Assert.Equal(Db.Int("SELECT COUNT(*) FROM employees"), grid.Rows.Count);
        Assert.Contains("Кузнецова", Ui.Column(grid, "last_name"));
        Assert.Equal("Фамилия", grid.Columns["last_name"].HeaderText);
    }

    [Fact]
    public void SettingsShowUserAndConnectionButNotPassword()
    {
        Ui.SignIn("manager");

        var page = Ui.Open<SettingsForm>("btnSettings", out _);

        var texts = Ui.Controls(page).Select(c => c.Text).ToList();
        var connection = new NpgsqlConnectionStringBuilder(DBConnection.ConnectionString);
        Assert.Contains("Петрова Анна Сергеевна", texts);
        // "manager" appears twice: once as the login and once as the role.
        Assert.Equal(2, texts.Count(t => t == "manager"));
        Assert.Contains("localhost", texts);
        Assert.Contains(connection.Port.ToString(), texts);
        Assert.Contains(connection.Database, texts);
        Assert.Contains(connection.Username, texts);
        // No control text may contain the connection password.
        Assert.DoesNotContain(texts, t => t.Contains(connection.Password));
    }
}

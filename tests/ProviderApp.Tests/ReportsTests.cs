using System.IO;
using Npgsql;
using ProviderApp;

public class ReportsTests : UiTest
{
    // Тариф с двумя договорами в феврале 2033 и одним в марте, оплаты 100 и 250
    private static string NewTariffWithContracts()
    {
        // 1 and 28 February are the range ends; 1 March is just outside it.
        string name = Ui.Unique("Отчёт");
        int tariff = Db.Tariff(name);
        int client = Db.Client(Ui.Unique("Гусев"));
        Db.Pay(Db.Contract(client, tariff, new DateTime(2033, 2, 1)), 100);
        Db.Pay(Db.Contract(client, tariff, new DateTime(2033, 2, 28)), 250);
        Db.Contract(client, tariff, new DateTime(2033, 3, 1));
        return name;
    }

    private static AnalyticsForm OpenFebruary(string role)
    {
        Ui.SignIn(role);
        var page = Ui.Open<AnalyticsForm>("btnReports", out _);
        Ui.Field<DateTimePicker>(page, "dtpFrom").Value = new DateTime(2033, 2, 1);
        Ui.Field<DateTimePicker>(page, "dtpTo").Value = new DateTime(2033, 2, 28);
        return page;
    }

    [Fact]
    public void ShowFillsGridWithTopTariffsOfThePeriod()
    {
        string name = NewTariffWithContracts();
        var page = OpenFebruary("auditor");

        Ui.Click(page, "btnShow");

        var grid = Ui.Field<DataGridView>(page, "dgvResult");
        Ui.Select(grid, "Тариф", name);
        // Only the two February contracts count, and the grid must be ordered by count, highest
        // first.
        Assert.Equal(2L, grid.CurrentRow.Cells["Количество подключений"].Value);
        var counts = Ui.Column(grid, "Количество подключений").Select(long.Parse).ToList();
        Assert.Equal(counts.OrderByDescending(c => c), counts);
        // The auditor has no export button.
        Assert.False(Ui.Field<Button>(page, "btnExport").Visible);
    }

    [Fact]
    public void ShowReportsAnUnreachableDatabaseInAMessage()
    {
        var page = OpenFebruary("auditor");
        string connection = DBConnection.ConnectionString;
        // Port 1 makes the connection fail. The variable is restored in finally so later tests
        // reach the real database.
        Environment.SetEnvironmentVariable("PROVIDERAPP_DB", new NpgsqlConnectionStringBuilder(connection) { Port = 1 }.ToString());
        List<string> texts;
        try { texts = Ui.Run(() => Ui.Click(page, "btnShow"), Ui.Press("OK")); }
        finally { Environment.SetEnvironmentVariable("PROVIDERAPP_DB", connection); }

        // The failure must arrive as a single message starting with "Ошибка: ", not as an
        // exception.
        Assert.StartsWith("Ошибка: ", Assert.Single(texts));
    }

    [Fact]
    public void ExportAnalyticsWritesConnectionsPerTariff()
    {
        string name = NewTariffWithContracts();
        var page = OpenFebruary("manager");
        string path = Path.Combine(Path.GetTempPath(), Ui.Unique("analytics") + ".csv");

        Ui.Run(() => Ui.Click(page, "btnExport"), Ui.SaveAs(path), Ui.Press("OK"));

        string[] lines = File.ReadAllLines(path);
        Assert.Equal("\"Тариф\";\"Цена, руб\";\"Количество подключений\"", lines[0]);
        // 500.00 is the tariff price and 2 is the number of February connections.
        Assert.Contains($"\"{name}\";\"{500.00m}\";\"2\"", lines);
    }

    [Fact]
    public void RevenueReportWritesCsvThenTotal()
    {
        string name = NewTariffWithContracts();
        var page = OpenFebruary("manager");
        string path = Path.Combine(Path.GetTempPath(), Ui.Unique("revenue") + ".csv");

        var texts = Ui.Run(() => Ui.Click(page, "btnExportRevenue"), Ui.SaveAs(path), Ui.Press("OK"), Ui.Press("OK"));

        // This report counts all three contracts, including March's, with 350 = 100 + 250 paid.
        Assert.Contains($"\"{name}\";\"{500.00m}\";\"3\";\"{350.00m}\"", File.ReadAllLines(path));
        decimal total = Convert.ToDecimal(Db.Scalar("SELECT SUM(amount) FROM payments"));
        // The total is the third text and covers all payments in the database, formatted as
        // currency.
        Assert.Equal($"Общая выручка: {total:C2}", texts[2]);
    }

    [Fact]
    public void FinancialReportShowsRevenuePerTariffInGrid()
    {
        string name = NewTariffWithContracts();
        var page = OpenFebruary("manager");

        // The financial report fills the grid without any message box.
        Assert.Empty(Ui.Run(() => Ui.Click(page, "btnFinancialReport")));

        var grid = Ui.Field<DataGridView>(page, "dgvResult");
        Ui.Select(grid, "tariff_name", name);
        Assert.Equal(3L, grid.CurrentRow.Cells["contracts_count"].Value);
        Assert.Equal(350m, grid.CurrentRow.Cells["total_revenue"].Value);
        Assert.Equal("Выручка, руб", grid.Columns["total_revenue"].HeaderText);
    }
}

using System.IO;
using ProviderApp;

/// <summary>
/// Contracts page tests: the sign-date period filter, the add and edit dialogs, deletion by the
/// admin, and CSV export.
/// </summary>
public class ContractsTests : UiTest
{
    /// <summary>
    /// Signs in, opens the contracts page and runs the query for the sign-date range. The tests
    /// below rely on both ends being included.
    /// </summary>
    private static ContractsForm OpenPeriod(string role, DateTime from, DateTime to)
    {
        Ui.SignIn(role);
        var page = Ui.Open<ContractsForm>("btnContracts", out _);
        Ui.Field<DateTimePicker>(page, "dtpFrom").Value = from;
        Ui.Field<DateTimePicker>(page, "dtpTo").Value = to;
        Ui.Click(page, "btnExecute");
        return page;
    }

    [Fact]
    public void PeriodShowsContractsSignedInItWithTotalPaid()
    {
        string lastName = Ui.Unique("Морозов");
        int client = Db.Client(lastName);
        int tariff = Db.Tariff(Ui.Unique("Период"));
        // 31 March is the range's last day and must be listed. 1 April is one day past it and must
        // not be.
        int inside = Db.Contract(client, tariff, new DateTime(2031, 3, 31));
        int outside = Db.Contract(client, tariff, new DateTime(2031, 4, 1));
        // The two payments, 300 + 400, must show as a total_paid of 700.
        Db.Pay(inside, 300);
        Db.Pay(inside, 400);

        var page = OpenPeriod("manager", new DateTime(2031, 3, 1), new DateTime(2031, 3, 31));
        var grid = Ui.Field<DataGridView>(page, "dgvResult");

        Assert.DoesNotContain(outside.ToString(), Ui.Column(grid, "contract_id"));
        Ui.Select(grid, "contract_id", inside);
        Assert.Equal(lastName + " Анна", grid.CurrentRow.Cells["client_name"].Value);
        Assert.Equal("Смирнов Алексей", grid.CurrentRow.Cells["employee_name"].Value);
        Assert.Equal(700m, grid.CurrentRow.Cells["total_paid"].Value);
        Assert.True(Ui.Field<Button>(page, "btnAdd").Visible);
        // The manager may add but not delete.
        Assert.False(Ui.Field<Button>(page, "btnDelete").Visible);
    }

    [Fact]
    public void ManagerAddsContractOnlyWithAllThreeLists()
    {
        int client = Db.Client(Ui.Unique("Новиков"));
        int tariff = Db.Tariff(Ui.Unique("Новый"));
        var page = OpenPeriod("manager", new DateTime(2032, 1, 1), new DateTime(2032, 1, 31));

        var texts = Ui.Run(() => Ui.Click(page, "btnAdd"),
            form =>
            {
                Ui.Field<ComboBox>(form, "cmbClient").SelectedValue = client;
                // The tariff is cleared so the first save fails with the "fill all fields" message
                // and inserts nothing.
                Ui.Field<ComboBox>(form, "cmbTariff").SelectedIndex = -1;
                Ui.Click(form, "btnSave");
                Ui.Field<ComboBox>(form, "cmbTariff").SelectedValue = tariff;
                Ui.Field<DateTimePicker>(form, "dtpSignDate").Value = new DateTime(2032, 1, 15);
                Ui.Field<ComboBox>(form, "cmbStatus").SelectedItem = "suspended";
                Ui.Click(form, "btnSave");
            },
            Ui.Press("OK"), Ui.Press("OK"));

        Assert.Equal("Заполните все поля.", texts[1]);
        // The client is new, so this is its only contract and the lookup is unambiguous.
        int id = Db.Int("SELECT contract_id FROM contracts WHERE client_id = @p0", client);
        Assert.Equal($"Договор №{id} успешно добавлен!", texts[2]);
        // Tariff, sign date and status must all be stored exactly as chosen.
        Assert.Equal(tariff, Db.Int("SELECT tariff_id FROM contracts WHERE contract_id = @p0 AND sign_date = '2032-01-15' AND status = 'suspended'", id));
        // The new contract must appear in the grid, which is still filtered, because its date
        // falls inside January 2032.
        Assert.Contains(id.ToString(), Ui.Column(Ui.Field<DataGridView>(page, "dgvResult"), "contract_id"));
    }

    [Fact]
    public void ManagerEditsContractAndClosedOneStaysListed()
    {
        int tariff = Db.Tariff(Ui.Unique("Правка"));
        int id = Db.Contract(Db.Client(Ui.Unique("Павлов")), tariff, new DateTime(2032, 2, 10));
        var page = OpenPeriod("manager", new DateTime(2032, 2, 1), new DateTime(2032, 2, 28));
        var grid = Ui.Field<DataGridView>(page, "dgvResult");
        Ui.Select(grid, "contract_id", id);
        object loadedTariff = null;
        DateTime loadedDate = default;

        var texts = Ui.Run(() => Ui.Click(page, "btnEdit"),
            form =>
            {
                // The edit dialog must preselect the stored tariff and sign date.
                loadedTariff = Ui.Field<ComboBox>(form, "cmbTariff").SelectedValue;
                loadedDate = Ui.Field<DateTimePicker>(form, "dtpSignDate").Value.Date;
                Ui.Field<ComboBox>(form, "cmbStatus").SelectedItem = "closed";
                Ui.Click(form, "btnSave");
            },
            Ui.Press("OK"));

        Assert.Equal(tariff, loadedTariff);
        Assert.Equal(new DateTime(2032, 2, 10), loadedDate);
        Assert.Equal("Договор успешно обновлён!", texts[1]);
        Assert.Equal("closed", Db.Scalar("SELECT status FROM contracts WHERE contract_id = @p0", id));
        // The row is selected again because the grid reloads after the save. Closed contracts stay
        // in the list.
        Ui.Select(grid, "contract_id", id);
        Assert.Equal("closed", grid.CurrentRow.Cells["status"].Value);
    }

    [Fact]
    public void AdminDeletesContractWithItsPayments()
    {
        int id = Db.Contract(Db.Client(Ui.Unique("Федоров")), Db.Tariff(Ui.Unique("Удал")), new DateTime(2032, 3, 5));
        // The contract has a payment, so deletion must succeed despite that dependent row.
        Db.Pay(id, 100);
        var page = OpenPeriod("admin", new DateTime(2032, 3, 1), new DateTime(2032, 3, 31));
        var grid = Ui.Field<DataGridView>(page, "dgvResult");
        Ui.Select(grid, "contract_id", id);

        var texts = Ui.Run(() => Ui.Click(page, "btnDelete"), Ui.Press("Yes"), Ui.Press("OK"));

        Assert.Equal(new[] { "Удалить договор?", "Договор удалён." }, texts);
        Assert.Equal(0, Db.Int("SELECT COUNT(*) FROM contracts WHERE contract_id = @p0", id));
        Assert.DoesNotContain(id.ToString(), Ui.Column(grid, "contract_id"));
    }

    [Fact]
    public void ExportWritesThePeriodsContracts()
    {
        int client = Db.Client(Ui.Unique("Егоров"));
        int tariff = Db.Tariff(Ui.Unique("Экспорт"));
        int inside = Db.Contract(client, tariff, new DateTime(2032, 4, 20));
        int outside = Db.Contract(client, tariff, new DateTime(2032, 5, 20));
        Db.Pay(inside, 250);
        var page = OpenPeriod("manager", new DateTime(2032, 4, 1), new DateTime(2032, 4, 30));
        string path = Path.Combine(Path.GetTempPath(), Ui.Unique("contracts") + ".csv");

        Ui.Run(() => Ui.Click(page, "btnExport"), Ui.SaveAs(path), Ui.Press("OK"));

        string[] lines = File.ReadAllLines(path);
        Assert.StartsWith("\"ID договора\";\"Клиент\";\"Тариф\"", lines[0]);
        // The last two columns are status and total paid. The total is formatted as the decimal
        // 250.00 in the current culture.
        Assert.Contains(lines, l => l.StartsWith($"\"{inside}\";") && l.EndsWith($";\"active\";\"{250.00m}\""));
        // The May contract lies outside the April range and must not be exported.
        Assert.DoesNotContain(lines, l => l.StartsWith($"\"{outside}\";"));
    }
}

using System.IO;
using ProviderApp;

public class TariffsTests : UiTest
{
    /// <summary>
    /// Signs in with the given role and opens the tariffs page.
    /// </summary>
    private static TariffsForm OpenAs(string role)
    {
        Ui.SignIn(role);
        return Ui.Open<TariffsForm>("btnTariffs", out _);
    }

    [Fact]
    public void ListShowsAllTariffs()
    {
        string name = Ui.Unique("Список");
        int id = Db.Tariff(name);

        var page = OpenAs("admin");

        var grid = Ui.Field<DataGridView>(page, "dgvTariffs");
        Ui.Select(grid, "tariff_id", id);
        Assert.Equal(name, grid.CurrentRow.Cells["name"].Value);
        // 100 is the speed the seeded tariff gets.
        Assert.Equal(100, grid.CurrentRow.Cells["speed_mbit"].Value);
        // The grid lists every tariff, unfiltered.
        Assert.Equal(Db.Int("SELECT COUNT(*) FROM tariffs"), grid.Rows.Count);
        Assert.True(Ui.Field<Button>(page, "btnDelete").Visible);
    }

    [Fact]
    public void ManagerAddsTariffOnlyWithAllFields()
    {
        var page = OpenAs("manager");
        string name = Ui.Unique("Турбо");

        var texts = Ui.Run(() => Ui.Click(page, "btnAdd"),
            form =>
            {
                // Speed is left empty, so the first save fails with the "fill all fields" message.
                Ui.Fill(form, "txtName", name, "txtPrice", "750");
                Ui.Click(form, "btnSave");
                Ui.Fill(form, "txtSpeed", "300");
                Ui.Click(form, "btnSave");
            },
            Ui.Press("OK"), Ui.Press("OK"));

        Assert.Equal("Заполните все поля.", texts[1]);
        // The lookup uses all three values, so a wrong price or speed makes it fail.
        int id = Db.Int("SELECT tariff_id FROM tariffs WHERE name = @p0 AND monthly_price = 750 AND speed_mbit = 300", name);
        Assert.Equal($"Тариф №{id} добавлен!", texts[2]);
        Assert.Contains(name, Ui.Column(Ui.Field<DataGridView>(page, "dgvTariffs"), "name"));
    }

    [Fact]
    public void ManagerEditsTariff()
    {
        string name = Ui.Unique("Правка");
        int id = Db.Tariff(name);
        var page = OpenAs("manager");
        Ui.Select(Ui.Field<DataGridView>(page, "dgvTariffs"), "tariff_id", id);
        string loadedName = null;

        var texts = Ui.Run(() => Ui.Click(page, "btnEdit"),
            form =>
            {
                // The edit dialog must preload the stored name.
                loadedName = Ui.Field<Control>(form, "txtName").Text;
                Ui.Fill(form, "txtSpeed", "500");
                Ui.Click(form, "btnSave");
            },
            Ui.Press("OK"));

        Assert.Equal(name, loadedName);
        Assert.Equal("Тариф обновлён!", texts[1]);
        Assert.Equal(500, Db.Int("SELECT speed_mbit FROM tariffs WHERE tariff_id = @p0", id));
    }

    [Fact]
    public void AdminDeletesUnusedTariffButNotOneInAContract()
    {
        int used = Db.Tariff(Ui.Unique("Занят"));
        Db.Contract(Db.Client(Ui.Unique("Белов")), used, new DateTime(2032, 6, 1));
        int unused = Db.Tariff(Ui.Unique("Свободен"));
        var page = OpenAs("admin");
        var grid = Ui.Field<DataGridView>(page, "dgvTariffs");

        Ui.Select(grid, "tariff_id", used);
        // For a tariff in use, the confirmation is accepted but deletion is refused with a
        // message, and the row remains.
        var refused = Ui.Run(() => Ui.Click(page, "btnDelete"), Ui.Press("Yes"), Ui.Press("OK"));
        Ui.Select(grid, "tariff_id", unused);
        var deleted = Ui.Run(() => Ui.Click(page, "btnDelete"), Ui.Press("Yes"), Ui.Press("OK"));

        Assert.Equal("Нельзя удалить тариф, так как он используется в договорах.", refused[1]);
        Assert.Equal(1, Db.Int("SELECT COUNT(*) FROM tariffs WHERE tariff_id = @p0", used));
        Assert.Equal("Тариф удалён.", deleted[1]);
        Assert.Equal(0, Db.Int("SELECT COUNT(*) FROM tariffs WHERE tariff_id = @p0", unused));
        // The grid must reload after deletion.
        Assert.DoesNotContain(unused.ToString(), Ui.Column(grid, "tariff_id"));
    }

    [Fact]
    public void ExportWritesAllTariffs()
    {
        string name = Ui.Unique("Выгрузка");
        int id = Db.Tariff(name);
        var page = OpenAs("manager");
        string path = Path.Combine(Path.GetTempPath(), Ui.Unique("tariffs") + ".csv");

        Ui.Run(() => Ui.Click(page, "btnExport"), Ui.SaveAs(path), Ui.Press("OK"));

        string[] lines = File.ReadAllLines(path);
        Assert.Equal("\"ID\";\"Название\";\"Цена, руб\";\"Скорость, Мбит/с\"", lines[0]);
        // The price is formatted as 500.00 in the current culture; the speed is 100.
        Assert.Contains($"\"{id}\";\"{name}\";\"{500.00m}\";\"100\"", lines);
        // One header line plus one line per tariff.
        Assert.Equal(Db.Int("SELECT COUNT(*) FROM tariffs") + 1, lines.Length);
    }
}

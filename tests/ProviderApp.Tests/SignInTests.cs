using ProviderApp;

public class SignInTests : UiTest
{
    /// <summary>
    /// Counts the audit rows for one action by one user.
    /// </summary>
    private static int Logs(string action, int userId) =>
        Db.Int("SELECT COUNT(*) FROM user_logs WHERE action = @p0 AND user_id = @p1", action, userId);

    [Fact]
    public void SeededAdminSignsInThroughLoginDialog()
    {
        // The test starts signed out, so the dialog performs a real login.
        AuthHelper.Logout();
        int adminId = Db.Int("SELECT user_id FROM users WHERE username = 'admin'");
        int before = Logs("Вход в систему", adminId);
        using var login = new LoginForm();
        DialogResult result = DialogResult.None;

        // Skip(1) drops the first captured text. No message box may follow a correct password.
        Assert.Empty(Ui.Run(() => result = login.ShowDialog(),
            form => { Ui.Fill(form, "txtLogin", "admin", "txtPassword", "admin123"); Ui.Click(form, "btnLogin"); }).Skip(1));

        Assert.Equal(DialogResult.OK, result);
        Assert.Equal(adminId, AuthHelper.CurrentUser.Id);
        Assert.Equal("admin", AuthHelper.CurrentUser.Role);
        Assert.Equal("Иванов Иван Иванович", AuthHelper.CurrentUser.FullName);
        // A successful login writes exactly one "Вход в систему" row.
        Assert.Equal(before + 1, Logs("Вход в систему", adminId));
    }

    [Fact]
    public void WrongPasswordKeepsDialogOpenAndInactiveUserIsRefused()
    {
        AuthHelper.Logout();
        using var login = new LoginForm();

        var texts = Ui.Run(() => login.ShowDialog(),
            form =>
            {
                Ui.Fill(form, "txtLogin", "manager", "txtPassword", "manager");
                Ui.Click(form, "btnLogin");
                // A wrong password shows an error but keeps the dialog open for another try.
                Ui.Fill(form, "txtPassword", "manager123");
                Ui.Click(form, "btnLogin");
            },
            Ui.Press("OK"));

        Assert.Equal("Неверный логин или пароль.", texts[1]);
        Assert.Equal("manager", AuthHelper.CurrentUser.Role);

        string username = Ui.Unique("former");
        // An inactive account must be refused even with the correct md5 password.
        Db.Scalar("INSERT INTO users (username, password_hash, role_id, is_active) SELECT @p0, md5('secret'), role_id, false FROM roles WHERE role_name = 'admin'", username);
        AuthHelper.Logout();
        Assert.False(AuthHelper.Login(username, "secret"));
        Assert.False(AuthHelper.CurrentUser.IsAuthenticated);
    }

    [Fact]
    public void ExitAsksThenLogsOutAndEndsTheProgram()
    {
        // This runs on its own thread because confirming exit ends the program and disposes the
        // main window.
        Ui.OnOwnThread(() =>
        {
            Ui.SignIn("manager");
            int userId = AuthHelper.CurrentUser.Id;
            int before = Logs("Выход из системы", userId);
            Ui.Open<DashboardForm>("btnDashboard", out var main);

            var texts = Ui.Run(() => Ui.Click(main, "btnExit"), Ui.Press("Yes"));

            Assert.Equal(new[] { "Выйти из аккаунта?" }, texts);
            Assert.False(AuthHelper.CurrentUser.IsAuthenticated);
            // Logging out writes exactly one "Выход из системы" row.
            Assert.Equal(before + 1, Logs("Выход из системы", userId));
            Assert.True(main.IsDisposed);
        });
    }

    [Fact]
    public void CheckPermissionRefusesBelowTheRequiredRole()
    {
        bool allowed = true;
        AuthHelper.Logout();
        // Without a session, every role check fails with the sign-in message.
        Assert.Equal(new[] { "Требуется авторизация!" }, Ui.Run(() => allowed = AuthHelper.CheckPermission("manager"), Ui.Press("OK")));
        Assert.False(allowed);

        Ui.SignIn("manager");
        Assert.True(AuthHelper.CheckPermission("manager"));
        // A manager passes a manager check but fails an admin check. An auditor fails a manager
        // check.
        Assert.Equal(new[] { "Доступ только для администратора!" }, Ui.Run(() => allowed = AuthHelper.CheckPermission("admin"), Ui.Press("OK")));
        Assert.False(allowed);

        Ui.SignIn("auditor");
        Assert.Equal(new[] { "Доступ только для менеджеров!" }, Ui.Run(() => allowed = AuthHelper.CheckPermission("manager"), Ui.Press("OK")));
        Assert.False(allowed);
    }

    [Fact]
    public void LogActionWritesRowsOnlyWhileSignedIn()
    {
        Ui.SignIn("manager");
        string action = Ui.Unique("Действие");

        AuthHelper.LogAction(action, "tariffs", 42);
        AuthHelper.Logout();
        // Logging after logout writes nothing, so only record 42 exists and the single-value query
        // works.
        AuthHelper.LogAction(action, "tariffs", 43);

        Assert.Equal(42, Db.Int("SELECT record_id FROM user_logs WHERE action = @p0 AND table_name = 'tariffs'", action));
    }
}

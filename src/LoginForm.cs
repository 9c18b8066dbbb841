using System;
using System.Windows.Forms;
using Guna.UI2.WinForms;

namespace ProviderApp
{
    /// <summary>
    /// Modal login dialog. The caller checks for DialogResult.OK to know that the login succeeded.
    /// </summary>
    public class LoginForm : Form
    {
        private Guna2TextBox txtLogin, txtPassword;
        private Guna2Button btnLogin;
        private Label lblTitle;

        public LoginForm()
        {
            this.Text = "Провайдерская система";
            this.Size = new System.Drawing.Size(480, 300);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;

            // Заголовок
            lblTitle = new Label
            {
                Text = "Вход в систему",
                ForeColor = System.Drawing.Color.White,
                Font = new System.Drawing.Font("Segoe UI", 16, System.Drawing.FontStyle.Bold),
                Location = new System.Drawing.Point(20, 20),
                AutoSize = true
            };
            this.Controls.Add(lblTitle);

            // The rows are 55 px apart. AddField places each label 10 px below its box top so the
            // text lines up with the 40 px box.
            txtLogin = AddField("Логин:", 80);
            txtPassword = AddField("Пароль:", 135);
            // This hides the typed password on screen.
            txtPassword.PasswordChar = '●';

            // Кнопка "Войти"
            btnLogin = new Guna2Button
            {
                Text = "Войти",
                FillColor = System.Drawing.Color.FromArgb(230, 92, 0),
                ForeColor = System.Drawing.Color.White,
                Location = new System.Drawing.Point(170, 200),
                Size = new System.Drawing.Size(120, 40),
                BorderRadius = 8
            };
            btnLogin.Click += BtnLogin_Click;
            this.Controls.Add(btnLogin);
            // Pressing Enter anywhere on the form triggers the login button.
            this.AcceptButton = btnLogin;
        }

        private Guna2TextBox AddField(string label, int y)
        {
            Label lbl = new Label
            {
                Text = label,
                ForeColor = System.Drawing.Color.FromArgb(200, 200, 200),
                Location = new System.Drawing.Point(20, y + 10),
                Size = new System.Drawing.Size(100, 25)
            };
            Guna2TextBox txt = new Guna2TextBox
            {
                FillColor = System.Drawing.Color.FromArgb(45, 45, 45),
                ForeColor = System.Drawing.Color.White,
                BorderColor = System.Drawing.Color.FromArgb(230, 92, 0),
                Location = new System.Drawing.Point(130, y),
                Size = new System.Drawing.Size(310, 40),
                BorderRadius = 8
            };
            this.Controls.Add(lbl);
            this.Controls.Add(txt);
            return txt;
        }

        private void BtnLogin_Click(object sender, EventArgs e)
        {
            if (AuthHelper.Login(txtLogin.Text, txtPassword.Text))
            {
                // Setting DialogResult closes a form shown with ShowDialog. On failure the form
                // stays open with the entered values kept, so the user can retry.
                this.DialogResult = DialogResult.OK;
                return;
            }

            MessageBox.Show("Неверный логин или пароль.", "Вход", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}

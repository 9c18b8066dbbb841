/*
 * Builds a read-only info page. It lists the current user's full name, login and role, plus the
 * server, port, database and database user parsed from the shared connection string. The
 * constructor lays out labels from top to bottom by passing a running y coordinate by reference to
 * AddSection and AddRow. Each of these places its labels at y and then moves y down.
 */
using Npgsql;
using System;
using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms;

namespace ProviderApp
{
    public class SettingsForm : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Guna2Panel panel;
        private Guna2HtmlLabel lblTitle;

        public SettingsForm()
        {
            InitializeComponent();

            // Пароль подключения не показывается
            NpgsqlConnectionStringBuilder connection = new NpgsqlConnectionStringBuilder(DBConnection.ConnectionString);

            // The layout starts at 90, below the title at 20. The first section sits at 90 and its
            // rows at 130, 162 and 194. After the extra 20 gap, the database section sits at 246
            // and its rows at 286, 318, 350 and 382.
            int y = 90;
            AddSection("Пользователь", ref y);
            AddRow("ФИО:", AuthHelper.CurrentUser.FullName, ref y);
            AddRow("Логин:", AuthHelper.CurrentUser.Username, ref y);
            AddRow("Роль:", AuthHelper.CurrentUser.Role, ref y);
            // This adds a gap between the two groups on top of the normal section step.
            y += 20;
            AddSection("Подключение к базе данных", ref y);
            AddRow("Сервер:", connection.Host, ref y);
            AddRow("Порт:", connection.Port.ToString(), ref y);
            AddRow("База данных:", connection.Database, ref y);
            AddRow("Пользователь БД:", connection.Username, ref y);
        }

        private void AddSection(string text, ref int y)
        {
            panel.Controls.Add(new Guna2HtmlLabel
            {
                Text = text,
                Font = new Font("Segoe UI", 14F, FontStyle.Bold),
                ForeColor = Color.FromArgb(230, 92, 0),
                BackColor = Color.Transparent,
                Location = new Point(30, y)
            });
            // A section advances y by 40 and a row by 32, so a heading gets more space before its
            // first row.
            y += 40;
        }

        /// <summary>
        /// The caption goes at x 30 and the value at x 230, so every value lines up in one column
        /// whatever the caption length. Both labels share the same y.
        /// </summary>
        private void AddRow(string label, string value, ref int y)
        {
            panel.Controls.Add(new Guna2HtmlLabel
            {
                Text = label,
                Font = new Font("Segoe UI", 11F),
                ForeColor = Color.FromArgb(180, 180, 180),
                BackColor = Color.Transparent,
                Location = new Point(30, y)
            });
            panel.Controls.Add(new Guna2HtmlLabel
            {
                Text = value,
                Font = new Font("Segoe UI", 11F, FontStyle.Bold),
                ForeColor = Color.White,
                BackColor = Color.Transparent,
                Location = new Point(230, y)
            });
            y += 32;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel = new Guna2Panel();
            this.lblTitle = new Guna2HtmlLabel();
            this.panel.SuspendLayout();
            this.SuspendLayout();

            // panel
            this.panel.BackColor = Color.FromArgb(30, 30, 30);
            this.panel.Controls.Add(this.lblTitle);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Padding = new System.Windows.Forms.Padding(30);

            // lblTitle
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new System.Drawing.Point(30, 20);
            this.lblTitle.Text = "Настройки";

            // UserControl
            this.BackColor = Color.FromArgb(30, 30, 30);
            this.Controls.Add(this.panel);
            this.Name = "SettingsForm";
            this.Size = new System.Drawing.Size(1150, 850);

            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

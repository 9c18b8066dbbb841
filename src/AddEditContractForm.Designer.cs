using Guna.UI2.WinForms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ProviderApp
{
    public partial class AddEditContractForm
    {
        private Guna2ComboBox cmbClient;
        private Guna2ComboBox cmbTariff;
        private Guna2ComboBox cmbEmployee;
        private Guna2DateTimePicker dtpSignDate;
        private Guna2ComboBox cmbStatus;
        private Guna2Button btnSave;
        private Guna2Button btnCancel;
        private Guna2Panel panel;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(500, 530);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            BackColor = Color.FromArgb(30, 30, 30);
            Text = "Договор";

            panel = new Guna2Panel();
            panel.Dock = System.Windows.Forms.DockStyle.Fill;
            panel.BackColor = Color.FromArgb(30, 30, 30);
            panel.Padding = new System.Windows.Forms.Padding(20);
            Controls.Add(panel);

            int y = 20;
            int spacing = 70;

            var lblTitle = new Guna2HtmlLabel();
            lblTitle.Text = "Договор";
            lblTitle.Font = new System.Drawing.Font("Segoe UI", 20, System.Drawing.FontStyle.Bold);
            lblTitle.ForeColor = System.Drawing.Color.White;
            lblTitle.BackColor = System.Drawing.Color.Transparent;
            lblTitle.Location = new System.Drawing.Point(20, 15);
            lblTitle.Size = new System.Drawing.Size(110, 39);
            panel.Controls.Add(lblTitle);
            y = 70;

            AddLabel("Клиент", y, panel);
            cmbClient = CreateComboBox(130, y, 320);
            panel.Controls.Add(cmbClient);
            y += spacing;

            AddLabel("Тариф", y, panel);
            cmbTariff = CreateComboBox(130, y, 320);
            panel.Controls.Add(cmbTariff);
            y += spacing;

            AddLabel("Сотрудник", y, panel);
            cmbEmployee = CreateComboBox(130, y, 320);
            panel.Controls.Add(cmbEmployee);
            y += spacing;

            AddLabel("Дата подписания", y, panel);
            dtpSignDate = CreateDatePicker(150, y);
            panel.Controls.Add(dtpSignDate);
            y += spacing;

            AddLabel("Статус", y, panel);
            cmbStatus = CreateComboBox(130, y, 200);
            cmbStatus.Items.AddRange(new object[] { "active", "suspended", "closed" });
            cmbStatus.SelectedIndex = 0;
            panel.Controls.Add(cmbStatus);
            y += 60;

            btnSave = CreateButton("Сохранить", 100, y, Color.FromArgb(0, 120, 215));
            btnSave.Click += BtnSave_Click;
            panel.Controls.Add(btnSave);

            btnCancel = CreateButton("Отмена", 260, y, Color.FromArgb(108, 117, 125));
            btnCancel.Click += BtnCancel_Click;
            panel.Controls.Add(btnCancel);
        }

        private void AddLabel(string text, int y, Guna2Panel panel)
        {
            var lbl = new Guna2HtmlLabel();
            lbl.Text = text;
            lbl.Font = new Font("Segoe UI", 11);
            lbl.ForeColor = Color.FromArgb(200, 200, 200);
            lbl.BackColor = Color.Transparent;
            lbl.Location = new Point(20, y + 12);
            lbl.Size = new Size(100, 22);
            panel.Controls.Add(lbl);
        }

        private Guna2ComboBox CreateComboBox(int x, int y, int width)
        {
            var cb = new Guna2ComboBox();
            cb.FillColor = Color.FromArgb(45, 45, 45);
            cb.ForeColor = Color.White;
            cb.BorderColor = Color.FromArgb(80, 80, 80);
            cb.BorderRadius = 8;
            cb.BorderThickness = 1;
            cb.Location = new Point(x, y);
            cb.Size = new Size(width, 42);
            cb.Font = new Font("Segoe UI", 11);
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            return cb;
        }

        private Guna2DateTimePicker CreateDatePicker(int x, int y)
        {
            var dtp = new Guna2DateTimePicker();
            dtp.FillColor = Color.FromArgb(45, 45, 45);
            dtp.ForeColor = Color.White;
            dtp.BorderColor = Color.FromArgb(80, 80, 80);
            dtp.BorderRadius = 8;
            dtp.BorderThickness = 1;
            dtp.Format = DateTimePickerFormat.Short;
            dtp.Location = new Point(x, y);
            dtp.Size = new Size(200, 42);
            dtp.Font = new Font("Segoe UI", 11);
            return dtp;
        }

        private Guna2Button CreateButton(string text, int x, int y, Color color)
        {
            var btn = new Guna2Button();
            btn.Text = text;
            btn.FillColor = color;
            btn.ForeColor = Color.White;
            btn.BorderRadius = 8;
            btn.Font = new Font("Segoe UI", 11, System.Drawing.FontStyle.Bold);
            btn.Location = new Point(x, y);
            btn.Size = new Size(130, 45);
            btn.HoverState.FillColor = System.Drawing.Color.FromArgb(
                color.R - 30 > 0 ? color.R - 30 : 0,
                color.G - 30 > 0 ? color.G - 30 : 0,
                color.B - 30 > 0 ? color.B - 30 : 0);
            return btn;
        }
    }
}

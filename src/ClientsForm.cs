/*
 * A WinForms user control that lists clients from a PostgreSQL schema in a grid and offers add,
 * edit, delete and CSV export actions gated by the current user's role. On Load it fills the grid
 * through LoadClients and shows buttons by role flags. Each button handler checks permission again
 * through AuthHelper, writes an audit entry, and then opens a dialog, runs a query or exports.
 * Add, edit and delete reload the grid through LoadClients afterwards, and clientsTable holds
 * whichever result was loaded last.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms;
using Guna.UI2.WinForms.Suite;
using Npgsql;

namespace ProviderApp
{
    public class ClientsForm : UserControl
    {
        private Guna2Panel panel;
        private Guna2HtmlLabel lblTitle;
        private Guna2Button btnAdd, btnEdit, btnDelete, btnExport;
        private Guna2DataGridView dgvClients;
        /// <summary>
        /// Replaced by a new DataTable on every LoadClients call and used as the grid's data
        /// source.
        /// </summary>
        private DataTable clientsTable;
        private System.ComponentModel.IContainer components = null;

        public ClientsForm()
        {
            InitializeComponent();
            // Loading is tied to the Load event, so the query and the role checks run when the
            // control is first shown rather than at construction.
            this.Load += ClientsForm_Load;
            btnAdd.Click += BtnAdd_Click;
            btnEdit.Click += BtnEdit_Click;
            btnDelete.Click += BtnDelete_Click;
            btnExport.Click += BtnExport_Click;
            // Runs after InitializeComponent, so these header and cell colors are assigned later
            // than the designer's styles for the same properties.
            StyleDataGridView();
        }

        private void StyleDataGridView()
        {
            dgvClients.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(230, 92, 0);
            dgvClients.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;
            dgvClients.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 11, System.Drawing.FontStyle.Bold);
            dgvClients.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            dgvClients.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
            dgvClients.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            dgvClients.EnableHeadersVisualStyles = false;
        }

        private void ClientsForm_Load(object sender, EventArgs e)
        {
            LoadClients();

            // Add, edit and export are shown to managers and delete to admins; the handlers still
            // call CheckPermission, so hiding a button is not the only gate.
            btnAdd.Visible = AuthHelper.CurrentUser.IsManager;
            btnEdit.Visible = AuthHelper.CurrentUser.IsManager;
            btnDelete.Visible = AuthHelper.CurrentUser.IsAdmin;
            btnExport.Visible = AuthHelper.CurrentUser.IsManager;
        }

        /// <summary>
        /// Chooses the source by role, fills a new DataTable and binds it, so each call replaces
        /// the grid contents with a fresh copy from the database.
        /// </summary>
        private void LoadClients()
        {
            try
            {
                using var conn = DBConnection.GetConnection();
                string sql;

                if (!AuthHelper.CurrentUser.IsManager)  // Аудитор или DBA — представление clients_masked
                {
                    sql = "SELECT client_id, last_name, first_name, middle_name, phone, address FROM provider_schema.clients_masked ORDER BY client_id";
                }
                else  // Manager и Admin — таблица clients
                {
                    sql = "SELECT client_id, last_name, first_name, middle_name, phone, address FROM provider_schema.clients ORDER BY client_id";
                }

                // Both queries select the same six columns, so the header renaming below applies
                // to either source.
                using var cmd = new NpgsqlCommand(sql, conn);
                var dt = new DataTable();
                // Fill opens and closes the connection itself if it is closed, so no explicit Open
                // call is needed here.
                using var adapter = new NpgsqlDataAdapter(cmd);
                adapter.Fill(dt);
                clientsTable = dt;

                dgvClients.DataSource = clientsTable;

                // Binding a DataTable generates grid columns named after the result columns; each
                // lookup is null-checked so a missing column is skipped instead of throwing.
                if (dgvClients.Columns["client_id"] != null)
                    dgvClients.Columns["client_id"].HeaderText = "ID";
                if (dgvClients.Columns["last_name"] != null)
                    dgvClients.Columns["last_name"].HeaderText = "Фамилия";
                if (dgvClients.Columns["first_name"] != null)
                    dgvClients.Columns["first_name"].HeaderText = "Имя";
                if (dgvClients.Columns["middle_name"] != null)
                    dgvClients.Columns["middle_name"].HeaderText = "Отчество";
                if (dgvClients.Columns["phone"] != null)
                    dgvClients.Columns["phone"].HeaderText = "Телефон";
                if (dgvClients.Columns["address"] != null)
                    dgvClients.Columns["address"].HeaderText = "Адрес";
            }
            catch (Exception ex)
            {
                // Any failure in connecting, querying or binding ends here with a message box,
                // leaving the grid bound to its previous data.
                MessageBox.Show("Ошибка загрузки клиентов: " + ex.Message);
            }
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            if (!AuthHelper.CheckPermission("manager")) return;

            // No client id exists yet, so 0 is logged as the record id; a second entry is written
            // only when the dialog returns OK.
            AuthHelper.LogAction("Попытка добавления клиента", "clients", 0);

            // Passing null instead of an id opens the shared dialog in add mode, as opposed to the
            // edit handler below.
            using var form = new AddEditClientForm(null);
            if (form.ShowDialog() == DialogResult.OK)
            {
                AuthHelper.LogAction("Клиент добавлен", "clients", 0);
                LoadClients();
            }
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            if (!AuthHelper.CheckPermission("manager")) return;

            if (dgvClients.CurrentRow == null)
            {
                MessageBox.Show("Выберите клиента.");
                return;
            }
            // Reads the id from the selected row's client_id cell, which is the key both the
            // dialog and the audit log receive.
            int id = Convert.ToInt32(dgvClients.CurrentRow.Cells["client_id"].Value);

            AuthHelper.LogAction($"Попытка редактирования клиента ID={id}", "clients", id);

            using var form = new AddEditClientForm(id);
            if (form.ShowDialog() == DialogResult.OK)
            {
                AuthHelper.LogAction($"Клиент ID={id} отредактирован", "clients", id);
                LoadClients();
            }
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (!AuthHelper.CheckPermission("admin")) return;

            if (dgvClients.CurrentRow == null)
            {
                MessageBox.Show("Выберите клиента.");
                return;
            }
            // The id is read before confirmation, so the row deleted is the one selected when the
            // button was pressed.
            int id = Convert.ToInt32(dgvClients.CurrentRow.Cells["client_id"].Value);
            if (MessageBox.Show("Удалить клиента?", "Подтверждение", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    using var conn = DBConnection.GetConnection();
                    // The id is sent as a parameter rather than placed into the SQL text.
                    string sql = "DELETE FROM provider_schema.clients WHERE client_id = @id";
                    using var cmd = new NpgsqlCommand(sql, conn);
                    cmd.Parameters.AddWithValue("@id", id);
                    cmd.ExecuteNonQuery();

                    AuthHelper.LogAction($"Клиент ID={id} удалён", "clients", id);

                    // The grid is reloaded before the success message, so the removed row is
                    // already gone when the message appears.
                    LoadClients();
                    MessageBox.Show("Клиент удалён.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Ошибка удаления: " + ex.Message);
                }
            }
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            if (!AuthHelper.CheckPermission("manager")) return;


            try
            {
                using var conn = DBConnection.GetConnection();

                // Export reads the base clients table for every caller that passes the manager
                // check, and the column aliases become the CSV headers.
                string sql = @"SELECT 
                        client_id as ""ID"", 
                        last_name as ""Фамилия"", 
                        first_name as ""Имя"", 
                        middle_name as ""Отчество"", 
                        phone as ""Телефон"", 
                        address as ""Адрес""
                        FROM provider_schema.clients ORDER BY client_id";

                using var cmd = new NpgsqlCommand(sql, conn);
                var dt = new DataTable();
                using var adapter = new NpgsqlDataAdapter(cmd);
                adapter.Fill(dt);

                AuthHelper.LogAction("Экспорт клиентов в CSV", "clients", 0);
                // The timestamp goes down to the second, so two exports in the same second would
                // get the same file name.
                CsvExporter.ExportToCsv(dt, $"Клиенты_{DateTime.Now:yyyyMMdd_HHmmss}.csv");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка экспорта: " + ex.Message);
            }
        }

        /// <summary>
        /// Public entry point for reloading the grid from outside the control.
        /// </summary>
        public void RefreshData()
        {
            LoadClients();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the title at the top, four buttons in a row at y 75, and the read-only
        /// grid at y 141 inside a docked panel.
        /// </summary>
        private void InitializeComponent()
        {
            var panelEdges = new CustomizableEdges();
            var panelShadowEdges = new CustomizableEdges();
            var btnAddEdges = new CustomizableEdges();
            var btnAddShadowEdges = new CustomizableEdges();
            var btnEditEdges = new CustomizableEdges();
            var btnEditShadowEdges = new CustomizableEdges();
            var btnDeleteEdges = new CustomizableEdges();
            var btnDeleteShadowEdges = new CustomizableEdges();
            var btnExportEdges = new CustomizableEdges();
            var btnExportShadowEdges = new CustomizableEdges();
            var alternatingRowsStyle = new DataGridViewCellStyle();
            var headerStyle = new DataGridViewCellStyle();
            var cellStyle = new DataGridViewCellStyle();
            panel = new Guna2Panel();
            lblTitle = new Guna2HtmlLabel();
            btnAdd = new Guna2Button();
            btnEdit = new Guna2Button();
            btnDelete = new Guna2Button();
            btnExport = new Guna2Button();
            dgvClients = new Guna2DataGridView();
            panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvClients).BeginInit();
            SuspendLayout();

            // panel
            panel.BackColor = Color.FromArgb(30, 30, 30);
            panel.Controls.Add(lblTitle);
            panel.Controls.Add(btnAdd);
            panel.Controls.Add(btnEdit);
            panel.Controls.Add(btnDelete);
            panel.Controls.Add(btnExport);
            panel.Controls.Add(dgvClients);
            panel.CustomizableEdges = panelEdges;
            panel.Dock = DockStyle.Fill;
            panel.Location = new Point(0, 0);
            panel.Name = "panel";
            panel.Padding = new Padding(26, 28, 26, 28);
            panel.ShadowDecoration.CustomizableEdges = panelShadowEdges;
            panel.Size = new Size(1006, 797);
            panel.TabIndex = 0;

            // lblTitle
            lblTitle.BackColor = Color.Transparent;
            lblTitle.Font = new Font("Segoe UI", 20F, FontStyle.Bold);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(26, 19);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(317, 39);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Управление клиентами";

            // btnAdd
            btnAdd.BorderRadius = 8;
            btnAdd.CustomizableEdges = btnAddEdges;
            btnAdd.FillColor = Color.FromArgb(230, 92, 0);
            btnAdd.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnAdd.ForeColor = Color.White;
            btnAdd.Location = new Point(26, 75);
            btnAdd.Name = "btnAdd";
            btnAdd.ShadowDecoration.CustomizableEdges = btnAddShadowEdges;
            btnAdd.Size = new Size(105, 42);
            btnAdd.TabIndex = 1;
            btnAdd.Text = "Добавить";

            // btnEdit
            btnEdit.BorderRadius = 8;
            btnEdit.CustomizableEdges = btnEditEdges;
            btnEdit.FillColor = Color.FromArgb(230, 92, 0);
            btnEdit.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnEdit.ForeColor = Color.White;
            btnEdit.Location = new Point(144, 75);
            btnEdit.Name = "btnEdit";
            btnEdit.ShadowDecoration.CustomizableEdges = btnEditShadowEdges;
            btnEdit.Size = new Size(105, 42);
            btnEdit.TabIndex = 2;
            btnEdit.Text = "Изменить";

            // btnDelete
            btnDelete.BorderRadius = 8;
            btnDelete.CustomizableEdges = btnDeleteEdges;
            btnDelete.FillColor = Color.FromArgb(230, 92, 0);
            btnDelete.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnDelete.ForeColor = Color.White;
            btnDelete.Location = new Point(262, 75);
            btnDelete.Name = "btnDelete";
            btnDelete.ShadowDecoration.CustomizableEdges = btnDeleteShadowEdges;
            btnDelete.Size = new Size(105, 42);
            btnDelete.TabIndex = 3;
            btnDelete.Text = "Удалить";

            // btnExport
            btnExport.BorderRadius = 8;
            btnExport.CustomizableEdges = btnExportEdges;
            btnExport.FillColor = Color.FromArgb(0, 120, 215);
            btnExport.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnExport.ForeColor = Color.White;
            btnExport.Location = new Point(381, 75);
            btnExport.Name = "btnExport";
            btnExport.ShadowDecoration.CustomizableEdges = btnExportShadowEdges;
            btnExport.Size = new Size(149, 42);
            btnExport.TabIndex = 4;
            btnExport.Text = "Экспорт Excel";

            // dgvClients
            dgvClients.AllowUserToAddRows = false;
            dgvClients.AllowUserToDeleteRows = false;
            alternatingRowsStyle.BackColor = Color.White;
            dgvClients.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            dgvClients.BackgroundColor = Color.FromArgb(40, 40, 40);
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = Color.FromArgb(100, 88, 255);
            headerStyle.Font = new Font("Segoe UI", 9F);
            headerStyle.ForeColor = Color.White;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            dgvClients.ColumnHeadersDefaultCellStyle = headerStyle;
            dgvClients.ColumnHeadersHeight = 50;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = Color.White;
            cellStyle.Font = new Font("Segoe UI", 9F);
            cellStyle.ForeColor = Color.FromArgb(71, 69, 94);
            cellStyle.SelectionBackColor = Color.FromArgb(231, 229, 255);
            cellStyle.SelectionForeColor = Color.FromArgb(71, 69, 94);
            cellStyle.WrapMode = DataGridViewTriState.False;
            dgvClients.DefaultCellStyle = cellStyle;
            dgvClients.GridColor = Color.FromArgb(60, 60, 60);
            dgvClients.Location = new Point(26, 141);
            dgvClients.Name = "dgvClients";
            dgvClients.ReadOnly = true;
            dgvClients.RowHeadersVisible = false;
            dgvClients.RowTemplate.Height = 40;
            dgvClients.Size = new Size(954, 619);
            dgvClients.TabIndex = 5;
            dgvClients.ThemeStyle.AlternatingRowsStyle.BackColor = Color.White;
            dgvClients.ThemeStyle.AlternatingRowsStyle.Font = null;
            dgvClients.ThemeStyle.AlternatingRowsStyle.ForeColor = Color.Empty;
            dgvClients.ThemeStyle.AlternatingRowsStyle.SelectionBackColor = Color.Empty;
            dgvClients.ThemeStyle.AlternatingRowsStyle.SelectionForeColor = Color.Empty;
            dgvClients.ThemeStyle.BackColor = Color.FromArgb(40, 40, 40);
            dgvClients.ThemeStyle.GridColor = Color.FromArgb(60, 60, 60);
            dgvClients.ThemeStyle.HeaderStyle.BackColor = Color.FromArgb(100, 88, 255);
            dgvClients.ThemeStyle.HeaderStyle.BorderStyle = DataGridViewHeaderBorderStyle.None;
            dgvClients.ThemeStyle.HeaderStyle.Font = new Font("Segoe UI", 9F);
            dgvClients.ThemeStyle.HeaderStyle.ForeColor = Color.White;
            dgvClients.ThemeStyle.HeaderStyle.HeaightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvClients.ThemeStyle.HeaderStyle.Height = 50;
            dgvClients.ThemeStyle.ReadOnly = true;
            dgvClients.ThemeStyle.RowsStyle.BackColor = Color.White;
            dgvClients.ThemeStyle.RowsStyle.BorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgvClients.ThemeStyle.RowsStyle.Font = new Font("Segoe UI", 9F);
            dgvClients.ThemeStyle.RowsStyle.ForeColor = Color.FromArgb(71, 69, 94);
            dgvClients.ThemeStyle.RowsStyle.Height = 40;
            dgvClients.ThemeStyle.RowsStyle.SelectionBackColor = Color.FromArgb(231, 229, 255);
            dgvClients.ThemeStyle.RowsStyle.SelectionForeColor = Color.FromArgb(71, 69, 94);

            // ClientsForm
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(30, 30, 30);
            Controls.Add(panel);
            Name = "ClientsForm";
            Size = new Size(1006, 797);
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvClients).EndInit();
            ResumeLayout(false);
        }
    }
}

/*
 * Shows tariff statistics for a PostgreSQL schema in a grid and exports two of its reports to CSV.
 * The grid is filled in three ways: a date-range query that calls a stored procedure and then
 * reads its result table, an all-time revenue report, and, for export only, a date-filtered
 * connection count. Each action opens its own connection from DBConnection and shows any error in
 * a message box. Manager-only actions are hidden on load and also re-check the permission when
 * clicked.
 */
using Npgsql;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms;
using Guna.UI2.WinForms.Suite;
using NpgsqlTypes;

namespace ProviderApp
{
    /// <summary>
    /// A user control hosted by other screens; RefreshData lets the host re-run the date-range
    /// query.
    /// </summary>
    public class AnalyticsForm : UserControl
    {
        private Guna2Panel panel = null!;
        private Guna2HtmlLabel lblTitle = null!;
        private Guna2Button btnShow = null!;
        private Guna2Button btnExport = null!;
        private Guna2Button btnExportRevenue = null!;
        private Guna2Button btnFinancialReport = null!;
        private Guna2DataGridView dgvResult = null!;
        private Guna2DateTimePicker dtpFrom = null!;
        private Guna2DateTimePicker dtpTo = null!;
        private Guna2HtmlLabel lblFrom = null!;
        private Guna2HtmlLabel lblTo = null!;
        /// <summary>
        /// Stays null unless the designer adds components, which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because it creates the controls whose events are
        /// wired here.
        /// </summary>
        public AnalyticsForm()
        {
            InitializeComponent();
            this.Load += AnalyticsForm_Load;
            btnShow.Click += BtnShow_Click;
            btnExport.Click += BtnExport_Click;
            btnExportRevenue.Click += BtnExportRevenue_Click;
            btnFinancialReport.Click += BtnFinancialReport_Click;
            // Runs after InitializeComponent, so these header and cell colors replace the ones the
            // designer assigned.
            StyleDataGridView();
        }

        /// <summary>
        /// Re-runs the query with whatever range the pickers currently hold.
        /// </summary>
        public void RefreshData()
        {
            ExecuteAnalytics();
        }

        private void StyleDataGridView()
        {
            dgvResult.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(230, 92, 0);
            dgvResult.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgvResult.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 11, FontStyle.Bold);

            dgvResult.DefaultCellStyle.BackColor = Color.FromArgb(40, 40, 40);
            dgvResult.DefaultCellStyle.ForeColor = Color.White;

            dgvResult.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(45, 45, 45);

            // Without this, WinForms draws headers with the system visual style and ignores the
            // header colors set above.
            dgvResult.EnableHeadersVisualStyles = false;
        }

        private void AnalyticsForm_Load(object? sender, EventArgs e)
        {
            // These values replace the designer's picker values before the first query, so the
            // initial grid covers the whole of that year.
            dtpFrom.Value = new DateTime(2024, 1, 1);
            dtpTo.Value = new DateTime(2024, 12, 31);
            ExecuteAnalytics();

            // The buttons are only hidden here; each click handler still calls CheckPermission, so
            // they stay gated even if they are made visible.
            btnExport.Visible = AuthHelper.CurrentUser.IsManager;
            btnExportRevenue.Visible = AuthHelper.CurrentUser.IsManager;
            btnFinancialReport.Visible = AuthHelper.CurrentUser.IsManager;
        }

        private void BtnShow_Click(object? sender, EventArgs e)
        {
            ExecuteAnalytics();
        }

        /// <summary>
        /// On failure the grid keeps its previous data source, because the assignment at the end is
        /// skipped.
        /// </summary>
        private void ExecuteAnalytics()
        {
            try
            {
                using var connection = DBConnection.GetConnection();

                // Date drops the time of day, so a picker at 14:30 on a given day sends that day
                // at midnight, matching the Date parameter type.
                DateTime dateFrom = dtpFrom.Value.Date;
                DateTime dateTo = dtpTo.Value.Date;

                string callSql = "CALL provider_schema.get_top_tariffs_by_period(@date_from, @date_to)";
                using var callCommand = new NpgsqlCommand(callSql, connection);
                callCommand.Parameters.Add("@date_from", NpgsqlDbType.Date).Value = dateFrom;
                callCommand.Parameters.Add("@date_to", NpgsqlDbType.Date).Value = dateTo;
                // The procedure call must come before the select on the same connection, because
                // the select reads the result table and not the source tables.
                callCommand.ExecuteNonQuery();

                string selectSql = @"
    SELECT 
        tariff_name as ""Тариф"",
        monthly_price as ""Цена, руб"",
        connection_count as ""Количество подключений""
    FROM provider_schema.top_tariffs_result
    ORDER BY connection_count DESC";

                using var selectCommand = new NpgsqlCommand(selectSql, connection);
                var dataTable = new DataTable();
                using var adapter = new NpgsqlDataAdapter(selectCommand);
                adapter.Fill(dataTable);

                dgvResult.DataSource = dataTable;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Ошибка: {ex.Message}");
            }
        }

        private void BtnFinancialReport_Click(object? sender, EventArgs e)
        {
            if (!AuthHelper.CheckPermission("manager")) return;

            try
            {
                using var connection = DBConnection.GetConnection();

                // The LEFT JOINs keep tariffs that have no contracts or payments. DISTINCT is
                // needed because joining payments repeats a contract once per payment: one
                // contract with three payments gives three rows but counts as 1. COALESCE turns
                // the null sum of a payment-less tariff into 0. The date pickers are not used
                // here.
                string sql = @"
                        SELECT 
                            t.tariff_id,
                            t.name as tariff_name,
                            t.monthly_price,
                            COUNT(DISTINCT c.contract_id) AS contracts_count,
                            COALESCE(SUM(p.amount), 0) AS total_revenue
                        FROM provider_schema.tariffs t
                        LEFT JOIN provider_schema.contracts c ON t.tariff_id = c.tariff_id
                        LEFT JOIN provider_schema.payments p ON c.contract_id = p.contract_id
                        GROUP BY t.tariff_id, t.name, t.monthly_price
                        ORDER BY total_revenue DESC";

                using var command = new NpgsqlCommand(sql, connection);
                var dataTable = new DataTable();
                using (var adapter = new NpgsqlDataAdapter(command))
                {
                    adapter.Fill(dataTable);
                }

                dgvResult.DataSource = dataTable;

                // Columns are generated from the DataTable, so each is looked up before it is
                // renamed; a missing column is skipped instead of throwing.
                if (dgvResult.Columns["tariff_id"] != null)
                    dgvResult.Columns["tariff_id"].HeaderText = "ID";
                if (dgvResult.Columns["tariff_name"] != null)
                    dgvResult.Columns["tariff_name"].HeaderText = "Тариф";
                if (dgvResult.Columns["monthly_price"] != null)
                    dgvResult.Columns["monthly_price"].HeaderText = "Цена, руб";
                if (dgvResult.Columns["contracts_count"] != null)
                    dgvResult.Columns["contracts_count"].HeaderText = "Кол-во договоров";
                if (dgvResult.Columns["total_revenue"] != null)
                    dgvResult.Columns["total_revenue"].HeaderText = "Выручка, руб";

                AuthHelper.LogAction("Просмотр финансового отчёта", "analytics");
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Ошибка: {ex.Message}");
            }
        }

        private void BtnExport_Click(object? sender, EventArgs e)
        {
            if (!AuthHelper.CheckPermission("manager")) return;

            try
            {
                using var connection = DBConnection.GetConnection();

                DateTime dateFrom = dtpFrom.Value.Date;
                DateTime dateTo = dtpTo.Value.Date;

                // The date condition sits in the ON clause and not in WHERE, so tariffs with no
                // contracts in the range still appear. COUNT(c.contract_id) skips the null rows
                // and gives 0 for them. BETWEEN includes both end days.
                string sql = @"
                        SELECT 
                            t.name as ""Тариф"",
                            t.monthly_price as ""Цена, руб"",
                            COUNT(c.contract_id) as ""Количество подключений""
                        FROM provider_schema.tariffs t
                        LEFT JOIN provider_schema.contracts c ON t.tariff_id = c.tariff_id 
                            AND c.sign_date BETWEEN @date_from AND @date_to
                        GROUP BY t.tariff_id, t.name, t.monthly_price
                        ORDER BY COUNT(c.contract_id) DESC";

                using var command = new NpgsqlCommand(sql, connection);
                command.Parameters.AddWithValue("@date_from", dateFrom);
                command.Parameters.AddWithValue("@date_to", dateTo);

                var dataTable = new DataTable();
                using (var adapter = new NpgsqlDataAdapter(command))
                {
                    adapter.Fill(dataTable);
                }

                // Logging happens before the export, so the action is recorded even if ExportToCsv
                // throws.
                AuthHelper.LogAction("Экспорт аналитики в CSV", "analytics");

                // The timestamp goes down to the second, so repeated exports get distinct file
                // names.
                CsvExporter.ExportToCsv(dataTable, $"Аналитика_тарифов_{DateTime.Now:yyyyMMdd_HHmmss}.csv");
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Ошибка экспорта: {ex.Message}");
            }
        }

        private void BtnExportRevenue_Click(object? sender, EventArgs e)
        {
            if (!AuthHelper.CheckPermission("manager")) return;

            try
            {
                using var connection = DBConnection.GetConnection();

                // This has the same joins as the financial report, but ordering uses the raw SUM
                // with NULLS LAST. Tariffs without payments sort after every paid tariff even
                // though their displayed revenue is 0.
                string sql = @"
                        SELECT 
                            t.name as ""Тариф"",
                            t.monthly_price as ""Цена, руб"",
                            COUNT(DISTINCT c.contract_id) as ""Кол-во договоров"",
                            COALESCE(SUM(p.amount), 0) as ""Выручка, руб""
                        FROM provider_schema.tariffs t
                        LEFT JOIN provider_schema.contracts c ON t.tariff_id = c.tariff_id
                        LEFT JOIN provider_schema.payments p ON c.contract_id = p.contract_id
                        GROUP BY t.tariff_id, t.name, t.monthly_price
                        ORDER BY SUM(p.amount) DESC NULLS LAST";

                using var command = new NpgsqlCommand(sql, connection);
                var dataTable = new DataTable();
                using (var adapter = new NpgsqlDataAdapter(command))
                {
                    adapter.Fill(dataTable);
                }

                // Adds up the revenue column across all rows: rows of 1500, 800 and 0 give 2300.
                // The DBNull check skips any empty cell.
                decimal totalRevenue = 0;
                foreach (DataRow row in dataTable.Rows)
                {
                    if (row["Выручка, руб"] != DBNull.Value)
                        totalRevenue += Convert.ToDecimal(row["Выручка, руб"]);
                }

                AuthHelper.LogAction("Экспорт финансового отчёта", "analytics");

                CsvExporter.ExportToCsv(dataTable, $"Финансовый_отчёт_{DateTime.Now:yyyyMMdd_HHmmss}.csv");

                // C2 formats the total as currency with two decimals in the current culture.
                MessageBox.Show($"Общая выручка: {totalRevenue:C2}", "Итого", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Ошибка: {ex.Message}");
            }
        }

        /// <summary>
        /// Disposes designer components before the base control releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Designer-generated layout. The picker values set here are overwritten on Load, and
        /// StyleDataGridView later replaces the grid's header and cell styles.
        /// </summary>
        private void InitializeComponent()
        {
            CustomizableEdges customizableEdges17 = new CustomizableEdges();
            CustomizableEdges customizableEdges18 = new CustomizableEdges();
            CustomizableEdges customizableEdges13 = new CustomizableEdges();
            CustomizableEdges customizableEdges14 = new CustomizableEdges();
            CustomizableEdges customizableEdges15 = new CustomizableEdges();
            CustomizableEdges customizableEdges16 = new CustomizableEdges();
            CustomizableEdges customizableEdges9 = new CustomizableEdges();
            CustomizableEdges customizableEdges10 = new CustomizableEdges();
            CustomizableEdges customizableEdges11 = new CustomizableEdges();
            CustomizableEdges customizableEdges12 = new CustomizableEdges();
            CustomizableEdges customizableEdges19 = new CustomizableEdges();
            CustomizableEdges customizableEdges20 = new CustomizableEdges();
            CustomizableEdges customizableEdges21 = new CustomizableEdges();
            CustomizableEdges customizableEdges22 = new CustomizableEdges();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            panel = new Guna2Panel();
            lblTitle = new Guna2HtmlLabel();
            lblFrom = new Guna2HtmlLabel();
            dtpFrom = new Guna2DateTimePicker();
            lblTo = new Guna2HtmlLabel();
            dtpTo = new Guna2DateTimePicker();
            btnShow = new Guna2Button();
            btnExport = new Guna2Button();
            btnExportRevenue = new Guna2Button();
            btnFinancialReport = new Guna2Button();
            dgvResult = new Guna2DataGridView();
            panel.SuspendLayout();
            ((ISupportInitialize)dgvResult).BeginInit();
            SuspendLayout();
            // 
            // panel
            // 
            panel.BackColor = Color.FromArgb(30, 30, 30);
            panel.Controls.Add(lblTitle);
            panel.Controls.Add(lblFrom);
            panel.Controls.Add(dtpFrom);
            panel.Controls.Add(lblTo);
            panel.Controls.Add(dtpTo);
            panel.Controls.Add(btnShow);
            panel.Controls.Add(btnExport);
            panel.Controls.Add(btnExportRevenue);
            panel.Controls.Add(btnFinancialReport);
            panel.Controls.Add(dgvResult);
            panel.CustomizableEdges = customizableEdges17;
            panel.Dock = DockStyle.Fill;
            panel.Location = new Point(0, 0);
            panel.Name = "panel";
            panel.Padding = new Padding(26, 28, 26, 28);
            panel.ShadowDecoration.CustomizableEdges = customizableEdges18;
            panel.Size = new Size(1006, 797);
            panel.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.BackColor = Color.Transparent;
            lblTitle.Font = new Font("Segoe UI", 20F, FontStyle.Bold);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(26, 19);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(268, 39);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Аналитика тарифов";
            // 
            // lblFrom
            // 
            lblFrom.BackColor = Color.Transparent;
            lblFrom.Font = new Font("Segoe UI", 10F);
            lblFrom.ForeColor = Color.White;
            lblFrom.Location = new Point(26, 84);
            lblFrom.Name = "lblFrom";
            lblFrom.Size = new Size(46, 19);
            lblFrom.TabIndex = 1;
            lblFrom.Text = "С даты:";
            // 
            // dtpFrom
            // 
            dtpFrom.BorderRadius = 6;
            dtpFrom.Checked = true;
            dtpFrom.CustomizableEdges = customizableEdges13;
            dtpFrom.FillColor = Color.FromArgb(45, 45, 45);
            dtpFrom.Font = new Font("Segoe UI", 10F);
            dtpFrom.ForeColor = Color.White;
            dtpFrom.Format = DateTimePickerFormat.Short;
            dtpFrom.Location = new Point(79, 80);
            dtpFrom.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0, 0);
            dtpFrom.MinDate = new DateTime(1753, 1, 1, 0, 0, 0, 0);
            dtpFrom.Name = "dtpFrom";
            dtpFrom.ShadowDecoration.CustomizableEdges = customizableEdges14;
            dtpFrom.Size = new Size(133, 28);
            dtpFrom.TabIndex = 2;
            dtpFrom.Value = new DateTime(2026, 5, 26, 10, 29, 57, 538);
            // 
            // lblTo
            // 
            lblTo.BackColor = Color.Transparent;
            lblTo.Font = new Font("Segoe UI", 10F);
            lblTo.ForeColor = Color.White;
            lblTo.Location = new Point(230, 84);
            lblTo.Name = "lblTo";
            lblTo.Size = new Size(23, 19);
            lblTo.TabIndex = 3;
            lblTo.Text = "По:";
            // 
            // dtpTo
            // 
            dtpTo.BorderRadius = 6;
            dtpTo.Checked = true;
            dtpTo.CustomizableEdges = customizableEdges15;
            dtpTo.FillColor = Color.FromArgb(45, 45, 45);
            dtpTo.Font = new Font("Segoe UI", 10F);
            dtpTo.ForeColor = Color.White;
            dtpTo.Format = DateTimePickerFormat.Short;
            dtpTo.Location = new Point(272, 80);
            dtpTo.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0, 0);
            dtpTo.MinDate = new DateTime(1753, 1, 1, 0, 0, 0, 0);
            dtpTo.Name = "dtpTo";
            dtpTo.ShadowDecoration.CustomizableEdges = customizableEdges16;
            dtpTo.Size = new Size(139, 28);
            dtpTo.TabIndex = 4;
            dtpTo.Value = new DateTime(2026, 5, 26, 10, 29, 57, 559);
            // 
            // btnShow
            // 
            btnShow.BorderRadius = 8;
            btnShow.CustomizableEdges = customizableEdges9;
            btnShow.FillColor = Color.Green;
            btnShow.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnShow.ForeColor = Color.White;
            btnShow.Location = new Point(431, 70);
            btnShow.Name = "btnShow";
            btnShow.ShadowDecoration.CustomizableEdges = customizableEdges10;
            btnShow.Size = new Size(145, 38);
            btnShow.TabIndex = 5;
            btnShow.Text = "Показать";
            // 
            // btnExport
            // 
            btnExport.BorderRadius = 8;
            btnExport.CustomizableEdges = customizableEdges11;
            btnExport.FillColor = Color.FromArgb(0, 120, 215);
            btnExport.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnExport.ForeColor = Color.White;
            btnExport.Location = new Point(30, 132);
            btnExport.Name = "btnExport";
            btnExport.ShadowDecoration.CustomizableEdges = customizableEdges12;
            btnExport.Size = new Size(241, 42);
            btnExport.TabIndex = 6;
            btnExport.Text = "📊 Экспорт аналитики";
            // 
            // btnExportRevenue
            // 
            btnExportRevenue.BorderRadius = 8;
            btnExportRevenue.CustomizableEdges = customizableEdges19;
            btnExportRevenue.FillColor = Color.FromArgb(0, 120, 215);
            btnExportRevenue.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnExportRevenue.ForeColor = Color.White;
            btnExportRevenue.Location = new Point(285, 132);
            btnExportRevenue.Name = "btnExportRevenue";
            btnExportRevenue.ShadowDecoration.CustomizableEdges = customizableEdges20;
            btnExportRevenue.Size = new Size(231, 42);
            btnExportRevenue.TabIndex = 7;
            btnExportRevenue.Text = "💰 Отчёт по выручке";
            // 
            // btnFinancialReport
            // 
            btnFinancialReport.BorderRadius = 8;
            btnFinancialReport.CustomizableEdges = customizableEdges21;
            btnFinancialReport.FillColor = Color.FromArgb(0, 120, 215);
            btnFinancialReport.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnFinancialReport.ForeColor = Color.White;
            btnFinancialReport.Location = new Point(531, 132);
            btnFinancialReport.Name = "btnFinancialReport";
            btnFinancialReport.ShadowDecoration.CustomizableEdges = customizableEdges22;
            btnFinancialReport.Size = new Size(216, 42);
            btnFinancialReport.TabIndex = 8;
            btnFinancialReport.Text = "💰 Финансовый отчёт";
            // 
            // dgvResult
            // 
            dgvResult.AllowUserToAddRows = false;
            dgvResult.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = Color.White;
            dgvResult.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvResult.BackgroundColor = Color.FromArgb(40, 40, 40);
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(100, 88, 255);
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dgvResult.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvResult.ColumnHeadersHeight = 50;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(71, 69, 94);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(231, 229, 255);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(71, 69, 94);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgvResult.DefaultCellStyle = dataGridViewCellStyle3;
            dgvResult.GridColor = Color.FromArgb(60, 60, 60);
            dgvResult.Location = new Point(26, 197);
            dgvResult.Name = "dgvResult";
            dgvResult.ReadOnly = true;
            dgvResult.RowHeadersVisible = false;
            dgvResult.RowTemplate.Height = 40;
            dgvResult.Size = new Size(954, 562);
            dgvResult.TabIndex = 9;
            dgvResult.ThemeStyle.AlternatingRowsStyle.BackColor = Color.White;
            dgvResult.ThemeStyle.AlternatingRowsStyle.Font = null;
            dgvResult.ThemeStyle.AlternatingRowsStyle.ForeColor = Color.Empty;
            dgvResult.ThemeStyle.AlternatingRowsStyle.SelectionBackColor = Color.Empty;
            dgvResult.ThemeStyle.AlternatingRowsStyle.SelectionForeColor = Color.Empty;
            dgvResult.ThemeStyle.BackColor = Color.FromArgb(40, 40, 40);
            dgvResult.ThemeStyle.GridColor = Color.FromArgb(60, 60, 60);
            dgvResult.ThemeStyle.HeaderStyle.BackColor = Color.FromArgb(100, 88, 255);
            dgvResult.ThemeStyle.HeaderStyle.BorderStyle = DataGridViewHeaderBorderStyle.None;
            dgvResult.ThemeStyle.HeaderStyle.Font = new Font("Segoe UI", 9F);
            dgvResult.ThemeStyle.HeaderStyle.ForeColor = Color.White;
            dgvResult.ThemeStyle.HeaderStyle.HeaightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            dgvResult.ThemeStyle.HeaderStyle.Height = 50;
            dgvResult.ThemeStyle.ReadOnly = true;
            dgvResult.ThemeStyle.RowsStyle.BackColor = Color.White;
            dgvResult.ThemeStyle.RowsStyle.BorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgvResult.ThemeStyle.RowsStyle.Font = new Font("Segoe UI", 9F);
            dgvResult.ThemeStyle.RowsStyle.ForeColor = Color.FromArgb(71, 69, 94);
            dgvResult.ThemeStyle.RowsStyle.Height = 40;
            dgvResult.ThemeStyle.RowsStyle.SelectionBackColor = Color.FromArgb(231, 229, 255);
            dgvResult.ThemeStyle.RowsStyle.SelectionForeColor = Color.FromArgb(71, 69, 94);
            // 
            // AnalyticsForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(30, 30, 30);
            Controls.Add(panel);
            Name = "AnalyticsForm";
            Size = new Size(1006, 797);
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ((ISupportInitialize)dgvResult).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}

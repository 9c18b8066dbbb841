/*
 * Handles sign-in, sign-out, role checks, audit logging and masking of client contact and passport
 * data for a WinForms app backed by PostgreSQL. Login hashes the password, looks up an active user
 * with the matching hash and fills the static CurrentUser, which every other method here reads as
 * shared process-wide state. LogAction writes only while CurrentUser.IsAuthenticated is true, so
 * Login sets that flag before logging and Logout logs before clearing it. The masking methods show
 * raw values to managers and admins and partial values to everyone else.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using Npgsql;
using System.Windows.Forms;

namespace ProviderApp
{
    public static class AuthHelper
    {
        // === ХЕШИРОВАНИЕ ПАРОЛЕЙ ===
        public static string HashMD5(string input)
        {
            // Returns the MD5 digest as 32 lowercase hex characters, two per byte via "x2", which
            // is the form Login compares against password_hash.
            using (MD5 md5 = MD5.Create())
            {
                byte[] bytes   = Encoding.UTF8.GetBytes(input);
                byte[] hashed  = md5.ComputeHash(bytes);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashed.Length; i++)
                    sb.Append(hashed[i].ToString("x2"));
                return sb.ToString();
            }
        }

        // === ДЕЙСТВУЮЩИЙ ПОЛЬЗОВАТЕЛЬ ===
        public static class CurrentUser
        {
            public static int    Id { get; set; }
            public static string Username { get; set; }
            public static string FullName { get; set; }
            public static string Role { get; set; }
            public static bool   IsAuthenticated { get; set; }

            /// <summary>
            /// IsManager also holds for admins, so any check for "manager" passes an admin too.
            /// </summary>
            public static bool IsAdmin   => Role == "admin";
            public static bool IsManager => Role == "manager" || Role == "admin";
        }

        // === ВХОД В СИСТЕМУ ===
        public static bool Login(string username, string password)
        {
            try
            {
                // The plain password never reaches the query; only its hash is sent as a
                // parameter.
                string hash = HashMD5(password);
                using (NpgsqlConnection conn = DBConnection.GetConnection())
                {
                    string sql = @"
                        SELECT u.user_id, u.username, u.full_name, r.role_name 
                        FROM users u
                        JOIN roles r ON u.role_id = r.role_id
                        WHERE u.username = @username AND u.password_hash = @password AND u.is_active = true";

                    using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                    {
                        cmd.Parameters.AddWithValue("@username", username);
                        cmd.Parameters.AddWithValue("@password", hash);

                        using (NpgsqlDataReader reader = cmd.ExecuteReader())
                        {
                            // No matching row, a wrong hash or an inactive account all leave
                            // CurrentUser untouched and end in the false return below, with no
                            // message shown.
                            if (reader.Read())
                            {
                                CurrentUser.Id   = reader.GetInt32(0);
                                CurrentUser.Username = reader.GetString(1);
                                // A NULL full_name falls back to the username typed at login.
                                CurrentUser.FullName = reader.IsDBNull(2) ? username : reader.GetString(2);
                                CurrentUser.Role     = reader.GetString(3);
                                // The flag must be set before LogAction, which returns early while
                                // it is false.
                                CurrentUser.IsAuthenticated = true;


                                LogAction("Вход в систему", "users", CurrentUser.Id);
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Connection or query errors are shown to the user and reported as a failed login.
                MessageBox.Show("Ошибка входа: " + ex.Message);
            }

            return false;
        }

        // === ВЫХОД ИЗ СИСТЕМЫ ===
        public static void Logout()
        {
            if (CurrentUser.IsAuthenticated)
            {
                // Logged before the flag is cleared, since LogAction would skip the entry
                // afterwards.
                LogAction("Выход из системы", "users", CurrentUser.Id);
                CurrentUser.IsAuthenticated = false;
                CurrentUser.Id = 0;
                CurrentUser.Username = "";
                CurrentUser.FullName = "";
                CurrentUser.Role = "";
            }
        }


        // === ЛОГИРОВАНИЕ ДЕЙСТВИЙ ===
        public static void LogAction(string action, string tableName, int recordId = 0)
        {
            // Nothing is recorded before login or after logout.
            if (!CurrentUser.IsAuthenticated) return;

            try
            {
                using (NpgsqlConnection conn = DBConnection.GetConnection())
                {
                    string sql = @"INSERT INTO user_logs (user_id, action, table_name, record_id) 
                                  VALUES (@user_id, @action, @table_name, @record_id)";

                    using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                    {
                        cmd.Parameters.AddWithValue("@user_id", CurrentUser.Id);
                        cmd.Parameters.AddWithValue("@action", action);
                        cmd.Parameters.AddWithValue("@table_name", tableName);
                        cmd.Parameters.AddWithValue("@record_id", recordId);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch { /* Тихий режим для логов */ }
        }
        // === ПРОВЕРКА ПРАВ ДОСТУПА ===
        public static bool CheckPermission(string requiredRole)
        {
            if (!CurrentUser.IsAuthenticated)
            {
                MessageBox.Show("Требуется авторизация!", "Доступ запрещён", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Any requiredRole other than "admin" or "manager" needs only an authenticated user.
            if (requiredRole == "admin" && !CurrentUser.IsAdmin)
            {
                MessageBox.Show("Доступ только для администратора!", "Доступ запрещён", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (requiredRole == "manager" && !CurrentUser.IsManager)
            {
                MessageBox.Show("Доступ только для менеджеров!", "Доступ запрещён", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }
        // === МАСКИРОВАНИЕ КОНТАКТНЫХ ДАННЫХ ===
        /// <summary>
        /// Маскирует контактные данные (телефон, email, паспорт)
        /// Для менеджеров и администраторов показывает полные данные, для остальных — маскирует
        /// </summary>
        public static string MaskSensitiveData(string data)
        {
            // Checked before the role test, so even managers see "***" for null, empty or one- or
            // two-character values.
            if (string.IsNullOrEmpty(data) || data.Length < 3)
                return "***";

            // Если пользователь — менеджер или выше, не маскируем
            if (CurrentUser.IsAdmin || CurrentUser.IsManager)
                return data;

            // Маскируем данные из 10 символов (цифры или с пробелами)
            if (data.Length == 10 && (data.Contains(" ") || 
                (char.IsDigit(data[0]) && char.IsDigit(data[1]))))
            {
                // "1234567890" keeps ten digits and gives "**** 7890"; "1234 56789" leaves nine
                // digits and gives "**** ****".
                string digits = data.Replace(" ", "");
                if (digits.Length == 10)
                {
                    return "**** " + digits.Substring(digits.Length - 4);
                }
                return "**** ****";
            }

            // Маскируем паспорт (формат: 10 или 12 цифр)
            if (data.Length == 10 || data.Length == 12)
            {
                // Ten-character all-digit strings are already caught by the branch above, so only
                // twelve-digit strings return from here, e.g. "123456789012" becomes "***012".
                bool allDigits = true;
                foreach (char c in data)
                    if (!char.IsDigit(c)) { allDigits = false; break; }
                if (allDigits)
                {
                    return "***" + data.Substring(data.Length - 3);
                }
            }

            // Маскируем телефон из 11 цифр с дефисами или пробелами
            string cleanDigits = data.Replace("-", "").Replace(" ", "");
            // "8-999-123-45-67" strips to "89991234567" and becomes "***-***-567".
            if (cleanDigits.Length == 11)
            {
                bool allDigits = true;
                foreach (char c in cleanDigits)
                    if (!char.IsDigit(c)) { allDigits = false; break; }
                if (allDigits)
                {
                    return "***-***-" + cleanDigits.Substring(cleanDigits.Length - 3);
                }
            }

            // Маскируем телефон: +7(999)999-99-99
            string phoneDigits = data.Replace("+", "").Replace("-", "").Replace("(", "")
                                     .Replace(")", "").Replace(" ", "");
            // Reached by forms with plus signs or brackets, e.g. "+7(999)123-45-67" strips to
            // "79991234567" and becomes "79*****4567": first two digits, five stars, then the last
            // four from index 7.
            if (phoneDigits.Length == 11)
            {
                bool allDigits = true;
                foreach (char c in phoneDigits)
                    if (!char.IsDigit(c)) { allDigits = false; break; }
                if (allDigits)
                {
                    return phoneDigits.Substring(0, 2) + "*****" + phoneDigits.Substring(7);
                }
            }

            // Маскируем email
            if (data.Contains("@"))
            {
                int atIndex = data.IndexOf('@');
                // An address starting with "@" has index 0 and falls through to the default
                // masking.
                if (atIndex > 0)
                {
                    string localPart = data.Substring(0, atIndex);
                    string domain = data.Substring(atIndex);
                    if (localPart.Length <= 2)
                        return "***" + domain;
                    return localPart.Substring(0, 2) + "***" + domain;
                }
            }

            // По умолчанию маскируем все данные
            if (data.Length > 6)
            {
                // "abcdefg" (7 characters) becomes "abc***efg".
                return data.Substring(0, 3) + "***" + data.Substring(data.Length - 3);
            }
            else if (data.Length > 4)
            {
                // Five or six characters keep two at each end, e.g. "abcde" becomes "ab***de";
                // three or four characters give "***".
                return data.Substring(0, 2) + "***" + data.Substring(data.Length - 2);
            }
            else
            {
                return "***";
            }
        }

        /// <summary>
        /// Маскирует паспортные данные
        /// </summary>
        public static string MaskPassport(string series, string number)
        {
            // A missing series or number hides the whole passport, even for managers.
            if (string.IsNullOrEmpty(series) || string.IsNullOrEmpty(number))
                return "***";

            if (CurrentUser.IsAdmin || CurrentUser.IsManager)
                return series + " " + number;

            // Keeps the last four digits, e.g. "123456" gives "**** 3456"; a number shorter than
            // four characters is shown whole after the stars.
            int startIndex = Math.Max(0, number.Length - 4);
            return "**** " + number.Substring(startIndex);
        }

        /// <summary>
        /// Получает замаскированный паспорт из БД
        /// </summary>
        public static string GetMaskedPassportFromDb(int clientId)
        {
            try
            {
                using (NpgsqlConnection conn = DBConnection.GetConnection())
                {
                    string sql = "SELECT passport_series, passport_number FROM clients WHERE client_id = @id";
                    using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                    {
                        cmd.Parameters.AddWithValue("@id", clientId);
                        using (NpgsqlDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // A NULL column comes back as DBNull, whose ToString is empty, so
                                // MaskPassport then returns "***".
                                string series = reader["passport_series"]?.ToString();
                                string number = reader["passport_number"]?.ToString();
                                return MaskPassport(series, number);
                            }
                        }
                    }
                }
            }
            catch { }
            // A missing client row or any database error also yields "***".
            return "***";
        }
    }
}

-- Схема базы данных «Провайдерская система».
-- Загружается от имени роли программы (app_user) в пустую базу.

CREATE SCHEMA provider_schema;

-- Неуточнённые имена таблиц в программе относятся к provider_schema
ALTER ROLE CURRENT_USER SET search_path = provider_schema, public;
SET search_path = provider_schema, public;

CREATE TABLE roles (
    role_id   serial PRIMARY KEY,
    role_name text NOT NULL UNIQUE
);

CREATE TABLE users (
    user_id       serial PRIMARY KEY,
    username      text NOT NULL UNIQUE,
    full_name     text,
    password_hash text NOT NULL,
    role_id       int NOT NULL REFERENCES roles,
    is_active     boolean NOT NULL DEFAULT true
);

CREATE TABLE user_logs (
    log_id     serial PRIMARY KEY,
    user_id    int REFERENCES users,
    action     text NOT NULL,
    table_name text,
    record_id  int,
    log_time   timestamp NOT NULL DEFAULT now()
);

CREATE TABLE clients (
    client_id       serial PRIMARY KEY,
    last_name       text NOT NULL,
    first_name      text NOT NULL,
    middle_name     text,
    phone           text,
    address         text,
    birth_date      date,
    passport_series text,
    passport_number text
);

-- Клиенты для ролей ниже менеджера: телефон и адрес скрыты
CREATE VIEW clients_masked AS
SELECT client_id, last_name, first_name, middle_name,
       CASE WHEN length(phone) > 4 THEN '***-***-' || right(phone, 2) ELSE '***' END AS phone,
       CASE WHEN address IS NULL OR address = '' THEN '***' ELSE split_part(address, ',', 1) || ', ***' END AS address
FROM clients;

CREATE TABLE tariffs (
    tariff_id     serial PRIMARY KEY,
    name          text NOT NULL,
    monthly_price numeric(10, 2) NOT NULL,
    speed_mbit    int NOT NULL
);

CREATE TABLE employees (
    employee_id serial PRIMARY KEY,
    last_name   text NOT NULL,
    first_name  text NOT NULL
);

CREATE TABLE contracts (
    contract_id serial PRIMARY KEY,
    client_id   int NOT NULL REFERENCES clients,
    tariff_id   int NOT NULL REFERENCES tariffs,
    employee_id int NOT NULL REFERENCES employees,
    sign_date   date NOT NULL DEFAULT current_date,
    status      text NOT NULL DEFAULT 'active' CHECK (status IN ('active', 'suspended', 'closed'))
);

CREATE TABLE payments (
    payment_id   serial PRIMARY KEY,
    contract_id  int NOT NULL REFERENCES contracts ON DELETE CASCADE,
    amount       numeric(12, 2) NOT NULL,
    payment_date date NOT NULL DEFAULT current_date
);

-- Договоры с именами клиента, тарифа и сотрудника
CREATE VIEW active_contracts AS
SELECT c.contract_id,
       cl.last_name || ' ' || cl.first_name AS client_name,
       t.name AS tariff_name,
       t.monthly_price,
       e.last_name || ' ' || e.first_name AS employee_name,
       c.sign_date,
       c.status
FROM contracts c
JOIN clients cl ON cl.client_id = c.client_id
JOIN tariffs t ON t.tariff_id = c.tariff_id
JOIN employees e ON e.employee_id = c.employee_id;

-- Итог процедуры get_top_tariffs_by_period
CREATE TABLE top_tariffs_result (
    tariff_name      text,
    monthly_price    numeric(10, 2),
    connection_count bigint
);

-- Число договоров каждого тарифа, подписанных за период
CREATE PROCEDURE get_top_tariffs_by_period(date_from date, date_to date)
LANGUAGE sql
AS $$
    DELETE FROM top_tariffs_result;
    INSERT INTO top_tariffs_result (tariff_name, monthly_price, connection_count)
    SELECT t.name, t.monthly_price, COUNT(c.contract_id)
    FROM tariffs t
    LEFT JOIN contracts c ON c.tariff_id = t.tariff_id AND c.sign_date BETWEEN date_from AND date_to
    GROUP BY t.tariff_id, t.name, t.monthly_price;
$$;

INSERT INTO roles (role_name) VALUES ('admin'), ('manager'), ('auditor');

INSERT INTO users (username, full_name, password_hash, role_id)
SELECT u.username, u.full_name, md5(u.password), r.role_id
FROM (VALUES ('admin', 'Иванов Иван Иванович', 'admin123', 'admin'),
             ('manager', 'Петрова Анна Сергеевна', 'manager123', 'manager'),
             ('auditor', 'Сидоров Олег Петрович', 'auditor123', 'auditor')) AS u(username, full_name, password, role_name)
JOIN roles r ON r.role_name = u.role_name;

INSERT INTO employees (last_name, first_name) VALUES
    ('Смирнов', 'Алексей'),
    ('Кузнецова', 'Мария'),
    ('Волков', 'Дмитрий');

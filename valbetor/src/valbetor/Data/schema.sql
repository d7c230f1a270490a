-- The order client's local database (SQLite). Tables are added as the client's jobs need them.
-- Regions: provinces (layers 1), cities (2) and districts (3); full_path_name joins the names
-- from the province down.
create table if not exists region (
    code text primary key,
    region_name text not null,
    parent_code text,
    layers integer not null,
    full_path_name text not null
);

-- Print regions: the title text printed for a province, city and district.
create table if not exists print_region (
    id integer primary key autoincrement,
    title_name text, prov text, city text, district text
);

create table if not exists address_book (
    id integer primary key autoincrement,
    user_name text, prov text, city text, district text, detail_address text,
    mobile text, telephone text, is_default_address text
);

create table if not exists buy_address_book (
    id integer primary key autoincrement,
    user_name text, prov text, city text, district text, detail_address text,
    mobile text, telephone text, is_default_address text
);

-- The memo store: the user's last choices by name.
create table if not exists memory (
    name text primary key,
    value text
);

-- Orders: the columns the import writes (ImportOrdersFrm); a waybill number comes with the sorting
-- code (big_pen) and the sorting centre as "code,name" (child_logistic_id). The order's weight is
-- kept in weight (0 when it has none) and as given in cost_weight, which the export reads as text.
create table if not exists ec_core_orderinfo (
    id integer primary key,
    tx_logistic_id text,
    mailNo text,
    customer_id text,
    client_id text,
    traderNo text,
    order_type integer,
    order_service integer,
    deliverNo text,
    order_status text,
    sale_name text,
    sale_mobile text,
    sale_telphone text,
    sale_prov text,
    sale_city text,
    sale_district text,
    sale_address text,
    sale_postcode text,
    buy_name text,
    buy_mobile text,
    buy_telphone text,
    buy_prov text,
    buy_city text,
    buy_district text,
    buy_address text,
    buy_postcode text,
    commodity_info text,
    send_start_time text,
    send_end_time text,
    insurance_value real,
    package_or_not text,
    special text,
    weight real,
    vip_id text,
    line_type text,
    weight_update_flag text,
    goods_value real,
    items_value real,
    total_service_fee real,
    buy_service_fee real,
    accept_time text,
    cod_split_fee real,
    freight_type text,
    freight real,
    trim_freight real,
    is_print text,
    agency_fund real,
    big_pen text,
    [date] text,
    item_name text,
    item_number integer,
    remark text,
    create_time text,
    update_time text,
    child_logistic_id text,
    batch_no text,
    send_store_name text,
    receive_time text,
    send_time text,
    send_company text,
    send_person text,
    volume_weight text,
    cost_weight text,
    send_order_status text,
    save_in_time text,
    send_order_type text,
    send_type text,
    order_source text,
    cus_order_time text,
    diff_status text,
    autual_rece_time text,
    receive_person text,
    response_back_time text,
    src_store text,
    is_change text,
    change_store text,
    send_fail_reason text,
    package_spec text,
    best_send_time text,
    pay_type text,
    fenqian_no text,
    interrupt_status text
);

-- How many times a customer asked for its waybill stock on a day (at most three are answered).
create table if not exists find_waybill_num (
    client_id text not null,
    find_date text not null,
    find_num integer not null,
    primary key (client_id, find_date)
);

-- A customer's configuration from the courier, as JSON.
create table if not exists customer_config (
    customer_code text primary key,
    config_data text
);

-- Products and their export/import port routes, as downloaded by the progress dialog.
create table if not exists product_info (
    product_code text primary key,
    product_name text
);

create table if not exists ei_port_route (
    code text, product_code text, io_type text,
    og_province text, og_city text, og_district text, og_street text
);

-- Blank waybill numbers pulled in batches (sequence), until used and printed.
create table if not exists zebra_surfacebill (
    waybill_no text primary key,
    customer_code text,
    is_use integer, is_print integer,
    sequence text,
    update_time text
);

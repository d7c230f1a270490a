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

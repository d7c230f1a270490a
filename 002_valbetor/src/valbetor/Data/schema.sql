-- The order client's local database (SQLite). Tables are added as the client's jobs need them.
create table if not exists gb_region (
    code text primary key,
    area_name text not null,
    parent_code text,
    layers integer not null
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

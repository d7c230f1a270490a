-- The order client's local database (SQLite). Tables are added as the client's jobs need them.
create table if not exists gb_region (
    code text primary key,
    area_name text not null,
    parent_code text,
    layers integer not null
);

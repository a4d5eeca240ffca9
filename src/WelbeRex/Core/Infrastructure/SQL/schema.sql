-- PostgreSQL schema of the back end: collections, marketplaces, owner names, and V3 sales and transfers.
CREATE TABLE IF NOT EXISTS collection_configurations (
    product_path text PRIMARY KEY,
    blockchain_id text,
    blockchain_name text,
    payment_token text,
    total_supply int,
    collection_image_url text,
    database_type_id int,
    contract_addresses text[] NOT NULL DEFAULT '{}',
    is_show boolean NOT NULL DEFAULT true,
    is_enabled boolean NOT NULL DEFAULT true
);

CREATE TABLE IF NOT EXISTS marketplaces (
    contract_address text PRIMARY KEY,
    name text,
    display_name text,
    icon_url text
);

CREATE TABLE IF NOT EXISTS owner_names (
    address text NOT NULL,
    platform text NOT NULL,
    user_name text NOT NULL
);

CREATE TABLE IF NOT EXISTS sales (
    product_path text NOT NULL REFERENCES collection_configurations,
    contract_address text NOT NULL,
    token_id text NOT NULL,
    timestamp timestamptz NOT NULL,
    transaction_hash text,
    price numeric NOT NULL,
    price_usd numeric NOT NULL,
    buyer text,
    seller text,
    payment_token text,
    marketplace_address text
);

CREATE TABLE IF NOT EXISTS transfers (
    product_path text NOT NULL REFERENCES collection_configurations,
    contract_address text NOT NULL,
    token_id text NOT NULL,
    transfer_at timestamptz NOT NULL,
    from_address text,
    to_address text
);

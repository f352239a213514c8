CREATE TABLE IF NOT EXISTS Staff (
    Id serial PRIMARY KEY,
    LastName varchar(255),
    FirstName varchar(255)
);

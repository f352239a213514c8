INSERT INTO Staff (Id, LastName, FirstName) VALUES (1, 'Bloggs', 'Joe');

-- One user for each profile of profiles.json, in its order: UserID 1, 2, 3...
INSERT INTO Users (Username, RiotID, UserCountry) VALUES ('Ana', 'EUNE', 'RO');
INSERT INTO Users (Username, RiotID, UserCountry) VALUES ('Bogdan', '1234', 'RO');
INSERT INTO Users (Username, RiotID, UserCountry) VALUES ('Cris', 'RO1', 'MD');

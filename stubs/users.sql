-- One user for each profile of profiles.json, in its order: UserID 1, 2, 3...
INSERT INTO Users (Username, RiotID, UserCountry) VALUES ('Ana', 'EUNE', 'RO');
INSERT INTO Users (Username, RiotID, UserCountry) VALUES ('Bogdan', '1234', 'RO');
INSERT INTO Users (Username, RiotID, UserCountry) VALUES ('Cris', 'RO1', 'MD');
INSERT INTO Users (Username, RiotID, UserCountry) VALUES ('Dan', 'PRIV', 'RO');
INSERT INTO Users (Username, RiotID, UserCountry) VALUES ('Elena', 'GONE', 'RO');
INSERT INTO Users (Username, RiotID, UserCountry) VALUES ('Florin', 'ERR', 'MD');
INSERT INTO Users (Username, RiotID, UserCountry) VALUES ('Gabi', 'NODATA', 'RO');
INSERT INTO Users (Username, RiotID, UserCountry) VALUES ('Horia', 'BLANK', 'RO');
INSERT INTO Users (Username, RiotID, UserCountry) VALUES ('Ioana', 'DATE', 'RO');

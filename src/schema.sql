-- The Valoscore database (SQLite), one table per entity of ValoscoreEntities.
CREATE TABLE Users (
    UserID INTEGER PRIMARY KEY AUTOINCREMENT,
    Username TEXT,
    RiotID TEXT,
    UserCountry TEXT,
    ViewsCount INT NOT NULL DEFAULT 0,
    UserFavAgent BLOB,
    FavAgentName TEXT,
    FavAgentRole TEXT,
    DateUpdateInfo DATETIME
);
CREATE TABLE Overviews (
    UserID INT PRIMARY KEY REFERENCES Users (UserID),
    Wins INT NOT NULL,
    Loses INT NOT NULL,
    Playtime REAL NOT NULL,
    Matches_Count INT NOT NULL,
    DMGpRound REAL NOT NULL,
    KpD_Ratio REAL NOT NULL,
    Headshot_percentage REAL NOT NULL,
    Win_percentage REAL NOT NULL,
    KAST_percentage REAL NOT NULL,
    DDdeltapRound REAL NOT NULL,
    Kills INT NOT NULL,
    Deaths INT NOT NULL,
    Assists INT NOT NULL,
    ScorepRound REAL NOT NULL,
    KAD_Ratio REAL NOT NULL,
    KillspRound REAL NOT NULL,
    Clutch_Count INT NOT NULL,
    Flawless_Count INT NOT NULL
);
CREATE TABLE Accuracies (
    UserID INT PRIMARY KEY REFERENCES Users (UserID),
    Head_percentage REAL NOT NULL,
    Head_hits INT NOT NULL,
    Body_percentage REAL NOT NULL,
    Body_hits INT NOT NULL,
    Legs_percentage REAL NOT NULL,
    Legs_hits INT NOT NULL
);
CREATE TABLE Matches (
    MatchID INTEGER PRIMARY KEY AUTOINCREMENT,
    UserID INT NOT NULL REFERENCES Users (UserID),
    MatchDateHour DATETIME NOT NULL,
    MatchScoreLeft INT NOT NULL,
    MatchScoreRight INT NOT NULL,
    MatchConclusion TEXT
);
CREATE TABLE Countries (
    CountryID INT PRIMARY KEY,
    Alpha_2 TEXT,
    CountryName TEXT
);

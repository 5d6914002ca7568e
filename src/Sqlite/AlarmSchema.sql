-- Alarm database: the alarm items and one row per occurrence.
CREATE TABLE AlarmEntity (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Category TEXT,
    Type INTEGER NOT NULL,
    PorgramNum INTEGER NOT NULL DEFAULT 0,
    SubIndex INTEGER NOT NULL DEFAULT 0,
    AlarmId TEXT NOT NULL,
    TitleCN TEXT,
    TitleEN TEXT
);
CREATE TABLE AlarmLogEntity (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    AlarmId TEXT NOT NULL,
    CreationTime DATETIME NOT NULL,
    RecoveryTime DATETIME
);

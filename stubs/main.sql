-- Station passports for the Jet stand-in: the build turns this script into main.mdb (SQLite).
-- YearFileName and BarHeight are INT (read back as int), HHHH5862 is SMALLINT (read as short).
CREATE TABLE StationPassport (
    CoordNumber INT PRIMARY KEY,
    StationName TEXT,
    YearFileName INT,
    BarHeight INT,
    HHHH5862 SMALLINT
);
INSERT INTO StationPassport VALUES (5012345, 'Киев', 33345, 168, 166);
INSERT INTO StationPassport VALUES (4633507, 'Одесса', 33837, 42, 40);
INSERT INTO StationPassport VALUES (4993503, 'Харьков', 34300, 157, 155);
INSERT INTO StationPassport VALUES (4836502, 'Днепр', 34504, 143, 142);

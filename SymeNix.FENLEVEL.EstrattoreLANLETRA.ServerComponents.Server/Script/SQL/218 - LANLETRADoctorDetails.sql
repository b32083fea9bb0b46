-- The doctors listed in a centre survey.
IF OBJECT_ID('LANLETRADoctorDetails') IS NULL
CREATE TABLE LANLETRADoctorDetails (
    Id INT NOT NULL,
    SurvayId INT NOT NULL,
    Name NVARCHAR(255),
    DayOfBirth DATETIME,
    Gender INT,
    IdLoginInput INT,
    DataInput DATETIME,
    CONSTRAINT PK_LANLETRADoctorDetails PRIMARY KEY (Id)
)

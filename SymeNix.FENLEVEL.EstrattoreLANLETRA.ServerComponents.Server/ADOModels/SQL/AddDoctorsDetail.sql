INSERT INTO LANLETRADoctorDetails (Id, SurvayId, Name, DayOfBirth, Gender, IdLoginInput, DataInput)
VALUES (@Id, @SurvayId, @Name, @DayOfBirth, @Gender, @IdLoginInput, @DataInput)

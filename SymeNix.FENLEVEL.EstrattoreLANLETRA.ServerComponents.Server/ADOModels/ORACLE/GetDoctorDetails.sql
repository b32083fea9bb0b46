SELECT Id, SurvayId, Name, DayOfBirth, Gender, IdLoginInput, DataInput FROM LANLETRADoctorDetails WHERE SurvayId = :SurvayId ORDER BY Id

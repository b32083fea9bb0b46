DELETE FROM LANLETRADoctorDetails WHERE SurvayId = :SurvayId

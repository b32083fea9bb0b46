-- The doctors listed in a centre survey.
DECLARE
  n NUMBER;
BEGIN
  SELECT COUNT(*) INTO n FROM USER_TABLES WHERE TABLE_NAME = 'LANLETRADOCTORDETAILS';
  IF n = 0 THEN
    EXECUTE IMMEDIATE 'CREATE TABLE LANLETRADoctorDetails (
          Id NUMBER(10) NOT NULL,
          SurvayId NUMBER(10) NOT NULL,
          Name VARCHAR2(255),
          DayOfBirth DATE,
          Gender NUMBER(10),
          IdLoginInput NUMBER(10),
          DataInput DATE,
          CONSTRAINT PK_LANLETRADoctorDetails PRIMARY KEY (Id)
      )';
  END IF;
END;

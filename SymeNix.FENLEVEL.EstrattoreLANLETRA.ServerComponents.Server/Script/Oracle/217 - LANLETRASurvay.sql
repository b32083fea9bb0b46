-- The centre survey (one row per survey, the latest of a centre is the current one).
DECLARE
  n NUMBER;
BEGIN
  SELECT COUNT(*) INTO n FROM USER_TABLES WHERE TABLE_NAME = 'LANLETRASURVAY';
  IF n = 0 THEN
    EXECUTE IMMEDIATE 'CREATE TABLE LANLETRASurvay (
          Id NUMBER(10) NOT NULL,
          IdCentro NUMBER(10),
          DiabActHours NUMBER(10),
          DiabActWeeklyDays NUMBER(10),
          PeopleNumbInTheTerritory NUMBER(10),
          StructureType NUMBER(10),
          LocationNumb NUMBER(10),
          IsDayHospital NUMBER(10),
          DiabBedsNumb NUMBER(10),
          DiabBedsNumbOtherStructures NUMBER(10),
          ConsultsOtherDepartments NUMBER(10),
          FullTimeDoctorNumb NUMBER(10),
          PartTimeDoctorNumb NUMBER(10),
          DoctorNumbWithDiffContract NUMBER(10),
          DoctorsSpecTerritorialNumb NUMBER(10),
          DiabActHoursOfDoctors NUMBER(10),
          Type1DiabetesGroups NUMBER(10),
          Type2DiabetesGroups NUMBER(10),
          CountingCarbohydrates NUMBER(10),
          DiabNursesNumb NUMBER(10),
          DiabNursesNumbPartial NUMBER(10),
          DiabActHoursOfNurses NUMBER(10),
          IsThereDietitian NUMBER(10),
          DietitiansNumb NUMBER(10),
          DiabHoursOfDietitians NUMBER(10),
          IsTherePodiatrist NUMBER(10),
          PodiatristsNumb NUMBER(10),
          DiabHoursOfPodiatrists NUMBER(10),
          IsTherePsychologist NUMBER(10),
          PsychologistsNumb NUMBER(10),
          DiabHoursOfPsychologists NUMBER(10),
          IsThereOther NUMBER(10),
          Type1Diabetes NUMBER(10),
          Foot NUMBER(10),
          ErectileDysfunction NUMBER(10),
          DiabetesPregnancy NUMBER(10),
          Neuropathy NUMBER(10),
          Retinopathy NUMBER(10),
          Nephropathy NUMBER(10),
          UsageYearsOfCompRecords NUMBER(10),
          OtherStructureType VARCHAR2(255),
          Other VARCHAR2(255),
          IdLoginInput NUMBER(10),
          DataInput DATE,
          CONSTRAINT PK_LANLETRASurvay PRIMARY KEY (Id)
      )';
  END IF;
END;

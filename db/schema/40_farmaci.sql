-- 013 drug-catalogue update (SYMENIX.AggiornamentoFarmaci.ServerManager): the tables it reads and writes,
-- as its Oracle SQL uses them. The tables and columns it adds itself (FarmaciNote2, FarmaciAggLog,
-- AggFarmaci, AggFarmaciDati, AggFarmaciDiabeteDati, AggFarmaciBonifica; DataInputAgg, CodGE,
-- ValMin/ValMax/ValQuantum) are left to its own self-migration steps.
-- Farmaci, FarmaciDiabete and FarmaciDiabeteDati are shared with 012: created if missing, then given
-- the columns this part uses. ISAF and InfoInstallazione stay empty (licence gate).

CREATE TABLE IF NOT EXISTS FarmaciATC (
    CodiceATC CHAR(7) NOT NULL,
    Descrizione VARCHAR2(60),
    DataAgg DATE,
    Annullato NUMBER(5, 0) NOT NULL,
    CONSTRAINT PK_FarmaciATC PRIMARY KEY (CodiceATC)
);

CREATE TABLE IF NOT EXISTS FarmaciDitte (
    IdDitta NUMBER(10, 0) NOT NULL,
    CodDitta CHAR(4) NOT NULL,
    Descrizione VARCHAR2(30),
    DataAgg DATE,
    Annullato NUMBER(5, 0) NOT NULL,
    CONSTRAINT PK_FarmaciDitte PRIMARY KEY (CodDitta)
);

CREATE TABLE IF NOT EXISTS FarmaciNote (
    CodNota CHAR(2) NOT NULL,
    Descrizione VARCHAR2(300),
    DataAgg DATE,
    Annullato NUMBER(5, 0) NOT NULL,
    CONSTRAINT PK_FarmaciNote PRIMARY KEY (CodNota)
);

CREATE TABLE IF NOT EXISTS FarmaciPA (
    CodPA CHAR(6) NOT NULL,
    Descrizione VARCHAR2(200),
    DataAgg DATE,
    Annullato NUMBER(5, 0) NOT NULL,
    CONSTRAINT PK_FarmaciPA PRIMARY KEY (CodPA)
);

CREATE TABLE IF NOT EXISTS Farmaci (
    IdFarm NUMBER(10, 0) NOT NULL,
    CONSTRAINT PK_Farmaci PRIMARY KEY (IdFarm)
);
ALTER TABLE Farmaci ADD COLUMN IF NOT EXISTS Codice CHAR(13);
ALTER TABLE Farmaci ADD COLUMN IF NOT EXISTS Descrizione VARCHAR2(50);
ALTER TABLE Farmaci ADD COLUMN IF NOT EXISTS Prezzo NUMBER(19, 2);
ALTER TABLE Farmaci ADD COLUMN IF NOT EXISTS Commercio CHAR(1);
ALTER TABLE Farmaci ADD COLUMN IF NOT EXISTS Classe CHAR(2);
ALTER TABLE Farmaci ADD COLUMN IF NOT EXISTS CodPA CHAR(6);
ALTER TABLE Farmaci ADD COLUMN IF NOT EXISTS CodDittaProd CHAR(4);
ALTER TABLE Farmaci ADD COLUMN IF NOT EXISTS CodNote CHAR(3);
ALTER TABLE Farmaci ADD COLUMN IF NOT EXISTS CodiceATC CHAR(7);
ALTER TABLE Farmaci ADD COLUMN IF NOT EXISTS InEsaurimento NUMBER(5, 0);
ALTER TABLE Farmaci ADD COLUMN IF NOT EXISTS Annullato NUMBER(5, 0) DEFAULT 0 NOT NULL;
ALTER TABLE Farmaci ADD COLUMN IF NOT EXISTS DataAgg DATE;

CREATE TABLE IF NOT EXISTS FarmaciDiabete (
    IdFarm NUMBER(10, 0) NOT NULL,
    CONSTRAINT PK_FarmaciDiabete PRIMARY KEY (IdFarm)
);
ALTER TABLE FarmaciDiabete ADD COLUMN IF NOT EXISTS Descr CHAR(40);
ALTER TABLE FarmaciDiabete ADD COLUMN IF NOT EXISTS TipoIns NUMBER(5, 0);
ALTER TABLE FarmaciDiabete ADD COLUMN IF NOT EXISTS Visibile NUMBER(5, 0);
ALTER TABLE FarmaciDiabete ADD COLUMN IF NOT EXISTS Ordine NUMBER(5, 0);
ALTER TABLE FarmaciDiabete ADD COLUMN IF NOT EXISTS DescrAbbrev VARCHAR2(30);
ALTER TABLE FarmaciDiabete ADD COLUMN IF NOT EXISTS CodFarmaco CHAR(13);
ALTER TABLE FarmaciDiabete ADD COLUMN IF NOT EXISTS PrincAttivo VARCHAR2(200);
ALTER TABLE FarmaciDiabete ADD COLUMN IF NOT EXISTS VisPer NUMBER(10, 0);
ALTER TABLE FarmaciDiabete ADD COLUMN IF NOT EXISTS DataAgg DATE;
ALTER TABLE FarmaciDiabete ADD COLUMN IF NOT EXISTS InEsaurimento NUMBER(5, 0);
ALTER TABLE FarmaciDiabete ADD COLUMN IF NOT EXISTS UM VARCHAR2(5);
ALTER TABLE FarmaciDiabete ADD COLUMN IF NOT EXISTS CodPA CHAR(7);

CREATE TABLE IF NOT EXISTS FarmaciDiabeteDati (
    IdAna NUMBER(10, 0) NOT NULL,
    IdPrescr NUMBER(10, 0) NOT NULL,
    IdPasto NUMBER(5, 0) NOT NULL,
    IdFarm NUMBER(10, 0) NOT NULL,
    CONSTRAINT PK_FarmaciDiabeteDati PRIMARY KEY (IdAna, IdPrescr, IdPasto, IdFarm)
);

CREATE TABLE IF NOT EXISTS FarmaciDiabeteTipi (
    TipoIns NUMBER(5, 0) NOT NULL,
    Descrizione CHAR(50),
    Condizione CHAR(50),
    codATC CHAR(7),
    DataAgg DATE,
    CONSTRAINT PK_FarmaciDiabeteTipi PRIMARY KEY (TipoIns)
);

CREATE TABLE IF NOT EXISTS PresidiDiabete (
    IdProdotto NUMBER(10, 0) NOT NULL,
    Descrizione VARCHAR2(50),
    Visibile NUMBER(5, 0),
    Prezzo NUMBER(19, 2),
    Codice VARCHAR2(20),
    Confezione NUMBER(5, 0),
    CodiceATC CHAR(7),
    Commercio CHAR(1),
    Annullato NUMBER(5, 0),
    DataAgg DATE,
    CodFarmaco CHAR(13),
    CodDittaProd CHAR(4),
    CONSTRAINT PK_PresidiDiabete PRIMARY KEY (IdProdotto)
);

CREATE TABLE IF NOT EXISTS FarmaciGE (
    CodGE VARCHAR2(10) NOT NULL,
    Descrizione VARCHAR2(50),
    DescrizioneEstesa VARCHAR2(200),
    DataAgg DATE,
    Annullato NUMBER(5, 0) NOT NULL,
    IdGE NUMBER(10, 0),
    CONSTRAINT PK_FarmaciGE PRIMARY KEY (CodGE)
);

CREATE TABLE IF NOT EXISTS ImpostazioniModuli (
    IdFunzione NUMBER(10, 0) NOT NULL,
    IdCentro NUMBER(10, 0) NOT NULL
);
ALTER TABLE ImpostazioniModuli ADD COLUMN IF NOT EXISTS IdScelta NUMBER(10, 0);
ALTER TABLE ImpostazioniModuli ADD COLUMN IF NOT EXISTS Testo VARCHAR2(4000);

CREATE TABLE IF NOT EXISTS InfoInstallazione (
    IdInstallazione VARCHAR2(50)
);

CREATE TABLE IF NOT EXISTS ISAF (
    D1 DATE,
    D2 DATE,
    C VARCHAR2(100)
);

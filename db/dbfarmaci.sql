-- The drug file DbFarmaci.mdb that 013 reads beside its dll, in its plainest form: an SQLite file
-- for the OLE DB stand-in (stubs/System.Data.OleDb), with the tables and columns AccessDataProvider's
-- SQL names, typed as ServerManager reads them. No rows: the content is the maker's data.
--   sqlite3 <plug-in folder>/DbFarmaci.mdb < db/dbfarmaci.sql
CREATE TABLE Impostazioni (Id INT, DataRilascio DATETIME, DataScadenza DATETIME, Versione TEXT, Controllo TEXT);
CREATE TABLE FarmaciVersioneAgg (NVersione INT, DataAgg DATETIME);
CREATE TABLE ElencoNOTE (CodiceElemento TEXT, NotaEstesa TEXT, Nota1 TEXT, Nota2 TEXT, Annullato SMALLINT);
CREATE TABLE TabFarmaciNote2 (CodProdotto TEXT, CodNote TEXT, DataAgg DATETIME);
CREATE TABLE TabAtcGmp (CodAtcGmo TEXT, Descrizione TEXT, TipoMov TEXT, DataAgg DATETIME, Annullato SMALLINT);
CREATE TABLE TabDitte (CodDitta TEXT, Descrizione TEXT, TipoMov TEXT, DataAgg DATETIME, Annullato SMALLINT);
CREATE TABLE TabNoteFarmaco (CodNota TEXT, Descrizione TEXT, TipoMov TEXT, DataAgg DATETIME, Annullato SMALLINT,
    Dati1 TEXT, Dati2 TEXT);
CREATE TABLE TabPrincipioAttivo (CodPA TEXT, Descrizione TEXT, TipoMov TEXT, DataAgg DATETIME, Annullato SMALLINT);
CREATE TABLE TabFarmaci (CodProdotto TEXT, Descrizione TEXT, PrezzoEuro DECIMAL, CodDittaProd TEXT, CodAtcGmpProd TEXT,
    CommercioStato TEXT, Commercio TEXT, DataAggFenlevel DATETIME, Classe TEXT, CodNote TEXT, CodPA TEXT, IdEt INT,
    TipoMov TEXT, Annullato SMALLINT);
CREATE TABLE TabFarmaci_NoFarmaci (IdEt INT, CodProdotto TEXT);
CREATE TABLE TabNomiInsuline (IDIns INT, Descr TEXT, TipoIns SMALLINT, Visibile SMALLINT, Ordine SMALLINT, DescrAbbrev TEXT,
    CodFarmaco TEXT, PrincAttivo TEXT, VisPer SMALLINT, DataAgg DATETIME, TipoMov TEXT, UM TEXT, CodPA TEXT,
    ValMin REAL, ValMax REAL, ValQuantum REAL);
CREATE TABLE TabTipiInsuline (TipoIns SMALLINT, Descrizione TEXT, Condizione TEXT, CodATC TEXT, TipoMov TEXT, DataAgg DATETIME);
CREATE TABLE TabPresidi (IdProdotto INT, Descrizione TEXT, Visibile SMALLINT, Prezzo DECIMAL, Codice TEXT, CentroCosto TEXT,
    Costo DECIMAL, Confezione SMALLINT, Giacenza SMALLINT, LottoMinimo SMALLINT, CodiceATC TEXT, Commercio TEXT,
    Annullato SMALLINT, DataAgg DATETIME, CodFarmaco TEXT, TipoMov TEXT, CodDittaProd TEXT, PrimoInserimento TEXT);
CREATE TABLE TabFarmacoGruppoEquivalenza (CodProdotto TEXT, CodGE TEXT);
CREATE TABLE Tab_PA_ATC (CodPA TEXT, CodiceATC TEXT);
CREATE TABLE TABGruppoEquivalenza (IdGE INT, CodGE TEXT, Descrizione TEXT, DescrizioneEstesa TEXT, Annullato SMALLINT,
    TipoMov TEXT, DataAgg DATETIME);

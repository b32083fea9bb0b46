SELECT NVL(MAX(VersioneLANLETRA), 0) FROM Impostazioni

SELECT scd.IdCodice FROM SchedeCodificheDati scd INNER JOIN SchedeCodifiche sc ON sc.IdCodice = scd.IdCodice
WHERE scd.IdAna = @IdAna AND sc.CodiceLANLETRA IN ('LANLETRA071', 'LANLETRA303', 'LANLETRA307') AND (@DataDa IS NULL OR scd.Data >= @DataDa) AND (@DataA IS NULL OR scd.Data <= @DataA)
